/*
 * Drives the main race camera. LateUpdate either chases a target at a distance and height set by
 * the view (views 1 to 4) or copies one of two fixed transforms (views 5 and 6). Update reads
 * touch or keyboard input to cycle the view and to toggle day and night through ModeChange, and
 * turns the camera off once the race ends. Scenes with build index 8 or more count as AI races,
 * where changing view also shows or hides the player car and its name label. A startup coroutine
 * forces a view change unless the player changes view first; a PlayerPrefs key is the shared flag.
 */
using UnityEngine;
using System.Collections;

public class CarCamera : MonoBehaviour {
	
	public Transform target;
	public Transform rainPrefab;
	private float heightDamping = 2.0f;
	private float rotationDamping = 3.0f;
	/// <summary>
	/// Scales only the height smoothing. The startup coroutine lowers it to slow the first camera
	/// move, then sets it back to 1.
	/// </summary>
	private float damping=1.0f;
	public float height = 1.0f;
	public float distance = 4.0f;
	public float positionDamping = 3.0f;
	public float velocityDamping = 3.0f;
	public LayerMask ignoreLayers = -1;
	public bool useIphoneControls=true;
	
	
	private Transform thisTransform;
	
	/// <summary>
	/// 1 is day and 2 is night. It starts at 2 and flips between the two on each toggle.
	/// </summary>
	private int Skybox_int;
	/// <summary>
	/// Current view, from 1 to 6. LateUpdate decides what each value does.
	/// </summary>
	private int CamMode;
	/// <summary>
	/// Last view chosen by the player or by the startup switch. RestoreCamMode returns to it after
	/// ChangeToTemporaryCamMode.
	/// </summary>
	private int _cachedCamMode;
	
	private GUITexture ModeChangeTexture;

	public Material Skybox1, Skybox3;
	public Color SkyColor1_L1, SkyColor1_L2 ;
	public Color SkyColor3_L1, SkyColor3_L2 ;
	
	private bool isPlayingAIMode;
	private bool isHeadLightsOn;
	public Texture2D headLightsOn_Tex2D, headLightsOff_Tex2D;
	public Transform camLoc4Transform;
	public Transform camLoc5Transform;
	public Flare sunFlare;
	
	private LayerMask mask;
	private bool removeRaining=true;
	
	private GUIText timeText=new GUIText();
	
	/// <summary>
	/// Starts AI races in fixed view 6 and other races in chase view 3. After 4 s, if the player
	/// has not changed view, it moves to view 3 with height smoothing slowed to a tenth and shows
	/// both AI cars. After 8 more seconds height smoothing goes back to normal.
	/// </summary>
	private IEnumerator changeModeForcefully(){
		
		damping=1.1f;
		if(isPlayingAIMode){ CamMode=6;}
		else { CamMode=3; }
		CacheCamMode();
		yield return new WaitForSeconds(4.0f);
		
		if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")){
			damping=0.1f;
			CamMode=3;
			CacheCamMode();
			
			if(isPlayingAIMode){
				GameObject.Find("name_Car_AI_C").renderer.enabled=true;
				GameObject.Find("name_Car_AI_B").renderer.enabled=true;
			}
			
		}
		
