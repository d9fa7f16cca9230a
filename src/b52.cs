/*
 * Flies a Unity aircraft rigidbody from two-axis stick values and animates its moving parts. Each
 * frame, Update handles pause and time scale, copies stick, flap and gear values from static
 * fields of either the on-screen drag controls or the keyboard class, and poses control surfaces,
 * flaps, landing gear and gear doors in fixed per-frame steps. FixedUpdate turns the same stick
 * values into torques and forces scaled by airspeed, smooths the throttle and drives engine sound.
 * The collision callbacks keep the flying flag, which gates nose-wheel turning and glide force.
 * modeNumber, read once from PlayerPrefs, chooses which stick controls which axis in both Update
 * and FixedUpdate.
 */
using UnityEngine;

public class b52 : MonoBehaviour {
	public	bool	yawLeft;	public	bool	yawRight;
    public	bool	throttleUp;
	public	bool	throttleDown;
	/// <summary>
	/// Smoothed throttle that FixedUpdate moves a fraction of the way toward throttleLag on each
	/// physics step; it drives thrust and the glide and dive checks.
	/// </summary>
	public	float	throttle;
    public	float	power;
	/// <summary>
	/// Speed magnitude of the rigidbody, recomputed each physics step and used to scale nearly
	/// every aerodynamic force.
	/// </summary>
	public	float	velAir;
	
	public GameObject mainCamera;
	
    //wheels
	public WheelCollider frontleftwheel;
	public WheelCollider frontrightwheel;
	public WheelCollider backleftwheel;
	public WheelCollider backrightwheel;
	public WheelCollider lwingwheel;	public WheelCollider rwingwheel;
	public GameObject lwingwheelGroup;	public GameObject rwingwheelGroup;
	public GameObject frontwheelGroup1;	public GameObject frontwheelGroup2;
	public GameObject backwheelGroup1;	public GameObject backwheelGroup2;
    // wheel doors
	public GameObject frontLeftDoor;
	public GameObject frontRightDoor;
	public GameObject backLeftDoor;
	public GameObject backRightDoor;
    //control surfaces
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevatorL;	public GameObject elevatorR;
	public GameObject rudder;
	public GameObject flapL;	public GameObject flapR;
	/// <summary>
	/// paused mirrors ButtonPause.paused each frame; rightsideUp is recomputed in FixedUpdate from
	/// the roll angle.
	/// </summary>
	public bool paused;	public bool rightsideUp;
	/// <summary>
	/// glideforce keeps its value between physics steps and is only changed while gliding; flying
	/// is written only by the collision callbacks.
	/// </summary>
	public float glideforce;	public bool flying;
	/// <summary>
	/// pitch holds the nose angle in degrees folded into roughly -180..180, positive when
	/// eulerAngles.x is just below 360.
	/// </summary>
	public float pitch;	public float pitchUpStick;	public float pitchDownStick;
	public float rollRightStick;	public float rollLeftStick;
	public float yawRightStick;	public float yawLeftStick;
	/// <summary>
	/// These initial values are overwritten in Start and then each frame by the active input
	/// source.
	/// </summary>
	public bool gearDown = true;    public bool flapDown = true;
	public float wheelRot;
	public AudioSource audio1;
	/// <summary>
	/// Written in Update and read in FixedUpdate, so physics uses whatever values the last frame
	/// copied.
	/// </summary>
	public float controlRightX;    public float controlRightY;
	public float controlLeftX;	public float controlLeftY;
	/// <summary>
	/// Each is a stored PlayerPrefs integer divided by 50, so a stored 50 gives 1.0 and 100 gives
	/// 2.0.
	/// </summary>
	public float rollSens;	public float pitchSens;	public float yawSens;
	public float startTime;    public GUIText guiLeft;
	/// <summary>
	/// throttleLag is the throttle target, 100 plus one stick's Y value; throttleDiff is the
	/// remaining gap to it.
	/// </summary>
	public float throttleLag;	public float throttleDiff;
	/// <summary>
	/// Only 1 and 2 are handled; any other value moves no control surface, applies no control force
	/// and leaves throttleLag at its last value.
	/// </summary>
	public int modeNumber;
	public bool keyControl;
	public GUITexture leftControl;
	public GUITexture rightControl;
	
