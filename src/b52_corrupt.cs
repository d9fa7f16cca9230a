/*
 * Each frame, this drives a B-52 model's control surfaces, landing gear and gear doors. Update
 * first copies the shared pause flag into Time.timeScale and audio muting. When not paused, it
 * reads the stick axes and the flap and gear switches from static fields: the DragControl and
 * switch classes when keyControl is false, or input_keys when it is true. It then turns the
 * ailerons, elevators, rudder and nose gear by those axes, sets the flaps to fixed angles, and
 * moves the gear, wheel colliders and doors a fixed step toward extended or retracted. Because
 * these steps are per frame, how fast the gear moves depends on frame rate, not on elapsed time.
 */
using UnityEngine;

[System.Serializable]
public class b52_corrupt : MonoBehaviour {
	
	//Variables for control inputs
	public bool rollLeft;
	public bool rollRight;
	public bool pitchUp;
	public bool pitchDown;
	public bool yawLeft;
	public bool yawRight;
	public bool throttleUp;
	public bool throttleDown;
	
	//Flight Handling
	public float throttle;
	public float power;
	public float velAir;
	public GameObject mainCamera;
	//Variables for colliders
	public WheelCollider frontleftwheel;
	public WheelCollider frontrightwheel;
	public WheelCollider backleftwheel;
	public WheelCollider backrightwheel;
	public WheelCollider lwingwheel;
	public WheelCollider rwingwheel;
	//Varibles for wheels
	public GameObject lwingwheelGroup;
	public GameObject rwingwheelGroup;
	public GameObject frontwheelGroup;
	public GameObject backwheelGroup;
	
	//doors
	public GameObject frontLeftDoor;
	public GameObject frontRightDoor;
	public GameObject backLeftDoor;
	public GameObject backRightDoor;
	
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevatorL;
	public GameObject elevatorR;
	public GameObject rudder;
	public GameObject flapL;
	public GameObject flapR;
	
	/// <summary>
	/// Copied each frame from ButtonPause.paused. While it is true, the control values stay at what
	/// the last unpaused frame read.
	/// </summary>
	public bool paused;
	
	public bool rightsideUp;
	public float glideforce;
	public bool flying;
	
	public float pitch;
	
	public float pitchUpStick;
	public float pitchDownStick;
	
	public float rollRightStick;
	public float rollLeftStick;
	
	public float yawRightStick;
	public float yawLeftStick;
		
	/// <summary>
	/// Update overwrites this from the active input source on every unpaused frame, so this
	/// initializer and the one in Start only matter before that first read.
	/// </summary>
	public bool gearDown=true;
	public bool flapDown=true;
	public float wheelRot;
	
	public AudioSource audio1;
	
	

//Variables for control
	public float controlRightX;
	public float controlRightY;
	public float controlLeftX;
	public float controlLeftY;
	public float rollSens;
	public float pitchSens;
	public float yawSens;
	
	public float startTime;
	public GUIText guiLeft;
	public float throttleLag;
	public float throttleDiff;
	/// <summary>
	/// Only the values 1 and 2 move the control surfaces. Any other value leaves them at their last
	/// rotation.
	/// </summary>
	public int modeNumber;
	
	public bool keyControl;
	public GUITexture leftControl;
	public GUITexture rightControl;
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so without saved prefs the sensitivities are
	/// 0 and timeScale is 0. A saved PhysicsSpeed of 80 gives a timeScale of 1.
	/// </summary>
	public void  Start (){
		keyControl=true;
		audio1.volume=0;
		rollSens=PlayerPrefs.GetInt("Roll")/50f;
		pitchSens=PlayerPrefs.GetInt("Pitch")/50f;
		yawSens=PlayerPrefs.GetInt("Yaw")/50f;	
		
		
		throttle=0;
		throttleLag=0;
		gearDown=false;
		flapDown=true;
		startTime=Time.time;
		Time.timeScale=PlayerPrefs.GetInt("PhysicsSpeed")/80f;
		modeNumber=PlayerPrefs.GetInt("ModeNumber");
	}
	
	public void  Update (){
	// Time scale is set again from prefs on every unpaused frame, so a pause is undone as soon as
	// the flag clears.
	paused=ButtonPause.paused;	
			if(paused==false){
				Time.timeScale=PlayerPrefs.GetInt("PhysicsSpeed")/80f;
				audio1.mute=false;
			}
			else{
				Time.timeScale=0;
				audio1.mute=true;
	}	
	
	if(paused==false){
	if(keyControl==false){
			controlRightX=DragControlRight.controlRightX;
			controlRightY=DragControlRight.controlRightY;
			
			controlLeftX=DragControlLeft.controlLeftX;
			controlLeftY=DragControlLeft.controlLeftY;
			
			flapDown=FlapSwitch.flapDown;
			gearDown=GearSwitch.gearDown;
	}
	else{
		
			// In keyboard mode both on-screen control textures are hidden on every frame, not only
			// once.
			leftControl.active=false;
			rightControl.active=false;
			
			controlRightX=input_keys.keyRightX;
			controlRightY=input_keys.keyRightY;
			
			controlLeftX=input_keys.keyLeftX;
			controlLeftY=input_keys.keyLeftY;
			flapDown=input_keys.flapDown;
			gearDown=input_keys.gearDown;
			
			leftControl.guiTexture.active=false;
			rightControl.guiTexture.active=false;
		
	}
	}
			// This check sits outside the pause test, so Escape loads scene 0 even while paused.
			if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel(0);
			}

