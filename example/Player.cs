// Does the Unity player's part for the scripts in src/: each scene's layout (blank placeholders for
// art), the boot, and the frame loop driven by commands typed one a line on standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main(string[] args)
	{
		PlayerPrefs.Open("prefs.txt");
		Boot(args.Length > 0 ? args[0] : "mainMenuScene");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			if (!Command(line))
				Console.WriteLine("unknown command: " + line);
	}

	/// <summary>Makes the start-up sound object, then loads that scene.</summary>
	public static void Boot(string scene)
	{
		Host.objects.Clear();
		Host.scenes["mainMenuScene"] = () => Make<MainMenuController_Script>("mainMenuController");
		Host.scenes["carGarageScene"] = Garage;
		Host.scenes["levelScene"] = Levels;
		Host.scenes["loadingScene"] = () => Make<LoadingScript>("loading");
		for (int n = 1; n <= 4; n++)
			Host.scenes["gamePlayScene " + n] = Race;
		Host.scenes["moreGamesScene"] = () => Make<MoreGamesController_Script>("moreGamesController");
		Host.scenes["settingsSoundMenu"] = () => { };
		StartUpSoundController_Script startUp = Make<StartUpSoundController_Script>("startUpSoundController");
		StartUpSoundController_Script.buttonSound = Make<AudioSource>("buttonClick");
		startUp.menuBGMusic = Make<AudioSource>("menuMusic");
		// The sources are the start-up object's children in the layout, so they last with it.
		UnityEngine.Object.DontDestroyOnLoad(StartUpSoundController_Script.buttonSound);
		UnityEngine.Object.DontDestroyOnLoad(startUp.menuBGMusic);
		Application.LoadLevel(scene);
		Run();
	}

	/// <summary>Acts on one typed command, then runs the frames; false for a command it doesn't know.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Split(' ');
		try
		{
			if (w[0] == "click" && w.Length == 3)
				Host.click = (float.Parse(w[1]), float.Parse(w[2]));
			else if (w[0] == "screen" && w.Length == 3)
				(Screen.width, Screen.height) = (int.Parse(w[1]), int.Parse(w[2]));
			else if (w[0] == "key" && w.Length == 2)
				Host.keys.Add(w[1]);
			else if (!(w[0] == "hit" && w.Length == 2 ? Host.Hit(w[1]) : Host.Press(line)))
				return false;
		}
		catch (FormatException) { return false; }
		Run();
		return true;
	}

	static void Run()
	{
		while (Host.Frame() && !Host.quit) { }
		Console.WriteLine("[" + Application.loadedLevelName + "] time " + Time.timeScale
			+ " | " + string.Join(", ", Host.objects.Where(o => o.activeSelf).Select(o => o.name))
			+ " | " + string.Join("; ", Host.drawn));
	}

	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static void Garage()
	{
		GameObject[] cars = Enumerable.Range(1, 6).Select(n => new GameObject("car" + n)).ToArray();
		foreach (GameObject car in cars)
		{
			car.AddComponent<GarageCar_Script>();
			car.SetActive(false);
		}
		GameObject target1 = Make<Collider>("target1").gameObject;
		target1.AddComponent<GarageTarget1Controller_Script>();
		Make<Collider>("target2").gameObject.AddComponent<GarageTarget2Controller_Script1>();
		GarageController_Script garage = Make<GarageController_Script>("garageController");
		garage.grageCarsArray = cars;
		garage.targetArray = new[] { target1 };
	}

	static void Levels()
	{
		LevelController_Script levels = Make<LevelController_Script>("levelController");
		levels.levelButts = Enumerable.Range(1, 4).Select(n => new GameObject("level" + n)).ToArray();
		levels.locked2 = new GameObject("locked2");
		levels.locked3 = new GameObject("locked3");
		levels.locked4 = new GameObject("locked4");
		levels.popUpBGTexture = new Texture();
	}

	static void Race()
	{
		PauseController_Script pause = Make<PauseController_Script>("pauseController");
		pause.pauseScreen = new GameObject("pauseScreen");
		pause.gameScreen = new GameObject("gameScreen");
	}
}
