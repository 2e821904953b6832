/*
 * Any collision freezes the garage car and opens the garage's swap gate, so the next Next or
 * Previous press takes effect.
 */
using UnityEngine;

 [System.Serializable()]
 public class GarageTarget1Controller_Script : MonoBehaviour {
 
///////// START() /////////
public virtual void Start () {
 
 Debug.Log("MYNAME:"+gameObject.name);
 
}

	
///////// COLLIDER() /////////
	public virtual void OnCollisionEnter(Collision other) {
        GarageCar_Script.freezeCar = true;
		GarageController_Script.isNotDisableFunction = true;
   	}

}