	// In mode 1 the left stick drives the ailerons and elevators, and the right stick's X axis
	// drives the rudder and nose gear. Ailerons use 0.2 degrees per unit with opposite signs, so
	// controlLeftX 50 gives 10 degrees right and -10 degrees left.
	if(modeNumber==1){	
		Vector3 tempArot=aileronR.transform.localEulerAngles;
		tempArot.x=0.2f*controlLeftX;
		aileronR.transform.localEulerAngles=tempArot;
	
		Vector3 tempArot2=aileronL.transform.localEulerAngles;
		tempArot2.x=0.2f*-controlLeftX;
		aileronL.transform.localEulerAngles=tempArot2;
	
		Vector3 tempErot=elevatorR.transform.localEulerAngles;
		tempErot.x=0.2f*-controlLeftY;
		elevatorR.transform.localEulerAngles=tempErot;
	
		Vector3 tempErot2=elevatorL.transform.localEulerAngles;
		tempErot2.x=0.2f*-controlLeftY;
		elevatorL.transform.localEulerAngles=tempErot2;
		
		// The rudder and nose gear set the quaternion's y component directly and keep the other
		// components. A stick value of 100 gives y = -0.25.
		Quaternion tempRot=rudder.transform.localRotation;
		tempRot.y=0.0025f*-controlRightX;
		rudder.transform.localRotation=tempRot;
			
		Quaternion tempRot2=frontwheelGroup.transform.localRotation;
		tempRot2.y=0.0025f*-controlRightX;
		frontwheelGroup.transform.localRotation=tempRot2;
	}
	
	// Mode 2 swaps the sticks. The right stick drives the ailerons and elevators, and the left
	// stick's X axis drives the rudder and nose gear, using the same scales as mode 1.
	if(modeNumber==2){	
		Vector3 tempArot=aileronR.transform.localEulerAngles;
		tempArot.x=0.2f*controlRightX;
		aileronR.transform.localEulerAngles=tempArot;
	
		Vector3 tempArot2=aileronL.transform.localEulerAngles;
		tempArot2.x=0.2f*-controlRightX;
		aileronL.transform.localEulerAngles=tempArot2;
	
		Vector3 tempErot=elevatorR.transform.localEulerAngles;
		tempErot.x=0.2f*-controlRightY;
		elevatorR.transform.localEulerAngles=tempErot;
	
		Vector3 tempErot2=elevatorL.transform.localEulerAngles;
		tempErot2.x=0.2f*-controlRightY;
		elevatorL.transform.localEulerAngles=tempErot2;
		
		Quaternion tempRot=rudder.transform.localRotation;
		tempRot.y=0.0025f*-controlLeftX;
		rudder.transform.localRotation=tempRot;
			
		Quaternion tempRot2=frontwheelGroup.transform.localRotation;
		tempRot2.y=0.0025f*-controlLeftX;
		frontwheelGroup.transform.localRotation=tempRot2;
	}
	
	// Flap angles are absolute, either -20 or 0 degrees on local x, so they jump at once instead
	// of animating.
	if(flapDown==true && paused==false){
		float localFlapRot=-20f;
		Vector3 tempFlapRot=flapL.transform.localEulerAngles;
		tempFlapRot.x=localFlapRot;
		flapL.transform.localEulerAngles=tempFlapRot;
		
		float localFlapRot2=-20f;
		Vector3 tempFlapRot2=flapR.transform.localEulerAngles;
		tempFlapRot2.x=localFlapRot2;
		flapR.transform.localEulerAngles=tempFlapRot2;
	}
	if(flapDown==false && paused==false){
		int localFlapRot=0;
		Vector3 tempFlapRot=flapL.transform.localEulerAngles;
		tempFlapRot.x=localFlapRot;
		flapL.transform.localEulerAngles=tempFlapRot;
		
		int localFlapRot2=0;
		Vector3 tempFlapRot2=flapR.transform.localEulerAngles;
		tempFlapRot2.x=localFlapRot2;
		flapR.transform.localEulerAngles=tempFlapRot2;
	}
	
