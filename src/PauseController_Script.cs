/*
 * Handles pausing during play. PauseClicked freezes the game with timeScale 0 and swaps in
 * pauseScreen. PauseB instead mutes sound, disables the car and raises the static paused flag,
 * which OnGUI turns into timeScale 0. Resume, Home and Restart run either directly as Clicked
 * methods or through the resumed, restarted and called_mainMenu flags that OnGUI checks while
 * paused. Each of these paths sets timeScale back to 1 and re-enables car controls.
 */
using UnityEngine;

 [System.Serializable()]
 public class PauseController_Script : MonoBehaviour {
  private  float originalWidth= 1024.0f;
  private  float originalHeight= 768.0f;
  private  Vector3 scale;
  public  GUISkin skin;
  /// <summary>
  /// Static, so its value outlives a scene load; Start clears it so that a new round does not begin
  /// paused.
  /// </summary>
  public static bool paused= false;
  /// <summary>
  /// These request flags are read by OnGUI only while paused is true, and each is cleared once
  /// handled.
  /// </summary>
  public bool resumed= false;
  public bool restarted= false;
  public bool called_mainMenu= false;
  
  public  StartUpSoundController_Script startUpSoundController;
  
  private bool showLeadBolt= false;
  
  public GameObject pauseScreen;
  public GameObject gameScreen;
 
/////////	START() 	/////////
  public virtual void Start()
  {
  	startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
  	paused = false;
  	showLeadBolt = false;
  	pauseScreen.SetActive(false);
  	gameScreen.SetActive(true);
  	
  }
  
/////////	UPDATE()	/////////
  public virtual void Update () {
  }

  
/////////	PAUSE CLICK	/////////
  public virtual void PauseClicked()
  {
  	AdmobVNTIS_Interstitial._showInterstitial();
  	// With timeScale at 0, scaled time and physics stop until a resume path sets it back to 1.
  	Time.timeScale = 0;  //pauses the game.
  	pauseScreen.SetActive(true);
  	gameScreen.SetActive(false);
  }
  
/////////	RESUME CLICK	/////////
  public virtual void ResumeClicked()
  {
 	 startUpSoundController.SendMessage("playButtonSound");
 	 Time.timeScale = 1;
 	 PlayerCar_Script.disableControls = false;
	 
	 // Effect volume is restored from the button sound's volume, which undoes the mute set by
	 // PauseB; LVolume stays 0.
	 SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
	 SoundController_Script.LVolume = 0;
	 
  	 pauseScreen.SetActive(false);
  	 gameScreen.SetActive(true);
  }
  
/////////	HOME CLICK	/////////
  public virtual void HomeClicked()
  {
  	AdmobVNTIS_Interstitial._showInterstitial();
  	MainMenuController_Script.isFromGamePlay = true;
  	startUpSoundController.SendMessage("playButtonSound");
	Time.timeScale = 1;
	PlayerCar_Script.disableControls = false;
  	// The statements after LoadLevel still run in this call, so the flag and volume resets below
  	// take effect.
  	Application.LoadLevel("mainMenuScene");
  	called_mainMenu = false;
  	paused = false;
	SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
	SoundController_Script.LVolume = 0;
  }
  
/////////		RSTART CLICK	/////////
  public virtual void RestartClicked()
  {
  	// Unlike Home, Restart goes back through loadingScene, which reloads the level stored in
  	// LevelNumer.
  	pauseScreen.SetActive(false);
  	gameScreen.SetActive(true);
  	startUpSoundController.SendMessage("playButtonSound");
  	 Time.timeScale = 1;
  	PlayerCar_Script.disableControls = false;
  	Application.LoadLevel("loadingScene");
  	restarted = false;
  	paused = false;
  	SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
	SoundController_Script.LVolume = 0;
  }
  
/////////	ongui()	/////////
	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		// draw your GUI controls here:
		GUI.skin.button.fontSize = 20;
		if(paused == true)
		{
			// This is set again on every GUI event while paused, so time stays frozen until one of
			// the flags below is handled.
			Time.timeScale =0;
			if(resumed == true)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused =false;
				 
				 SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
	 			 SoundController_Script.LVolume = 0;
				 
			}
			if(restarted == true)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("loadingScene");
				restarted = false;
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			
			if(called_mainMenu == true)
			{
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
			  	Application.LoadLevel("mainMenuScene");
			  	called_mainMenu = false;
			  	paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
		}
		
		GUI.matrix = svMat; // restore previous GUI matrix
		}
/////////		PPB	/////////
	public virtual void PauseB()
	{
		AdmobVNTIS_Interstitial._showInterstitial();
		// Both volumes are muted here and restored by the resume, home or restart paths.
		SoundController_Script.EVolume = 0;
		SoundController_Script.LVolume = 0;
		startUpSoundController.SendMessage("playButtonSound");
		paused = true;
		// Car input stays blocked until a resume, restart or home path sets this back to false.
		PlayerCar_Script.disableControls = true;
	}		

}
