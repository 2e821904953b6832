using UnityEngine;

 [System.Serializable()]
 public class SoundController_Script : MonoBehaviour {
 
 // Effect and other channel volumes, set by the pause menu; the race's sound code reads them.
 public static float EVolume = 1.0f;
 public static float LVolume = 1.0f;

}