	// Only the front wheel group's x is tested, and the back group moves with it by the same step.
	// Starting at x 0, it takes about 69 frames to pass 0.69. In that time each wheel collider
	// moves about 1.66 units along its own up axis (Translate defaults to local space).
	if(gearDown==true && paused==false){
		if(frontwheelGroup.transform.localRotation.x < 0.69f)
		{
			float localWheelRot = frontwheelGroup.transform.localRotation.x + 0.01f;
			Quaternion tempWheelRot = frontwheelGroup.transform.localRotation;
			tempWheelRot.x = localWheelRot;
			frontwheelGroup.transform.localRotation = tempWheelRot;
			
			float localWheelRot2 = backwheelGroup.transform.localRotation.x + 0.01f;
			Quaternion tempWheelRot2 = backwheelGroup.transform.localRotation;
			tempWheelRot2.x = localWheelRot2;
			backwheelGroup.transform.localRotation = tempWheelRot2;
			
	
			backrightwheel.transform.Translate(Vector3.up*0.024f);
		
			backleftwheel.transform.Translate(Vector3.up*0.024f);
		
		
			frontrightwheel.transform.Translate(Vector3.up*0.024f);
		
			frontleftwheel.transform.Translate(Vector3.up*0.024f);
		}
	 	
		// The doors step 0.003 per frame, and the right-hand doors take the opposite sign to the
		// left-hand ones. Only the front left door's x, which rises, is tested as the stop for all
		// four doors.
		if(frontLeftDoor.transform.localRotation.x < 0.67f)
		{
			float localD1Rot=frontRightDoor.transform.localRotation.x - 0.003f;
			Quaternion tempD1 = frontRightDoor.transform.localRotation;
			tempD1.x = localD1Rot;
			frontRightDoor.transform.localRotation = tempD1;
			
			// Starting at x 0, the front left door passes 0.67 after about 224 steps of 0.003.
			float localD2Rot=frontLeftDoor.transform.localRotation.x + 0.003f;
			Quaternion tempD2 = frontLeftDoor.transform.localRotation;
			tempD2.x = localD2Rot;
			frontLeftDoor.transform.localRotation = tempD2;
			
			float localD3Rot=backLeftDoor.transform.localRotation.x + 0.003f;
			Quaternion tempD3 = backLeftDoor.transform.localRotation;
			tempD3.x = localD3Rot;
			backLeftDoor.transform.localRotation = tempD3;
			
			float localD4Rot=backRightDoor.transform.localRotation.x - 0.003f;
			Quaternion tempD4 = backRightDoor.transform.localRotation;
			tempD4.x = localD4Rot;
			backRightDoor.transform.localRotation = tempD4;
		}
		
	}
//RETRACT
	if(gearDown==false && paused==false){
		// Retraction mirrors extension: the wheel groups step -0.01 and the colliders -0.024 while
		// the front group's x is above 0. The last step can take x slightly below 0.
		if(frontwheelGroup.transform.localRotation.x > 0)
		{
			float localWheelRot = frontwheelGroup.transform.localRotation.x - 0.01f;
			Quaternion tempWheelRot = frontwheelGroup.transform.localRotation;
			tempWheelRot.x = localWheelRot;
			frontwheelGroup.transform.localRotation = tempWheelRot;
			
			float localWheelRot2 = backwheelGroup.transform.localRotation.x - 0.01f;
			Quaternion tempWheelRot2 = backwheelGroup.transform.localRotation;
			tempWheelRot2.x = localWheelRot2;
			backwheelGroup.transform.localRotation = tempWheelRot2;
			
	
			backrightwheel.transform.Translate(Vector3.up*-0.024f);
		
			backleftwheel.transform.Translate(Vector3.up*-0.024f);
		
		
			frontrightwheel.transform.Translate(Vector3.up*-0.024f);
		
			frontleftwheel.transform.Translate(Vector3.up*-0.024f);
		}
	
		
		// Doors close at 0.1 per frame, much faster than they open. From 0.67 they stop after 7
		// steps, at about -0.03.
		if(frontLeftDoor.transform.localRotation.x > 0)
		{
			float localD1Rot=frontRightDoor.transform.localRotation.x + 0.1f;
			Quaternion tempD1 = frontRightDoor.transform.localRotation;
			tempD1.x = localD1Rot;
			frontRightDoor.transform.localRotation = tempD1;
			
			float localD2Rot=frontLeftDoor.transform.localRotation.x - 0.1f;
			Quaternion tempD2 = frontLeftDoor.transform.localRotation;
			tempD2.x = localD2Rot;
			frontLeftDoor.transform.localRotation = tempD2;
			
			float localD3Rot=backLeftDoor.transform.localRotation.x - 0.1f;
			Quaternion tempD3 = backLeftDoor.transform.localRotation;
			tempD3.x = localD3Rot;
			backLeftDoor.transform.localRotation = tempD3;
			
			float localD4Rot=backRightDoor.transform.localRotation.x + 0.1f;
			Quaternion tempD4 = backRightDoor.transform.localRotation;
			tempD4.x = localD4Rot;
			backRightDoor.transform.localRotation = tempD4;
		}
	}
	}
}