	void Start () {
		keyControl = false;
		
		// Starts playback at zero volume so the engine is silent until FixedUpdate first sets
		// volume from throttleLag.
		audio1.volume = 0;
		audio1.Play();
		
		// PlayerPrefs.GetInt returns 0 for a missing key, which gives a sensitivity of 0 and
		// switches that axis's control torque off.
		rollSens = (PlayerPrefs.GetInt("Roll") / 50.0f);
		pitchSens = (PlayerPrefs.GetInt("Pitch") / 50.0f);
		yawSens = (PlayerPrefs.GetInt("Yaw") / 50.0f);
		
		throttle = 0;
		throttleLag = 0;
		
		// The aircraft starts with gear up and flaps down, but the switch or key values replace
		// both on the first unpaused frame.
		gearDown = false;
		flapDown = true;
		
		// Reference point for the two-second delay before thrust is allowed in FixedUpdate.
		startTime = Time.time;
		// A stored 80 gives normal speed and 40 half speed; a missing key gives 0, which freezes
		// physics.
		Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f);
		
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
	}
	
	void Update () {
		// Pause state lives in ButtonPause; polling it each frame keeps time scale and audio in
		// step with it.
		paused = ButtonPause.paused;
			
		if(paused == false)
		{
			// Re-applied every unpaused frame so that leaving pause restores the chosen speed.
			Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f);
			audio1.mute = false;
		}
		else 
		{
			// With time scale 0 FixedUpdate stops running, so forces and throttle freeze while
			// Update keeps going.
			Time.timeScale = 0;
			audio1.mute = true;
		}
				
		///////////////////
		// CONTROL INPUT //
		///////////////////
		if(paused == false)
		if(keyControl == false)
		{
			// The else below belongs to the keyControl test, so while paused neither source is
			// read and the last control values are kept.
			controlRightX = DragControlRight.controlRightX;
			controlRightY = DragControlRight.controlRightY;
			controlLeftX = DragControlLeft.controlLeftX;
			controlLeftY = DragControlLeft.controlLeftY;
		
			flapDown = FlapSwitch.flapDown;
			gearDown = GearSwitch.gearDown;
		}
		else
		{
			// In keyboard mode the on-screen stick textures are hidden each frame before the key
			// values are copied.
			leftControl.active = false;
			rightControl.active = false;

			controlRightX = input_keys.keyRightX;
			controlRightY = input_keys.keyRightY;
			controlLeftX = input_keys.keyLeftX;
			controlLeftY = input_keys.keyLeftY;
		
			flapDown = input_keys.flapDown;
			gearDown = input_keys.gearDown;
			
			leftControl.guiTexture.active = false;
			rightControl.guiTexture.active = false;
		}
		
		
		// if ESC is pressed, exit the flight
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(0);
			
		
		
		///////////////////////
		// CONTROL SURFACES  //
		///////////////////////
		if(modeNumber == 1)
		{
			// ailerons
			float moveRighta = 0.2f * controlLeftX;
			// Mode 1 puts ailerons and elevators on the left stick and rudder plus nose wheel on
			// the right stick X; the angle is 0.2 degrees per stick unit, so 50 gives 10 degrees.
			aileronR.transform.localEulerAngles = 
				new Vector3(moveRighta, aileronR.transform.localEulerAngles.y, aileronR.transform.localEulerAngles.z);
			
			// The left aileron takes the opposite sign so the two deflect in opposite directions.
			float moveLefta = 0.2f * -controlLeftX;
			aileronL.transform.localEulerAngles = 
				new Vector3(moveLefta, aileronL.transform.localEulerAngles.y, aileronL.transform.localEulerAngles.z);
		
			// elevator
			float moveRighte = 0.2f * -controlLeftY;
			// Both elevators use the same sign so they deflect together.
			elevatorR.transform.localEulerAngles = 
				new Vector3(moveRighte, elevatorR.transform.localEulerAngles.y, elevatorR.transform.localEulerAngles.z);
		
			float moveLefte = 0.2f * -controlLeftY;
			elevatorL.transform.localEulerAngles = 
				new Vector3(moveLefte, elevatorL.transform.localEulerAngles.y, elevatorL.transform.localEulerAngles.z);
		
			// rudder			
			float moveRudder = 0.0025f * -controlRightX;
			// Writes the quaternion's y component directly rather than an angle; a stick value of
			// 100 gives -0.25.
			rudder.transform.localRotation = 
				new Quaternion(rudder.transform.localRotation.x, moveRudder, rudder.transform.localRotation.z, rudder.transform.localRotation.w);

			// wheels
			if(flying == false)
			{
				// The two negatives cancel, giving 0.0015 per stick unit (100 gives 0.15); the
				// nose wheels only turn while on the ground.
				float wheelright = -0.0015f * -controlRightX;
				frontwheelGroup1.transform.localRotation = 
					new Quaternion(frontwheelGroup1.transform.localRotation.x, wheelright, frontwheelGroup1.transform.localRotation.z, frontwheelGroup1.transform.localRotation.w);
	
				float wheelleft = -0.0015f * -controlRightX;
				frontwheelGroup2.transform.localRotation = 
					new Quaternion(frontwheelGroup2.transform.localRotation.x, wheelleft, frontwheelGroup2.transform.localRotation.z, frontwheelGroup2.transform.localRotation.w);
			}
		}
		
		// Mode 2 mirrors mode 1 with the sticks swapped: right stick for ailerons and elevators,
		// left stick X for rudder and nose wheel.
		if(modeNumber == 2)
		{
			// ailerons
			float moveRighta = 0.2f * controlRightX;
			aileronR.transform.localEulerAngles = 
				new Vector3(moveRighta, aileronR.transform.localEulerAngles.y, aileronR.transform.localEulerAngles.z);
			
			float moveLefta = 0.2f * -controlRightX;
			aileronL.transform.localEulerAngles = 
				new Vector3(moveLefta, aileronL.transform.localEulerAngles.y, aileronL.transform.localEulerAngles.z);
		
			// elevator
			float moveRighte = 0.2f * -controlRightY;
			elevatorR.transform.localEulerAngles = 
				new Vector3(moveRighte, elevatorR.transform.localEulerAngles.y, elevatorR.transform.localEulerAngles.z);
		
			float moveLefte = 0.2f * -controlRightY;
			elevatorL.transform.localEulerAngles = 
				new Vector3(moveLefte, elevatorL.transform.localEulerAngles.y, elevatorL.transform.localEulerAngles.z);
		
			// rudder			
			float moveRudder = 0.0025f * -controlLeftX;
			rudder.transform.localRotation = 
				new Quaternion(rudder.transform.localRotation.x, moveRudder, rudder.transform.localRotation.z, rudder.transform.localRotation.w);
	
			// wheels
			if(flying == false)
			{
				float wheelright = -0.0015f * -controlLeftX;
				frontwheelGroup1.transform.localRotation = 
					new Quaternion(frontwheelGroup1.transform.localRotation.x, wheelright, frontwheelGroup1.transform.localRotation.z, frontwheelGroup1.transform.localRotation.w);
	
				float wheelleft = -0.0015f * -controlLeftX;
				frontwheelGroup2.transform.localRotation = 
					new Quaternion(frontwheelGroup2.transform.localRotation.x, wheelleft, frontwheelGroup2.transform.localRotation.z, frontwheelGroup2.transform.localRotation.w);
			}
		}
		///////////
		// FLAPS //
		///////////
		if(flapDown == true && paused == false)
		{
			// Flaps snap to -20 degrees each frame rather than easing; neither flap block runs
			// while paused.
			float moveLeftf = -20;               
			flapL.transform.localEulerAngles = 
			new Vector3(moveLeftf, flapL.transform.localEulerAngles.y, flapL.transform.localEulerAngles.z);
						
			float moveRightf = -20;               
			flapR.transform.localEulerAngles = 
			new Vector3(moveRightf, flapR.transform.localEulerAngles.y, flapR.transform.localEulerAngles.z);
		}
		
		if(flapDown == false && paused == false)
		{
			// Flaps up returns both to 0 degrees on x, leaving y and z as they were.
			int moveLeftf = 0;
			flapL.transform.localEulerAngles = 
			new Vector3(moveLeftf, flapL.transform.localEulerAngles.y, flapL.transform.localEulerAngles.z);
			
			int moveRightf = 0;
			flapR.transform.localEulerAngles = 
			new Vector3(moveRightf, flapR.transform.localEulerAngles.y, flapR.transform.localEulerAngles.z);

		}
		
		//////////
		// GEAR //
		//////////
 		if(gearDown == true && paused == false)
			{
 			// Only frontwheelGroup1 is checked; all other parts move by fixed amounts per frame,
 			// so they stay in step with it, and speed follows frame rate. From 0, reaching 0.55 at
 			// 0.01 per frame takes about 55 frames.
 			if(frontwheelGroup1.transform.localRotation.x < 0.55f)
			{
			
			// Each paired group rotates and shifts in opposite directions so left and right sides
			// mirror each other.
			float frontRotation1 = frontwheelGroup1.transform.localRotation.x + 0.01f;
			frontwheelGroup1.transform.localRotation = 
				new Quaternion(frontRotation1, frontwheelGroup1.transform.localRotation.y, frontwheelGroup1.transform.localRotation.z, frontwheelGroup1.transform.localRotation.w);
			
			float frontPosition1 = frontwheelGroup1.transform.localPosition.x - 0.01f;
			frontwheelGroup1.transform.localPosition = 
				new Vector3(frontPosition1, frontwheelGroup1.transform.localPosition.y, frontwheelGroup1.transform.localPosition.z);
			
			
			
			float frontRotation2 = frontwheelGroup2.transform.localRotation.x - 0.01f;
			frontwheelGroup2.transform.localRotation = 
				new Quaternion(frontRotation2, frontwheelGroup2.transform.localRotation.y, frontwheelGroup2.transform.localRotation.z, frontwheelGroup2.transform.localRotation.w);
			
			float frontPosition2 = frontwheelGroup2.transform.localPosition.x + 0.01f;
			frontwheelGroup2.transform.localPosition = 
				new Vector3(frontPosition2, frontwheelGroup2.transform.localPosition.y, frontwheelGroup2.transform.localPosition.z);
	
	
			float backRotation1 = backwheelGroup1.transform.localRotation.x + 0.01f;
			backwheelGroup1.transform.localRotation = 
				new Quaternion(backRotation1, backwheelGroup1.transform.localRotation.y, backwheelGroup1.transform.localRotation.z, backwheelGroup1.transform.localRotation.w);
			
			float backPosition1 = backwheelGroup1.transform.localPosition.x - 0.01f;
			backwheelGroup1.transform.localPosition = 
				new Vector3(backPosition1, backwheelGroup1.transform.localPosition.y, backwheelGroup1.transform.localPosition.z);
			
			
			
			float backRotation2 = backwheelGroup2.transform.localRotation.x - 0.01f;
			backwheelGroup2.transform.localRotation = 
				new Quaternion(backRotation2, backwheelGroup2.transform.localRotation.y, backwheelGroup2.transform.localRotation.z, backwheelGroup2.transform.localRotation.w);

			float backPosition2 = backwheelGroup2.transform.localPosition.x + 0.01f;
			backwheelGroup2.transform.localPosition = 
				new Vector3(backPosition2, backwheelGroup2.transform.localPosition.y, backwheelGroup2.transform.localPosition.z);
			
			// Wing gear swings on the z component, 0.013 per frame, in opposite directions for the
			// two sides.
			float wingLeft = lwingwheelGroup.transform.localRotation.z - 0.013f;
			lwingwheelGroup.transform.localRotation = 
				new Quaternion(lwingwheelGroup.transform.localRotation.x, lwingwheelGroup.transform.localRotation.y, wingLeft, lwingwheelGroup.transform.localRotation.w);

			float wingRight = rwingwheelGroup.transform.localRotation.z + 0.013f;
			rwingwheelGroup.transform.localRotation = 
				new Quaternion(rwingwheelGroup.transform.localRotation.x, rwingwheelGroup.transform.localRotation.y, wingRight, rwingwheelGroup.transform.localRotation.w);

			// Moves each wheel collider 0.024 along its own up axis per frame, so its contact
			// point follows the lowering gear.
			backrightwheel.transform.Translate( Vector3.up * 0.024f);
			backleftwheel.transform.Translate( Vector3.up * 0.024f);
			frontrightwheel.transform.Translate( Vector3.up * 0.024f);
			frontleftwheel.transform.Translate( Vector3.up * 0.024f);
			lwingwheel.transform.Translate( Vector3.up * 0.024f);
			rwingwheel.transform.Translate( Vector3.up * 0.024f);
			}


			// The door block sits outside the wheel limit check, so doors keep opening at 0.003
			// per frame until frontLeftDoor reaches 0.72, about 240 frames from 0, even after the
			// wheels stop.
			if(frontLeftDoor.transform.localRotation.x < 0.72f)
			{
			float moveDoorFR = frontRightDoor.transform.localRotation.x - 0.003f;
			frontRightDoor.transform.localRotation = 
				new Quaternion(moveDoorFR, frontRightDoor.transform.localRotation.y, frontRightDoor.transform.localRotation.z, frontRightDoor.transform.localRotation.w);
			
			
			float moveDoorFL = frontLeftDoor.transform.localRotation.x + 0.003f;
			frontLeftDoor.transform.localRotation = 
				new Quaternion(moveDoorFL, frontLeftDoor.transform.localRotation.y, frontLeftDoor.transform.localRotation.z, frontLeftDoor.transform.localRotation.w);
			
			
			float moveDoorBL = backLeftDoor.transform.localRotation.x + 0.003f;
			backLeftDoor.transform.localRotation = 
				new Quaternion(moveDoorBL, backLeftDoor.transform.localRotation.y, backLeftDoor.transform.localRotation.z, backLeftDoor.transform.localRotation.w);
			
			
			float moveDoorBR = backRightDoor.transform.localRotation.x - 0.003f;
			backRightDoor.transform.localRotation = 
				new Quaternion(moveDoorBR, backRightDoor.transform.localRotation.y, backRightDoor.transform.localRotation.z, backRightDoor.transform.localRotation.w);

			}
			
			
			
			
			}
		
		
		
 		// Retraction reverses every step of the lowering block until frontwheelGroup1's quaternion
 		// x drops to 0 or below.
 		if(gearDown == false && paused == false)
			{
 			if(frontwheelGroup1.transform.localRotation.x > 0)
			{
			
			float frontRotation1 = frontwheelGroup1.transform.localRotation.x - 0.01f;
			frontwheelGroup1.transform.localRotation = 
				new Quaternion(frontRotation1, frontwheelGroup1.transform.localRotation.y, frontwheelGroup1.transform.localRotation.z, frontwheelGroup1.transform.localRotation.w);
			
			float frontPosition1 = frontwheelGroup1.transform.localPosition.x + 0.01f;
			frontwheelGroup1.transform.localPosition = 
				new Vector3(frontPosition1, frontwheelGroup1.transform.localPosition.y, frontwheelGroup1.transform.localPosition.z);
			
			
			
			float frontRotation2 = frontwheelGroup2.transform.localRotation.x + 0.01f;
			frontwheelGroup2.transform.localRotation = 
				new Quaternion(frontRotation2, frontwheelGroup2.transform.localRotation.y, frontwheelGroup2.transform.localRotation.z, frontwheelGroup2.transform.localRotation.w);
			
			float frontPosition2 = frontwheelGroup2.transform.localPosition.x - 0.01f;
			frontwheelGroup2.transform.localPosition = 
				new Vector3(frontPosition2, frontwheelGroup2.transform.localPosition.y, frontwheelGroup2.transform.localPosition.z);
	
	
			float backRotation1 = backwheelGroup1.transform.localRotation.x - 0.01f;
			backwheelGroup1.transform.localRotation = 
				new Quaternion(backRotation1, backwheelGroup1.transform.localRotation.y, backwheelGroup1.transform.localRotation.z, backwheelGroup1.transform.localRotation.w);
			
			float backPosition1 = backwheelGroup1.transform.localPosition.x + 0.01f;
			backwheelGroup1.transform.localPosition = 
				new Vector3(backPosition1, backwheelGroup1.transform.localPosition.y, backwheelGroup1.transform.localPosition.z);
			
			
			
			float backRotation2 = backwheelGroup2.transform.localRotation.x + 0.01f;
			backwheelGroup2.transform.localRotation = 
				new Quaternion(backRotation2, backwheelGroup2.transform.localRotation.y, backwheelGroup2.transform.localRotation.z, backwheelGroup2.transform.localRotation.w);

			float backPosition2 = backwheelGroup2.transform.localPosition.x - 0.01f;
			backwheelGroup2.transform.localPosition = 
				new Vector3(backPosition2, backwheelGroup2.transform.localPosition.y, backwheelGroup2.transform.localPosition.z);
			
			// Wheel colliders move back down by the same 0.024 per frame used when lowering.
			backrightwheel.transform.Translate( Vector3.up * -0.024f);
			backleftwheel.transform.Translate( Vector3.up * -0.024f);
		
		
			float wingLeft = lwingwheelGroup.transform.localRotation.z + 0.013f;
			lwingwheelGroup.transform.localRotation = 
				new Quaternion(lwingwheelGroup.transform.localRotation.x, lwingwheelGroup.transform.localRotation.y, wingLeft, lwingwheelGroup.transform.localRotation.w);

			float wingRight = rwingwheelGroup.transform.localRotation.z - 0.013f;
			rwingwheelGroup.transform.localRotation = 
				new Quaternion(rwingwheelGroup.transform.localRotation.x, rwingwheelGroup.transform.localRotation.y, wingRight, rwingwheelGroup.transform.localRotation.w);
			
			frontrightwheel.transform.Translate( Vector3.up * -0.024f);
			frontleftwheel.transform.Translate( Vector3.up * -0.024f);
			lwingwheel.transform.Translate( Vector3.up * -0.024f);
			rwingwheel.transform.Translate( Vector3.up * -0.024f);
			}


			// Doors close at 0.1 per frame, much faster than they open: from 0.72 they shut in
			// about 8 frames.
			if(frontLeftDoor.transform.localRotation.x > 0)
			{
			float moveDoorFR = frontRightDoor.transform.localRotation.x + 0.1f;
			frontRightDoor.transform.localRotation = 
				new Quaternion(moveDoorFR, frontRightDoor.transform.localRotation.y, frontRightDoor.transform.localRotation.z, frontRightDoor.transform.localRotation.w);
			
			
			float moveDoorFL = frontLeftDoor.transform.localRotation.x - 0.1f;
			frontLeftDoor.transform.localRotation = 
				new Quaternion(moveDoorFL, frontLeftDoor.transform.localRotation.y, frontLeftDoor.transform.localRotation.z, frontLeftDoor.transform.localRotation.w);
			
			
			float moveDoorBL = backLeftDoor.transform.localRotation.x - 0.1f;
			backLeftDoor.transform.localRotation = 
				new Quaternion(moveDoorBL, backLeftDoor.transform.localRotation.y, backLeftDoor.transform.localRotation.z, backLeftDoor.transform.localRotation.w);
			
			
			float moveDoorBR = backRightDoor.transform.localRotation.x + 0.1f;
			backRightDoor.transform.localRotation = 
				new Quaternion(moveDoorBR, backRightDoor.transform.localRotation.y, backRightDoor.transform.localRotation.z, backRightDoor.transform.localRotation.w);
			}
			

			
			}			
		
	}
	
		
	void FixedUpdate () {
		// Speed in world units; direction is ignored, so flying backward also produces lift and
		// control force.
		velAir = GetComponent<Rigidbody>().velocity.magnitude;
		
		// eulerAngles.x lies in 0..360; values above 180 become 360 - x and others become -x, so
		// 350 gives 10 and 10 gives -10.
		pitch = GetComponent<Transform>().eulerAngles.x;     
		if (pitch > 180)     
			pitch = 360 - pitch; 
			else pitch = 0 - pitch;
		
		////////////////////////
		// AERODYNAMIC FORCES //
		////////////////////////

		if(modeNumber == 1)
		{
		// ROLL
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward*velAir*6.0f * rollSens * -controlLeftX);
		
		// PITCH
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.left*velAir*2.3f * pitchSens * -controlLeftY);
		// Pitch input also pushes the body along its own up axis, so the stick changes height
		// directly besides rotating the nose.
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.up*velAir*4.3f * pitchSens * -controlLeftY);

		// YAW
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up*velAir*5.0f * yawSens * controlRightX);
		
		// STEERING WHEEL
		frontleftwheel.steerAngle = velAir > 0 ? ((1.5f/velAir)*controlRightX) : 0;
		// Steering shrinks as speed rises: stick 100 at speed 3 gives 50 degrees, at speed 30
		// gives 5; the zero-speed branch avoids dividing by zero.
		frontrightwheel.steerAngle = velAir > 0 ? ((1.5f/velAir)*controlRightX) : 0;
		
		// With the stick centred the target is 100, so the stick must reach -100 for zero target
		// throttle.
		throttleLag = (100 + controlRightY);
		}
		
		if(modeNumber == 2)
		{
		// ROLL
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward*velAir*6.0f * rollSens * -controlRightX);
		
		// PITCH
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.left*velAir*2.3f * pitchSens * -controlRightY);
		// Same upward pitch force as mode 1, driven by the right stick.
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.up*velAir*4.3f * pitchSens * -controlRightY);

		// YAW
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up*velAir*5.0f * yawSens * controlLeftX);
		
		// STEERING WHEEL
		frontleftwheel.steerAngle = velAir > 0 ? ((1.5f/velAir)*controlLeftX) : 0;
		frontrightwheel.steerAngle = velAir > 0 ? ((1.5f/velAir)*controlLeftX) : 0;
		
		// Mode 2 takes the throttle target from the left stick Y.
		throttleLag = (100 + controlLeftY);
		}
		
		// THROTTLE LAG
		throttleDiff = throttleLag - throttle;
		throttle += (throttleDiff / 80);

		// THRUST		
		power = throttle*0.22f;

		// SOUND PITCH
		audio1.pitch = 0.6f + (throttleLag / 120);
		// Both follow the target rather than the smoothed throttle; a target of 100 gives pitch
		// about 1.43 and volume 0.6.
		audio1.volume = 0.1f + (throttleLag / 200);


		
		///////////////////
		// FLIGHT PHYSICS //
		///////////////////
		
		
		// IS AIRCRAFT UPSIDE DOWN?
		if(GetComponent<Rigidbody>().transform.eulerAngles.z > 90)
		if(GetComponent<Rigidbody>().transform.eulerAngles.z < 270)
		{
			// Upside down only when roll z lies strictly between 90 and 270 degrees; both else
			// branches set rightsideUp true.
			rightsideUp = false;
		}
		else { rightsideUp = true; }
		
		else { rightsideUp = true; }


		// ANGULAR TORQUE
		if(GetComponent<Rigidbody>().velocity.y < -40 && throttle < 10)
		if(Mathf.Abs(GetComponent<Transform>().eulerAngles.x - 270) < 110)
		if(rightsideUp == true)
		{
		// Applies only when falling faster than 40, throttle is under 10 and eulerAngles.x is
		// within 110 of 270. The later else pairs with the rightsideUp test, so the reversed
		// torque also needs these conditions.
		GetComponent<Rigidbody>().AddRelativeTorque(new Vector3(30000, 0, 0));
		}
		
		else { GetComponent<Rigidbody>().AddRelativeTorque(new Vector3(-30000, 0, 0)); }
		
		
     	// LIFT
		// WINGS WILL GENERATE LIFT IF THE FLAPS ARE DOWN
		if(flapDown == true) 
		{
			// Lift is velAir times 210 along the aircraft's up axis and exists only with flaps
			// down; with flaps up only the later speed-scaled up force remains.
			GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0,velAir*210,0));
		}
		
		
		
		// GLIDE ANGLE
		// IF THROTTLE IS NEAR ZERO, LOWER THE DRAG TO MAKE THINGS FEEL A BIT MORE "EASY"
		if(throttle < 10)
		{		
		// Glide force only builds while throttle is under 10 and the aircraft is off the ground.
		if(flying == true)
		{		 
			 // Each step adds half the nose-down angle, then subtracts 10, with a floor of 0. At
			 // pitch -20 the two cancel; at -40 it grows by 10 per step; nose up drains it to
			 // zero. It is not reset when throttle rises.
			 glideforce = glideforce + ((0 - pitch)*0.5f);
			 glideforce = glideforce + -10;
			 if(glideforce < 0) glideforce = 0;
			 GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*Mathf.Abs(GetComponent<Rigidbody>().velocity.magnitude)*glideforce);
		}
		}


		
		// PARASITIC DRAG	
		GetComponent<Rigidbody>().drag = 0.01f + (velAir*0.014f);
				
		
		
		// DIRECTIONAL DRAG
		GetComponent<Rigidbody>().AddForce(Vector3.down*200000); // Adds drag in the direction of gravity (downwards)
		
		// Together with the constant 200000 world-down force, this speed-scaled up force sets the
		// vertical balance: at speed 50 it is 10000, and the rigidbody drag set above is 0.71.
		GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0,velAir*200,0)); // Adds drag in aircraft-up relative direction
		
		
		
		// JET THRUST
		// IF GAME HAS PASSED THE FIRST 2 SECONDS, APPLY ENGINE THRUST
		if(Time.time - startTime > 2)
		if(throttle > 2)
		{
		// Time.time is scaled time, so the delay stretches with a slow time scale. Thrust is
		// throttle times 4400 forward; a throttle of 100 gives 440000.
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*power*20000);
		}
		
		
	}
	
	
	/// <summary>
	/// Any collision counts as being on the ground.
	/// </summary>
	void OnCollisionEnter () {
		// CRASH ON THE GROUND
		flying = false;
		
		
	}
	
	/// <summary>
	/// Runs on each physics step while contact continues, so flying stays false as long as anything
	/// is touched.
	/// </summary>
	void OnCollisionStay () {
		// IF STILL ON THE GROUND, IT IS NOT FLYING
		flying = false;
		
	}
	
	/// <summary>
	/// Leaving any single contact sets flying true; if other contacts remain, the next
	/// OnCollisionStay sets it back to false.
	/// </summary>
	void OnCollisionExit() {
		// WHEN LIFTOFF OCCURS, CHANGE FLYING TO TRUE
		flying = true;
	}
}
