using UnityEngine;

 [System.Serializable()]
 public class StartUpSoundController_Script : MonoBehaviour {
 
 // The click's source; the pause menu reads its volume.
 public static AudioSource buttonSound;
 public AudioSource menuBGMusic;
 
///////// START() /////////
 	public virtual void Start () {
 		// The menus find this object with FindObjectOfType in every scene, so it outlives scene loads.
		DontDestroyOnLoad(gameObject);
 	}

	public virtual void playButtonSound () {
		buttonSound.Play();
	}

	public virtual void setMenuBGMusic () {
		menuBGMusic.Play();
	}

}
