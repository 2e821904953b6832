// Stand-in for the Unity player's side of the engine: the scenes' builders, the frame loop, and the
// taps, keys and collisions that the host (example/) reports. Not Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Each scene's builder, by the name that Application.LoadLevel takes.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Every line logged, and what OnGUI drew in the last frame.</summary>
		public static readonly List<string> log = new List<string>(), drawn = new List<string>();
		/// <summary>The keys held and the tap, for the next frame only.</summary>
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static (float x, float y)? click;
		public static bool quit;
		internal static string pending;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		internal static IEnumerable<Component> Components() => objects.Where(o => o.activeSelf).SelectMany(o => o.components);
		static List<MonoBehaviour> Scripts() => Components().OfType<MonoBehaviour>().ToList();

		/// <summary>One frame: Start where it is due, Update, OnGUI for the tap's event and again to repaint, as Unity calls it once per event, then the scene load asked for. True when a scene was loaded.</summary>
		public static bool Frame()
		{
			foreach (MonoBehaviour script in Scripts())
				if (started.Add(script))
					Call(script, "Start");
			foreach (string message in new[] { "Update", "OnGUI", "OnGUI" })
			{
				drawn.Clear();
				foreach (MonoBehaviour script in Scripts())
					if (script.gameObject.activeSelf && started.Contains(script))
						Call(script, message);
				if (message == "OnGUI")
					click = null;
			}
			keys.Clear();
			if (pending == null)
				return false;
			Application.loadedLevelName = pending;
			pending = null;
			objects.RemoveAll(o => !o.kept);
			scenes[Application.loadedLevelName]();
			Debug.Log("loaded scene " + Application.loadedLevelName);
			foreach (MonoBehaviour script in Scripts())
				Call(script, "OnLevelWasLoaded");
			return true;
		}

		/// <summary>The physics' report that a car ran into the object of that name; a trigger takes no collision.</summary>
		public static bool Hit(string name)
		{
			GameObject target = objects.FirstOrDefault(o => o.activeSelf && o.name == name);
			if (target != null && target.collider != null && !target.collider.isTrigger)
				foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
					Call(script, "OnCollisionEnter", new Collision());
			return target != null;
		}

		/// <summary>A press of the uGUI button that calls that method on the scene's objects.</summary>
		public static bool Press(string method)
		{
			bool received = false;
			foreach (MonoBehaviour script in Scripts())
				received |= Call(script, method);
			return received;
		}

		/// <summary>Calls the script's method of that name, if it has one; its exception is logged, as in Unity.</summary>
		internal static bool Call(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
			if (method == null)
				return false;
			try { method.Invoke(script, args); }
			catch (TargetInvocationException e) { Error(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return true;
		}

		internal static void Error(string message) { Debug.Log("error: " + message); }
	}
}
