using UnityEngine;

 [System.Serializable()]
 public class PlayerCar_Script : MonoBehaviour {
 
 // Set by the pause menu; the car's controls read it.
 public static bool disableControls = false;

}