		yield return new WaitForSeconds(8.0f);
		damping=1.0f;
	}
	
	/// <summary>
	/// Awake runs before Start, so this flag is set before Start picks the first view. For example,
	/// build index 8 or above is an AI race and 0 to 7 is not.
	/// </summary>
	void Awake(){
		if(Application.loadedLevel>=8){
			isPlayingAIMode=true;
		} else {
			isPlayingAIMode=false;
		}
	}
	
	public void CacheCamMode(){
		_cachedCamMode=CamMode;
	}
	
	/// <summary>
	/// Switches to fixed view 6 without caching it, so a later RestoreCamMode goes back to the
	/// player's view. In AI races it also hides the player car and its label.
	/// </summary>
	public void ChangeToTemporaryCamMode(){
		
		CamMode=6;
		if(isPlayingAIMode){
			GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=false; 
			GameObject.Find("name_Car").renderer.enabled=false;
		}
		
	}
	
	/// <summary>
	/// In AI races, views 6 and 1 hide the player car and its label and every other view shows
	/// them. This is the same rule used when the player cycles views.
	/// </summary>
	public void RestoreCamMode(){
		CamMode=_cachedCamMode;
		if(isPlayingAIMode){
			if(CamMode==6 || CamMode==1){
				GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=false; 
				GameObject.Find("name_Car").renderer.enabled=false;
			} else {
				GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=true; 
				GameObject.Find("name_Car").renderer.enabled=true;
			}
		}
	}
	
	void Start () {
		
		// Builds a mask of every layer except the target's layer and Ignore Raycast. NameToLayer
		// returns -1 for an unknown name, and & 31 turns that into 31 so the shift stays in range.
		mask = 1 << target.gameObject.layer;
		mask |= 1 << (LayerMask.NameToLayer("Ignore Raycast") & 31);
		mask = ~mask;
		
		// Only non-AI scenes read the track timer, which the game-over check compares against
		// 00:00:00.
		if(!isPlayingAIMode) timeText=GameObject.Find("_TrackTimer").GetComponent<GUIText>();

		
		isHeadLightsOn=false;
		removeRaining=true;
		
		Skybox_int=2;
		if(isPlayingAIMode){ CamMode=6;} else {CamMode=3;}
		
		thisTransform = transform;
		
		ModeChangeTexture=GameObject.Find("ModeChange").GetComponent<GUITexture>();
		
		
		if(GameObject.Find("SceneAudio")){
			Destroy(GameObject.Find("SceneAudio"));
		}
		
		// The view changes delete this key, so the forced switch to view 3 only comes if the
		// player has not changed the view first.
		PlayerPrefs.SetInt("_kForcefullyChangeCameraOnStartup",1);
		StartCoroutine(changeModeForcefully());
	}
	
	void Update () {
		
		checkCamera();
		switchScene();
		stopCameraFollowOnGameOver();
	}
	
	void LateUpdate () {
		
		
		// While removeRaining is set, spawned rain is destroyed. Otherwise it is held 230 units
		// above the target with no rotation.
		if(GameObject.Find("RG2-Raining(Clone)")){
			if(removeRaining){
				Destroy(GameObject.Find("RG2-Raining(Clone)"));
			} else {
				Transform t = GameObject.Find("RG2-Raining(Clone)").transform;
	            t.position = new Vector3 (target.position.x , 230.0f , target.position.z );
	            t.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			
		}
		
		// Views 1 to 4 only set the chase distance and height; view 3, for example, sits 15 units
		// behind and 8 above the target. Views 5 and 6 copy a fixed transform and skip the chase
		// code below.
		if(CamMode==1){
			distance = 6.0f;
			height = 2.0f;	
		} else if(CamMode==2){
			distance = 10.0f;
			height = 3.0f;	
		} else if(CamMode==3){
			distance = 15.0f;
			height = 8.0f;
		} else if(CamMode==4){
			distance = 25.0f;
			height = 20.0f;
			}else if(CamMode==5){
				thisTransform.position=camLoc4Transform.position;
				thisTransform.rotation=camLoc4Transform.rotation;
			} else if(CamMode==6){
				thisTransform.position=camLoc5Transform.position;
				thisTransform.rotation=camLoc5Transform.rotation;
			}
				if(CamMode==1 || CamMode==2 || CamMode==3 || CamMode==4){
					// Early out if we don't have a target
					if (!target)
						return;
					// Each frame the yaw moves rotationDamping × deltaTime of the way to the car's
					// heading, and the height moves heightDamping × deltaTime × damping. At 50 fps
					// that is 0.06 and 0.04 of the gap, and only 0.004 while damping is 0.1.
					float wantedRotationAngle = target.eulerAngles.y;
					float wantedHeight = target.position.y + height;
					
					float currentRotationAngle = transform.eulerAngles.y;
					float currentHeight = transform.position.y;
					
					// Damp the rotation around the y-axis
					currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
					
					// Damp the height
					currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime * damping);
					
					// Convert the angle into a rotation
					Quaternion currentRotation = Quaternion.Euler ( 0,  currentRotationAngle, 0);
					
					// Set the position of the camera on the x-z plane to:
					// distance meters behind the target
					transform.position = target.position;
					// The offset uses the smoothed yaw rather than the car's own, so after a turn
					// the camera swings round behind the car over several frames.
					transform.position -= currentRotation * Vector3.forward * distance;
					
					// Set the height of the camera
					transform.position = new Vector3 ( transform.position.x,  currentHeight,  transform.position.z);
					
					// Always look at the target
					transform.LookAt (target);
				}
	}
	
	/// <summary>
	/// Keeps the night car-light effect on the Night-Point transform. It then cycles the view
	/// 1→2→…→6→1 when a touch is released in the flick area (with one or two fingers) or when C is
	/// pressed. Each change caches the new view and deletes the startup key, so the forced switch
	/// is skipped. In AI races it also shows the AI cars and applies the view 6 and 1 rule to the
	/// player car.
	/// </summary>
	void checkCamera(){
			if(GameObject.Find("Night_CarLights-Evvizo(Clone)")){
				GameObject.Find("Night_CarLights-Evvizo(Clone)").transform.position=GameObject.Find("Night-Point").transform.position;
				GameObject.Find("Night_CarLights-Evvizo(Clone)").transform.rotation=GameObject.Find("Night-Point").transform.rotation;
			}

			if(useIphoneControls){
				GUITexture flickArea=GameObject.Find("FlickArea").GetComponent<GUITexture>();
		
				int i = Input.touchCount;
				if(i==1){
					Touch t0=Input.touches[0];
					if(flickArea.HitTest(t0.position)){
						// Only a touch that ends or is cancelled over the area counts, so one tap
						// moves exactly one view.
						if(t0.phase==TouchPhase.Ended || t0.phase==TouchPhase.Canceled){
							if(CamMode<6){
								CamMode++;
								
							} else if(CamMode==6){
								CamMode=1;
							}
							CacheCamMode();
							if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")){
								PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
							}
							
							if(isPlayingAIMode){
								GameObject.Find("name_Car_AI_C").renderer.enabled=true;
								GameObject.Find("name_Car_AI_B").renderer.enabled=true;
							}
							
							if(isPlayingAIMode){
								if(CamMode==6 || CamMode==1){
									GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=false; 
									GameObject.Find("name_Car").renderer.enabled=false;
								} else {
									GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=true; 
									GameObject.Find("name_Car").renderer.enabled=true;
								}
							}
						}
					}
				} else if(i==2){
					
					// With two fingers down, either touch ending over the flick area is enough.
					if( (flickArea.HitTest(Input.touches[0].position) && (Input.touches[0].phase==TouchPhase.Ended || Input.touches[0].phase==TouchPhase.Canceled)) ||
						(flickArea.HitTest(Input.touches[1].position) && (Input.touches[1].phase==TouchPhase.Ended || Input.touches[1].phase==TouchPhase.Canceled) )
					){
						
						if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")){
							PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
						}
						
						if(isPlayingAIMode){
							GameObject.Find("name_Car_AI_C").renderer.enabled=true;
							GameObject.Find("name_Car_AI_B").renderer.enabled=true;
						}
						
						if(CamMode<6){
							CamMode++;
						} else if(CamMode==6){
							CamMode=1;
						}
						CacheCamMode();
						
						if(isPlayingAIMode){
							if(CamMode==6 || CamMode==1){
								GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=false; 
								GameObject.Find("name_Car").renderer.enabled=false;
							} else {
								GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=true; 
								GameObject.Find("name_Car").renderer.enabled=true;
							}
						}
					}
				}
		} else {
			if(Input.GetKeyDown("c")){
				if(PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")){
					PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
				}
				
				if(isPlayingAIMode){
					GameObject.Find("name_Car_AI_C").renderer.enabled=true;
					GameObject.Find("name_Car_AI_B").renderer.enabled=true;
				}
				
				if(CamMode<6){
					CamMode++;
				} else if(CamMode==6){
					CamMode=1;
				}
				CacheCamMode();
				
				if(isPlayingAIMode){
					if(CamMode==6 || CamMode==1){
						GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=false; 
						GameObject.Find("name_Car").renderer.enabled=false;
					} else {
						GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled=true; 
						GameObject.Find("name_Car").renderer.enabled=true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles day and night from a touch released on the mode-change texture, or from Left Shift
	/// with M. Day sets Skybox1, the day textures and the sun flare; night sets Skybox3 and the
	/// night textures and removes the flare.
	/// </summary>
	private void switchScene(){
		
		if(useIphoneControls){
			
			int i = Input.touchCount;
			if(i>0){
				Touch t;
				t=new Touch();
				// After this loop t holds the last touch, and only that touch is tested against
				// the button.
				for(int j=0;j<i;j++){ t=Input.GetTouch(j); }
				if(ModeChangeTexture.HitTest(t.position)){
					if(t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled){
						// Skybox_int goes 2→1→2, so the first press from the default state gives
						// day.
						if(Skybox_int<2){
							Skybox_int++;
							} else 
							if(Skybox_int==2){
								Skybox_int=1;
							}
						
						switch(Skybox_int){
						case 1:
							RenderSettings.skybox = Skybox1;
							ModeChange._obj_ModeChange.SetMode_Day();
							GameObject.Find("Directional light - 1").light.flare=sunFlare;
							break;
						case 2:
							RenderSettings.skybox = Skybox3;
							GameObject.Find("Directional light - 1").light.flare=null;
							ModeChange._obj_ModeChange.SetMode_Night();
							break;
						}
					}
				}
			}
			
		} else {
		
			if(Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown("m")){
				if(Skybox_int<2){
					Skybox_int++;
					} else 
					if(Skybox_int==2){
						Skybox_int=1;
					}
				
				switch(Skybox_int){
				case 1:
					RenderSettings.skybox = Skybox1;
					ModeChange._obj_ModeChange.SetMode_Day();
					GameObject.Find("Directional light - 1").light.flare=sunFlare;
					break;
				case 2:
					RenderSettings.skybox = Skybox3;
					GameObject.Find("Directional light - 1").light.flare=null;
					ModeChange._obj_ModeChange.SetMode_Night();
					break;
				}
				}
		}
	}
	
	/// <summary>
	/// The race counts as over when Car.gameOver or a finished lap is set, or, in non-AI scenes,
	/// when the timer reads 00:00:00 and the timer option is 1. It then removes the rear mirror,
	/// hides its background and the wrong-way text, and disables this component.
	/// </summary>
	private void stopCameraFollowOnGameOver(){
		
		if(isPlayingAIMode){
			if(Car.gameOver || TriggerScript.finishedLap){
				if(GameObject.Find("Camera_Rear_Mirror")){
					Destroy(GameObject.Find("Camera_Rear_Mirror"));
				}
				
				if(GameObject.Find("RearCameraBG")){
					GameObject.Find("RearCameraBG").guiTexture.enabled=false;
				}
				
				// Disabling the component stops its Update and LateUpdate, so the camera stays
				// where it is and this check stops running.
				this.enabled = false;
				GameObject.Find("WrongWayText").GetComponent<GUIText>().enabled=false;
				
				
			} else {
				this.enabled = true;
			}	
		} else
		if((timeText.text=="00:00:00" && PlayerPrefs.GetInt("_kTimerOption")==1) || Car.gameOver || TriggerScript.finishedLap){
			if(GameObject.Find("Camera_Rear_Mirror")){
				Destroy(GameObject.Find("Camera_Rear_Mirror"));
			}
			
			if(GameObject.Find("RearCameraBG")){
				GameObject.Find("RearCameraBG").guiTexture.enabled=false;
			}
			
			this.enabled = false;
			GameObject.Find("WrongWayText").GetComponent<GUIText>().enabled=false;
			
		} else {
			this.enabled = true;
		}
	}
}
