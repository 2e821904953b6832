/*
 * Drives the example player through its scene builders and typed commands, then checks what Host
 * recorded: the log, the active objects and the GUI drawn in the last pass. Start resets the
 * static state the scripts share and boots a scene, so each test begins at the same point whatever
 * ran before; because that state is static, parallel test runs are turned off. Do sends each
 * command through Player.Command, which runs frames until no further scene load is pending. The
 * helpers read names, draw records and live scripts from Host, so asserts see only active objects
 * and the latest OnGUI pass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the menus do, through the example's scenes and typed commands, then the rules they rest on.
public class MenuTests
{
	/// <summary>
	/// Logged by the stub AudioSource.Play for the source named buttonClick that Boot makes.
	/// </summary>
	const string Click = "sound: buttonClick plays";

	static void Start(string scene, string key = null, int value = 0)
	{
		// A null path clears the prefs and keeps them in memory only, so no prefs file carries
		// over between tests; the optional key is set after the clear.
		PlayerPrefs.Open(null);
		if (key != null)
			PlayerPrefs.SetInt(key, value);
		(Screen.width, Screen.height, Time.timeScale, Host.quit) = (1024, 768, 1, false);
		GarageCar_Script.freezeCar = false;
		MainMenuController_Script.isFromGamePlay = false;
		Player.Boot(scene);
		// Clearing after Boot drops the lines the boot itself logged, such as the first scene's
		// load, so asserts see only what the test's commands caused.
		Host.log.Clear();
	}

	/// <summary>
	/// Each command must be accepted, with the command as the failure message, so a rejected or
	/// unparsable one fails the test at that step.
	/// </summary>
	static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Player.Command(command), command);
	}

	static GameObject Find(string name) => Host.objects.Single(o => o.name == name);
	/// <summary>
	/// Matches active names exactly one character longer than the prefix: "level" gives level1 to
	/// level4 but not levelController, and "car" gives car1 to car6 but not carGarage names.
	/// </summary>
	static string[] Shown(string prefix) => Host.objects.Where(o => o.activeSelf && o.name.StartsWith(prefix) && o.name.Length == prefix.Length + 1).Select(o => o.name).ToArray();
	/// <summary>
	/// Host.drawn is cleared before each Update and OnGUI pass, so this only sees the last repaint.
	/// </summary>
	static bool Drawn(string start) => Host.drawn.Any(d => d.StartsWith(start));
	/// <summary>
	/// Goes through FindObjectOfType, so it finds only scripts on active objects.
	/// </summary>
	static T Script<T>() where T : MonoBehaviour => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

	[Fact]
	public void MainMenuRaceAndOptionsPlayTheClickThenLoad()
	{
		Start("mainMenuScene");
		Do("RaceB");
		Assert.Equal(new[] { Click, "loaded scene carGarageScene" }, Host.log.Take(2));
		Start("mainMenuScene");
		Do("OptionsB");
		Assert.Equal(new[] { Click, "loaded scene settingsSoundMenu" }, Host.log);
	}

	[Fact]
	public void MainMenuLinksAndSoundButtons()
	{
		Start("mainMenuScene");
		Do("MoreB");
		// The test expects MoreB to log a single line, with no click sound before it.
		Assert.StartsWith("open URL: https://play.google.com/store/apps/developer?id=", Assert.Single(Host.log));
		Host.log.Clear();
		Do("RateB", "HelpB", "ShareB");
		Assert.Equal(new[] { Click, "open URL: ", Click, Click }, Host.log);
		Assert.Equal("mainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeQuits()
	{
		Start("mainMenuScene");
		Do("key escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void MenuMusicStartsOnceAfterARace()
	{
		Start("gamePlayScene 1");
		Do("HomeClicked");
		// Assert.Single with a value fails if the menu music line appears twice, so this checks it
		// starts exactly once across the race-to-menu load.
		Assert.Single(Host.log, "sound: menuMusic plays");
		Assert.False(MainMenuController_Script.isFromGamePlay);
		Assert.Equal("mainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void StartUpSoundObjectOutlastsASceneLoad()
	{
		Start("mainMenuScene");
		StartUpSoundController_Script startUp = Script<StartUpSoundController_Script>();
		Do("OptionsB");
		// The same instance after OptionsB shows that the start-up object's kept flag survived the
		// RemoveAll in Host.Frame.
		Assert.Same(startUp, Script<StartUpSoundController_Script>());
		Host.log.Clear();
		startUp.playButtonSound();
		Assert.Equal(new[] { Click }, Host.log);
	}

	[Fact]
	public void GarageCarMovesOnlyWhileNotFrozen()
	{
		Start("carGarageScene");
		Transform car = Find("car1").transform;
		// Setting the screen to the size it already has changes nothing, but the command still
		// runs a frame, letting each car's Update move it.
		Do("screen 1024 768");
		Assert.True(car.localPosition.z > 0);
		Do("hit target1");
		float z = car.localPosition.z;
		Do("screen 1024 768");
		// Exact float equality holds only if no Update added to z after the hit on target1.
		Assert.Equal(z, car.localPosition.z);
	}

	[Fact]
	public void GarageNextAndPreviousChangeTheSavedCar()
	{
		Start("carGarageScene");
		Assert.Equal(new[] { "car1" }, Shown("car"));
		Assert.False(Drawn("button 30,320"));
		// A tap at 921,321 falls inside a button drawn at 920,320 on a 1024x768 screen, since
		// GUI.Button accepts x >= r.x and x < r.x + r.width.
		Do("hit target1", "click 921 321");
		Assert.Equal(new[] { "car1", "car2" }, Shown("car"));
		Assert.True(Find("target1").collider.isTrigger);
		Do("hit target2");
		Assert.Equal(new[] { "car2" }, Shown("car"));
		Assert.Equal(-29.47121f, Find("car1").transform.localPosition.x);
		Assert.False(Find("target1").collider.isTrigger);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Do("hit target1", "click 31 321", "hit target2");
		Assert.Equal(new[] { "car1" }, Shown("car"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
	}

	[Fact]
	public void GarageNextWaitsForTheCarToReachTarget1()
	{
		Start("carGarageScene");
		Do("click 921 321");
		Assert.Equal(new[] { "car1" }, Shown("car"));
		Do("hit target1", "click 921 321", "hit target1", "click 921 321");
		Assert.Equal(new[] { "car1", "car2" }, Shown("car"));
	}

	[Fact]
	public void GarageRaceAndBack()
	{
		Start("carGarageScene");
		Do("hit target1", "click 800 643");
		Assert.Equal("levelScene", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Assert.Equal(Click, Host.log[0]);
		Assert.False(GarageCar_Script.freezeCar);
		Start("carGarageScene");
		Do("screen 2048 1536");
		// Draw records and taps are in screen space after GUI.matrix, so the positions checked
		// here depend on the 2048x1536 size set just before.
		Assert.True(Drawn("button 1598,1284 450x252"));
		Do("click 1 1285");
		Assert.Equal("mainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void GarageBackWithCar6ChosenRunsWithoutError()
	{
		Start("carGarageScene");
		for (int car = 1; car < 6; car++)
			Do("hit target1", "click 921 321", "hit target2");
		// After car6 is chosen the test goes to the level scene and back with BackB, then runs one
		// more frame so the garage's scripts run with that car saved.
		Do("hit target1", "click 800 643", "BackB", "screen 1024 768");
		Assert.DoesNotContain(Host.log, l => l.StartsWith("error"));
		Assert.Equal(new[] { "car6" }, Shown("car"));
		Assert.False(Drawn("button 920,320"));
	}

	[Fact]
	public void LevelCarouselWrapsAndHintsLockedLevels()
	{
		Start("levelScene");
		Assert.Equal(new[] { "level1" }, Shown("level"));
		Assert.Equal(new[] { "locked2", "locked3", "locked4" }, Shown("locked"));
		Do("Back");
		Assert.Equal(new[] { "level4" }, Shown("level"));
		// Only the last OnGUI pass is listed, so this is everything drawn after Back moved to
		// level4.
		Assert.Equal(new[] { "texture 0,180 1024x384", "label 350,340 300x500 \"To Unlock:\\n Cross Finish Line 1st in Level 3\"" }, Host.drawn);
		Do("Next");
		Assert.Equal(new[] { "level1" }, Shown("level"));
		Assert.Empty(Host.drawn);
	}

	[Fact]
	public void LevelStartLoadsUnlockedLevelsOnly()
	{
		Start("levelScene");
		Do("Level1B");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumer"));
		// Both loads happen within one Do: Run keeps calling Host.Frame while each frame ends in a
		// load, so the loading scene's own load of the level follows at once.
		Assert.Equal(new[] { "loaded scene loadingScene", "loaded scene gamePlayScene 1" }, Host.log);
		Start("levelScene");
		Do("Level3B");
		Assert.Equal("levelScene", Application.loadedLevelName);
		Assert.True(Drawn("label 350,340 300x500 \"To Unlock:\\n Cross Finish Line atleast 2nd in Level 2"));
		PlayerPrefs.SetInt("Level3Unlocked", 1);
		Do("Next", "Next", "SelectB");
		Assert.Equal("gamePlayScene 3", Application.loadedLevelName);
		Start("levelScene");
		Do("BackB");
		Assert.Equal("carGarageScene", Application.loadedLevelName);
	}

	[Fact]
	public void LockIconsShowUntilTheLevelIsUnlocked()
	{
		Start("levelScene");
		// Boot clears every object, kept ones too, and builds the scene afresh, so the lock icons
		// are read again from the prefs.
		Player.Boot("levelScene");
		Assert.Equal(new[] { "locked2", "locked3", "locked4" }, Shown("locked"));
		PlayerPrefs.SetInt("Level3Unlocked", 1);
		Player.Boot("levelScene");
		Assert.Equal(new[] { "locked2", "locked4" }, Shown("locked"));
	}

	[Fact]
	public void LoadingLoadsTheSavedLevel()
	{
		Start("loadingScene", "LevelNumer", 4);
		Assert.Equal("gamePlayScene 4", Application.loadedLevelName);
		Start("mainMenuScene");
		// Start left no LevelNumer key in the prefs, so the test expects LoadLevel to be refused
		// with an error and loadingScene to stay loaded.
		Player.Boot("loadingScene");
		Assert.Equal("loadingScene", Application.loadedLevelName);
		Assert.StartsWith("error: scene ''", Host.log.Last());
	}

	[Fact]
	public void PauseMenu()
	{
		Start("gamePlayScene 2", "LevelNumer", 2);
		Do("PauseClicked");
		// Pausing is expected to log only the stub ad's line, with no click sound.
		Assert.Equal(new[] { "ad: interstitial asked for (stand-in, none shown)" }, Host.log);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal((true, false), (Find("pauseScreen").activeSelf, Find("gameScreen").activeSelf));
		// The test expects the click's volume set here to reach EVolume on resume, while LVolume
		// becomes 0.
		StartUpSoundController_Script.buttonSound.volume = 0.5f;
		PlayerCar_Script.disableControls = true;
		Do("ResumeClicked");
		Assert.Equal(Click, Host.log.Last());
		Assert.Equal((1, false, 0.5f, 0), (Time.timeScale, PlayerCar_Script.disableControls, SoundController_Script.EVolume, SoundController_Script.LVolume));
		Assert.Equal((false, true), (Find("pauseScreen").activeSelf, Find("gameScreen").activeSelf));
		Do("PauseB");
		Host.log.Clear();
		Do("RestartClicked");
		Assert.Equal(new[] { Click, "loaded scene loadingScene", "loaded scene gamePlayScene 2" }, Host.log);
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		Do("HomeClicked");
		Assert.Equal(("mainMenuScene", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void PauseButtonRaisesPausedAndResumedResumes()
	{
		Start("gamePlayScene 1");
		Do("PauseB");
		Assert.Equal(Click, Host.log.Last());
		Assert.Equal((0f, true, 0, 0), (Time.timeScale, PlayerCar_Script.disableControls, SoundController_Script.EVolume, SoundController_Script.LVolume));
		Time.timeScale = 1;
		// Host.Frame called directly runs one frame with no command; the pause script is expected
		// to hold timeScale at 0 while paused.
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Script<PauseController_Script>().resumed = true;
		Host.Frame();
		Assert.Equal((1f, false, false, 1f), (Time.timeScale, PauseController_Script.paused, PlayerCar_Script.disableControls, SoundController_Script.EVolume));
	}

	[Fact]
	public void PauseFlagsRestartAndCallMainMenu()
	{
		Start("gamePlayScene 3", "LevelNumer", 3);
		Do("PauseB");
		Script<PauseController_Script>().restarted = true;
		Do("screen 1024 768");
		// TakeLast(2) skips the lines logged by the earlier PauseB.
		Assert.Equal(new[] { "loaded scene loadingScene", "loaded scene gamePlayScene 3" }, Host.log.TakeLast(2));
		Assert.Equal(1, Time.timeScale);
		Do("PauseB");
		Script<PauseController_Script>().called_mainMenu = true;
		Do("screen 1024 768");
		Assert.Equal(("mainMenuScene", 1f, "sound: menuMusic plays"), (Application.loadedLevelName, Time.timeScale, Host.log.Last()));
	}

	[Fact]
	public void MoreGamesBackLoadsTheMainMenu()
	{
		Start("moreGamesScene");
		// The more-games scene is expected to draw a single Back button, and a tap just inside its
		// corner loads the main menu.
		Assert.Equal(new[] { "button 100,648 100x100 \"Back\"" }, Host.drawn);
		Do("click 101 649");
		Assert.Equal("mainMenuScene", Application.loadedLevelName);
	}
}
