using UnityEngine;

 [System.Serializable()]
 public class MoreGamesController_Script : MonoBehaviour {
  private float originalWidth= 1024f;
  private float originalHeight= 768f;
  private Vector3 scale;
  public GUISkin skin;
  
  public virtual void Start () {
	
	}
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
		// The button sits 120 units above the bottom of the 1024x768 design area, so it keeps its
		// place at any resolution once scaled.
		if(GUI.Button(new Rect(100, originalHeight-120, 100, 100), "Back"))
		Application.LoadLevel("mainMenuScene");
  
  		GUI.matrix = svMat; // restore previous GUI matrix
  	}

}
