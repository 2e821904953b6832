// Stand-in for the Unity engine (no registry serves it): only the members that the scripts and the
// example call, keeping the state that the scripts rely on. No renderer, physics or sound; Host.cs
// holds the player's side (scenes, frames, taps, keys, collisions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object FindObjectOfType(Type type)
		{
			return Host.Components().FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public Collider collider => components.OfType<Collider>().FirstOrDefault();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		/// <summary>
		/// This stub only flips the flag; Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Unity runs a new script's Awake and OnEnable inside AddComponent on an active object;
		/// this stub only attaches it, leaving Start to Host.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(script, methodName);
			if (!received)
				Host.Error("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Collider collider => gameObject.collider;
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	public class Transform : Component { public Vector3 localPosition; }
	public class Collider : Component { public bool isTrigger; }
	public class Collision { }
	public class Texture { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void Play() { Debug.Log("sound: " + gameObject.name + " plays"); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion { public static readonly Quaternion identity = new Quaternion(); }

	/// <summary>Only translation and scale: the scripts rotate nothing.</summary>
	public struct Matrix4x4
	{
		Vector3 position, scale;
		public static readonly Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };

		internal Rect Map(Rect r) => new Rect(position.x + r.x * scale.x, position.y + r.y * scale.y, r.width * scale.x, r.height * scale.y);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => x + "," + y + " " + width + "x" + height;
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin { public GUIStyle button = new GUIStyle(), label = new GUIStyle(); }

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin { get => current; set => current = value ?? defaultSkin; }

		public static bool Button(Rect position, string text) => Button(position, text, null);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Draw("button", position, text);
			return Host.click is (float x, float y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("texture", position, null); }

		static Rect Draw(string kind, Rect position, string text)
		{
			Rect r = matrix.Map(position);
			Host.drawn.Add(kind + " " + r + (text == null ? "" : " \"" + text.Replace("\n", "\\n") + "\""));
			return r;
		}
	}

	/// <summary>
	/// Plain fields here, which the host's screen command sets; in Unity they are read-only
	/// properties.
	/// </summary>
	public static class Screen { public static int width = 1024, height = 768; }

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts a fixed 0.02 s before scaling here, unlike Unity, which measures the
		/// real frame time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Input
	{
		public static bool GetKey(string name) => Host.keys.Contains(name);
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.log.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			if (name != null && Host.scenes.ContainsKey(name))
				Host.pending = name;
			else
				Host.Error("scene '" + name + "' couldn't be loaded: it is not in the build");
		}

		public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
		public static void Quit() { Host.quit = true; }
	}

	/// <summary>Kept in a key=value text file, as Unity keeps them on the device.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		static string file;

		/// <summary>Host: reads the prefs from this file (none: empty, and kept in memory only).</summary>
		public static void Open(string path)
		{
			file = path;
			prefs.Clear();
			if (path != null && File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')))
					prefs[pair[0]] = int.Parse(pair[1]);
		}

		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;

		/// <summary>
		/// Each call rewrites the whole file in this stub, whereas Unity writes PlayerPrefs to disk
		/// on quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
			if (file != null)
				File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
