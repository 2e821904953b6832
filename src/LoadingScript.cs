/*
 * Maps the LevelNumer value saved by the level menu, 1 to 4, to a gameplay scene name and loads
 * that scene as soon as this scene starts.
 */
using UnityEngine;

 [System.Serializable()]
 public class LoadingScript : MonoBehaviour {
 
 private string loadLevel;
 
 	public virtual void Start () {
		
		switch(PlayerPrefs.GetInt("LevelNumer"))
		{
			case 1:
			loadLevel = "gamePlayScene 1";
			break;
			
			case 2:
			loadLevel = "gamePlayScene 2";
			break;
			
			case 3:
			loadLevel = "gamePlayScene 3";
			break;
			
			case 4:
			loadLevel = "gamePlayScene 4";
			break;
		}
		
		Application.LoadLevel(loadLevel);
		
	}
}
