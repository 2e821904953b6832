using UnityEngine;

 [System.Serializable()]
 public class GarageCar_Script : MonoBehaviour {
 
 // Set by the garage scripts: a frozen car stands, else it drives forward.
 public static bool freezeCar = false;
 public float speed = 10.0f;

///////// UPDATE() /////////
	public virtual void Update () {
		if(freezeCar == false)
		{
			transform.localPosition = transform.localPosition + Vector3.forward * speed * Time.deltaTime;
		}
	}

}
