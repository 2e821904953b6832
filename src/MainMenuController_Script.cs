/*
 * Runs the main menu. Start finds the scene's sound controller and, when the static flag shows the
 * menu was reached from gameplay, asks it to switch to menu music and then clears the flag. Escape
 * quits the app. The button handlers play a click sound through that controller and then load a
 * scene or open a store page.
 */
using UnityEngine;

public class MainMenuController_Script : MonoBehaviour 
{
	private float originalWidth = 1024;  // define here the original resolution
	private float originalHeight = 768; // you used to create the GUI contents 	 	
	private Vector3 scale;

	public static bool adshow = true;
	public GUISkin skin;

	public StartUpSoundController_Script startUpSoundController; 
	/// <summary>
	/// Start reads this flag and resets it, so the music switch happens once for each return from
	/// gameplay.
	/// </summary>
	public static bool isFromGamePlay = false;

	// Use this for initialization
	public void  Start (){
		// Every handler except MoreB sends messages through this reference, so they need a
		// controller to exist in the scene.
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));

		if (isFromGamePlay == true) {
			startUpSoundController.SendMessage("setMenuBGMusic");
			isFromGamePlay = false;
		}
	}

	// Update is called once per frame
	public void  Update (){
		// GetKey is true on every frame the key is held, so the app quits as soon as escape is
		// down.
		if (Input.GetKey ("escape")) { 
			Application.Quit ();
		}
	}

	public void  OnGUI (){
	}

	public void MoreB () 
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=pritaro+Apps+%26+Games");
	}  

	public void HelpB () 
	{
		startUpSoundController.SendMessage("playButtonSound");
	}  
	public void RaceB () 
	{
		startUpSoundController.SendMessage("playButtonSound");
		// The click sound is sent before LoadLevel replaces the scene.
		Application.LoadLevel("carGarageScene");
	} 
	 
	public void OptionsB () 
	{
		startUpSoundController.SendMessage("playButtonSound");
		Application.LoadLevel("settingsSoundMenu");
	}  

	public void RateB () 
	{
		startUpSoundController.SendMessage("playButtonSound");
		Application.OpenURL ("");
	}  

	public void ShareB () 
	{
		startUpSoundController.SendMessage("playButtonSound");
	} 

	public void Main ()
	{
	}
}
