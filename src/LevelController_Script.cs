/*
 * Drives level selection. Next and Back cycle selectCount through levelButts and show only the
 * selected entry, and SelectB routes the choice to the matching LevelnB method. Levels 2 to 4
 * count as unlocked only when their PlayerPrefs key equals 1. Choosing a locked level raises one
 * of three popup flags, which OnGUI draws as an unlock hint instead of loading. An unlocked choice
 * stores its number under LevelNumer and loads loadingScene.
 */
using UnityEngine;

 [System.Serializable()]
 public class LevelController_Script : MonoBehaviour {
  private float originalWidth= 1024f;
  private float originalHeight= 768f;
  private Vector3 scale;
  public GUISkin skin;
  private  int level1_Race= 0;
  private  int level2_Race= 0;
  private  int level3_Race= 0;
  private  int level4_Race= 0;
 
  /// <summary>
  /// Each flag belongs to one locked level: popup 1 to level 2, popup 2 to level 3, popup 3 to
  /// level 4.
  /// </summary>
  public bool displayPopUp1 = false;
  public bool displayPopUp2 = false;
  public bool displayPopUp3 = false;
  public Texture popUpBGTexture;
  public GUIStyle labelStyle;
  public  GUIStyle crossButtonStyle;
 
  public GameObject locked2;
  public GameObject locked3;
  public GameObject locked4;

  public GameObject[] levelButts;
  /// <summary>
  /// Index into levelButts, kept within 0..Length-1; SelectB maps 0..3 to levels 1..4.
  /// </summary>
  public int selectCount=0;
 
 
 
///////// Next() /////////
  public virtual void Next()
  {
  	// The index wraps around: with four entries, Next from 3 goes to 0, and Back from 0 goes to 3.
  	if(selectCount<levelButts.Length-1)
	selectCount++;
	 else
	selectCount = 0;
	for(int i =0;i<levelButts.Length;i++)
	{
		levelButts[i].SetActive(false);
	}
	levelButts[selectCount].SetActive(true);
	
	displayPopUp1 = false;
	displayPopUp2 = false;
	displayPopUp3 = false;
	// Landing on a locked level shows its hint at once; a missing key reads as 0 and so counts as
	// locked.
	switch(selectCount)
	{
		case 1:
		if(PlayerPrefs.GetInt("Level2Unlocked") == 0)
		displayPopUp1 = true;
		break;
		
		case 2:
		if(PlayerPrefs.GetInt("Level3Unlocked") == 0)
		displayPopUp2 = true;
		break;
		
		case 3:
		if(PlayerPrefs.GetInt("Level4Unlocked") == 0)
		displayPopUp3 = true;
		break;
	}
  }
  
  
///////// Back() /////////
  public virtual void Back()
  {
  	if(selectCount>0)
  	selectCount--;
  	else
  	selectCount = levelButts.Length-1;
  	for(int i =0;i<levelButts.Length;i++)
	{
		levelButts[i].SetActive(false);
	}
	levelButts[selectCount].SetActive(true);
	
	displayPopUp1 = false;
	displayPopUp2 = false;
	displayPopUp3 = false;
	switch(selectCount)
	{
		case 1:
		if(PlayerPrefs.GetInt("Level2Unlocked") == 0)
		displayPopUp1 = true;
		break;
		
		case 2:
		if(PlayerPrefs.GetInt("Level3Unlocked") == 0)
		displayPopUp2 = true;
		break;
		
		case 3:
		if(PlayerPrefs.GetInt("Level4Unlocked") == 0)
		displayPopUp3 = true;
		break;
	}
  }
  
///////// ON LEVEL WAS LOADED() /////////
 	public virtual void OnLevelWasLoaded () {
 		
 		// A lock icon shows while its level's key is not 1; a missing key is written as 0.
 		if(PlayerPrefs.GetInt("Level2Unlocked") == 1)
		{
			Debug.Log("hasKey");
			locked2.SetActive(false);
		}
		else
		{
		    PlayerPrefs.SetInt("Level2Unlocked", 0);
		    locked2.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Level3Unlocked") == 1)
		{
			locked3.SetActive(false);
		}
		else
		{
		    PlayerPrefs.SetInt("Level3Unlocked", 0);
			locked3.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Level4Unlocked") == 1)
		{
			locked4.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("Level4Unlocked", 0);
			locked4.SetActive(true);
		}
 		
 		for(int i =0;i<levelButts.Length;i++)
		{
			levelButts[i].SetActive(false);
		}
		// selectCount is not reset on load, so the earlier selection stays shown; all popups start
		// hidden, even on a locked level.
		levelButts[selectCount].SetActive(true);
		
		displayPopUp1 = false;
		displayPopUp2 = false;
		displayPopUp3 = false;
 		
 	}


///////// UPDATE() /////////
	public virtual void Update () {
	}
	
	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		if(displayPopUp1)
		{
			// The popup spans the full canvas width in a 384-high band from y 180 to y 564.
			GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
		    GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\n Cross Finish Line "+"atleast"+" 3rd"+" in Level"+" 1",labelStyle);
		}
		
		if(displayPopUp2)
		{
			GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
		    GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\n Cross Finish Line "+"atleast"+" 2nd"+" in Level"+" 2",labelStyle);
		}
		
		if(displayPopUp3)
		{
			GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
			GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\n Cross Finish Line "+"1st"+" in Level"+" 3",labelStyle);
		}
		
		
		GUI.matrix = svMat; // restore previous GUI matrix
	}
	
	public virtual void Level1B()
	{
		// LoadingScript reads this key to choose the gameplay scene.
		PlayerPrefs.SetInt("LevelNumer",1);
		Application.LoadLevel("loadingScene");
	}
	
	public virtual void Level2B()
	{
		// While this level's hint is up the press is ignored; otherwise a locked level only raises
		// its hint.
		if(displayPopUp1 == false)
		{
			if(PlayerPrefs.GetInt("Level2Unlocked") == 1)
			{
				PlayerPrefs.SetInt("LevelNumer",2);
				Application.LoadLevel("loadingScene");
			}
			else
			{
				displayPopUp1 = true;
			}
		}
	}
	
	public virtual void Level3B()
	{
		if(displayPopUp2 == false)
		{
			if(PlayerPrefs.GetInt("Level3Unlocked") == 1)
			{
				PlayerPrefs.SetInt("LevelNumer",3);
				Application.LoadLevel("loadingScene");
			}
			else
			{
				displayPopUp2 = true;
			}
		}
		
	}
	
	public virtual void Level4B()
	{
		if(displayPopUp3 == false)
		{
			if(PlayerPrefs.GetInt("Level4Unlocked") == 1)
			{
				PlayerPrefs.SetInt("LevelNumer",4);
				Application.LoadLevel("loadingScene");
			}
			else
			{
				displayPopUp3 = true;
			}
		}
	}
	
	public virtual void BackB()
	{
		Application.LoadLevel("carGarageScene");
	}
	
	/// <summary>
	/// selectCount values above 3 match no case, so any further levelButts entries do nothing when
	/// selected.
	/// </summary>
	public virtual void SelectB()
	{
		switch(selectCount)
		{
			case 0:
			Level1B();
			break;
			
			case 1:
			Level2B();
			break;
			
			case 2:
			Level3B();
			break;
			
			case 3:
			Level4B();
			break;
		}
	}
	

}
