/*
 * Runs the car-selection garage: one car from grageCarsArray is shown at a time, Next and Previous
 * swap to a neighbouring car, and the 1-based choice is stored under SelectedPlayerCar in
 * PlayerPrefs. A swap is a handshake through static flags. A press only acts after
 * GarageTarget1Controller_Script has set isNotDisableFunction. The outgoing car is hidden in
 * Update only after GarageTarget2Controller_Script1 sets setTriggerOFF. Race and Back leave the
 * scene.
 */
using UnityEngine;

 [System.Serializable()]
 public class GarageController_Script : MonoBehaviour {
  private  float originalWidth= 1024.0f;
  private  float originalHeight= 768.0f;
  private  Vector3 scale;
  public  GUISkin skin;
  /// <summary>
  /// 1-based number of the shown car, which is grageCarsArray[carsButtonCounter-1]; the buttons
  /// keep it within 1..6, so the array needs six entries.
  /// </summary>
  private  int carsButtonCounter= 1;
  public  GameObject[] grageCarsArray= new GameObject [1];
  public  GameObject[] targetArray= new GameObject [1];
  private  bool isNext= false;
 /// <summary>
 /// Gate shared with GarageTarget1Controller_Script: it is set there on collision and cleared here
 /// by Start and by each accepted swap, so one swap runs per collision.
 /// </summary>
 public static bool isNotDisableFunction= false;
 
  public  StartUpSoundController_Script startUpSoundController;
 
// ------   GUIStyles ------
   // --------------- Buttons -------------------
 public  GUIStyle nextButtonStyle;
 public  GUIStyle previousButtonStyle;
 public  GUIStyle backButtonStyle;
 public  GUIStyle raceButtonStyle;

///////// START() /////////
 	public virtual void Start () {
	 if(PlayerPrefs.HasKey("SelectedPlayerCar"))
	 {
	 	carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
		// The saved number is used as index plus one without a range check, so it must not exceed
		// the array length.
		grageCarsArray[carsButtonCounter-1].SetActive(true);
	 }
	 else
	 {
		carsButtonCounter = 1;
		grageCarsArray[carsButtonCounter-1].SetActive(true);
	 }
	 startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
	 // With both flags cleared, no swap and no hiding happens until the cars next touch the
	 // targets.
	 isNotDisableFunction = false;
	 GarageTarget2Controller_Script1.setTriggerOFF = false;
	 	 
 	}


///////// UPDATE() /////////
	public virtual void Update () {
	  if(GarageTarget2Controller_Script1.setTriggerOFF == true)
	  {
		// This runs every frame while setTriggerOFF stays set. The target turns solid again, and
		// the outgoing car is parked at a fixed local position, which is where it appears when
		// next shown. The car is then hidden and the current number is saved.
		targetArray[0].collider.isTrigger = false;
	  	if(isNext == true)
	  	{
			// After Next the counter has already been raised, so the outgoing car is at counter-2;
			// e.g. Next from 2 shows index 2, the counter becomes 3, and index 1 is hidden here.
			grageCarsArray[carsButtonCounter-2].transform.localPosition = new Vector3(-29.47121f,-11.43495f,-79.96838f);
			grageCarsArray[carsButtonCounter-2].SetActive(false);
			PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
		}
		else
		{
			// After Previous the counter has already been lowered, so the outgoing car is at index
			// counter; e.g. Previous from 3 shows index 1, the counter becomes 2, and index 2 is
			// hidden here.
			grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f,-11.43495f,-79.96838f);
			grageCarsArray[carsButtonCounter].SetActive(false);
			PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			
		}
			
	  }
	}
	
///////// ON GUI() /////////
	public virtual void OnGUI ()
	{
		// Controls are laid out on a 1024x768 canvas and scaled to the screen; at 2048x1536 both
		// scales are 2.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat= GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		// draw your GUI controls here:
		GUI.skin = skin;
		// This writes into the assigned skin's button style itself, not into a copy.
		GUI.skin.button.fontSize = 30;
		// 799+225 and 642+126 come to exactly 1024 and 768, so this button fills the canvas's
		// bottom-right corner.
		if(GUI.Button (new Rect (799, 642, 225, 126),"",raceButtonStyle))
		{
			PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene");
		}
		if(GUI.Button (new Rect (0, 642, 210, 126),"",backButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("mainMenuScene");
		}
		// The && short-circuits, so at car 6 Next is not drawn at all. Any press plays the sound,
		// but the swap needs isNotDisableFunction.
		if(carsButtonCounter<6 && GUI.Button(new Rect(920, 320, 74, 108),"",nextButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			if(carsButtonCounter<6 && isNotDisableFunction == true)
			{
				  	switch(carsButtonCounter)
				  	{
					  	// Every case runs the same steps. The target becomes a trigger, so it
					  	// stops acting as a solid obstacle. setTriggerOFF is cleared so Update
					  	// waits for a new collision. The car at index equal to the old counter is
					  	// activated.
					  	case 1:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					 	grageCarsArray[carsButtonCounter].SetActive(true);
					  	isNext = true;
					  	isNotDisableFunction = false;
						carsButtonCounter++;
						break;
						
					  	case 2:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter].SetActive(true);
					  	isNext = true;
					  	isNotDisableFunction = false;
						carsButtonCounter++;
						break;
					
					  	case 3:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter].SetActive(true);
					  	isNext = true;
					  	isNotDisableFunction = false;
						carsButtonCounter++;
						break;
					
					  	case 4:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter].SetActive(true);
					  	isNext = true;
					  	isNotDisableFunction = false;
						carsButtonCounter++;
						break;
					  	case 5:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter].SetActive(true);
					  	isNext = true;
					  	isNotDisableFunction = false;
						carsButtonCounter++;
						break;
					
					  	case 6:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter].SetActive(true);
					  	isNext = true;
					  	isNotDisableFunction = false;
					  	carsButtonCounter++;
						break;
				  	}
				}
			}
			if(carsButtonCounter>1 && GUI.Button(new Rect(30, 320, 74, 108),"",previousButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				if(carsButtonCounter>1 && isNotDisableFunction == true)
				{
					
					switch(carsButtonCounter)
				  	{
					  	case 2:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	// The car before the shown one sits at counter-2 in the 0-based array,
					  	// e.g. counter 4 shows index 3 and this activates index 2.
					  	grageCarsArray[carsButtonCounter-2].SetActive(true);
					  	isNext = false;
					  	isNotDisableFunction = false;
						carsButtonCounter--;
						break;
						
					  	case 3:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter-2].SetActive(true);
					  	isNext = false;
					  	isNotDisableFunction = false;
						carsButtonCounter--;
						break;
					
					  	case 4:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter-2].SetActive(true);
					  	isNext = false;
					  	isNotDisableFunction = false;
						carsButtonCounter--;
						break;
					
					  	case 5:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter-2].SetActive(true);
					  	isNext = false;
					  	isNotDisableFunction = false;
						carsButtonCounter--;
						break;
					  	case 6:
					  	GarageCar_Script.freezeCar = false;
					  	GarageTarget2Controller_Script1.setTriggerOFF = false;
					  	targetArray[0].collider.isTrigger = true;
					  	grageCarsArray[carsButtonCounter-2].SetActive(true);
					  	isNext = false;
					  	isNotDisableFunction = false;
					  	carsButtonCounter--;
						break;
				  	}
				}
			}
	
		GUI.matrix = svMat; // restore previous GUI matrix / End _ OnGUI ()
	}
}
