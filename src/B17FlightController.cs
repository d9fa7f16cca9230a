/*
 * Flies a four-engine airplane model in Unity by turning stick, switch and pause input into
 * control-surface poses, rigidbody forces, propeller visuals and engine audio. Update reads input
 * from static touch controls or static key state, poses the ailerons, elevators, rudder, flaps and
 * landing gear, and applies the pause. FixedUpdate reads the same stored stick values and turns
 * them into torques, lift, drag, thrust, a lagged throttle and audio pitch. The collision
 * callbacks keep the flying flag, which switches between ground behaviour (tyre spin, tail-wheel
 * steering) and air behaviour (gliding). Setting modeNumber to 1 or 2 picks which stick does what;
 * any other value applies no control input.
 */
using UnityEngine;





[System.Serializable]
public class B17FlightController : MonoBehaviour {
	
	
	public bool rollLeft = false;
	public bool rollRight = false;
	public bool pitchUp = false;
	public bool pitchDown = false;
	public bool yawLeft = false;
	public bool yawRight = false;
	public bool throttleUp = false;
	public bool throttleDown = false;
	/// <summary>
	/// Lagged engine setting, eased toward throttleLag by FixedUpdate; it also drives power,
	/// propeller visuals and the glide and thrust conditions.
	/// </summary>
	public float throttle = 0f;
	public float power = 0f;
	public float velAir = 0;
	
	public GameObject mainCamera;
	
	public WheelCollider tailwheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;
	public GameObject tailwheelGroup;
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	public GameObject lefttyre;
	public GameObject righttyre;
	public GameObject leftHydraulics;
	public GameObject rightHydraulics;
	
	public GameObject prop1;
	public GameObject prop1blur;
	public GameObject prop2;
	public GameObject prop2blur;
	public GameObject prop3;
	public GameObject prop3blur;
	public GameObject prop4;
	public GameObject prop4blur;
	
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevators;
	public GameObject rudder;
	public GameObject flapL;
	public GameObject flapR;
	
	public bool paused = false;
	
	public bool rightsideUp = false;
	public float glideforce = 0f;
	public bool flying = false;
	/// <summary>
	/// Nose angle in degrees with nose-up positive, derived each physics step from
	/// transform.eulerAngles.x.
	/// </summary>
	public float pitch;
	
	public float pitchUpStick;
	public float pitchDownStick;
	public float rollRightStick;
	public float rollLeftStick;
	public float yawRightStick;
	public float yawLeftStick;
	
	public bool gearDown = true;
	public bool flapDown = true;
	
	public float wheelRot = 0f;
	
	public AudioSource audioIdle1;
	public AudioSource audioIdle2;
	public AudioSource audio1;
	public AudioSource audio2;
	/// <summary>
	/// Seconds since the engine clips were last restarted; starting at 1 makes the first restart
	/// come after about 1.5 s.
	/// </summary>
	public float audioTime = 1;
	
	public float controlRightX = 0f;
	public float controlRightY = 0f;
	public float controlLeftX = 0f;
	public float controlLeftY = 0f;

	public float rollSens;
	public float pitchSens;
	public float yawSens;
	
	public float startTime;
	public GUIText guiLeft;
	
	/// <summary>
	/// Target throttle, 100 plus the throttle stick's Y, so a stick range of -100..100 maps to
	/// 0..200.
	/// </summary>
	public float throttleLag = 0;
	public float throttleDiff = 0;
	
	/// <summary>
	/// 1 puts roll and pitch on the left stick and rudder and throttle on the right stick; 2 swaps
	/// the sticks.
	/// </summary>
	public int modeNumber;
	
	public bool keyControl = false;
	public GUITexture leftControl;
	public GUITexture rightControl;
	
	
	
	

	public virtual void  Start (){
		keyControl = false;
		audio1.volume = 0;
		audioIdle1.volume = 0;
		// Sensitivities are stored as integers and scaled so a saved 50 gives 1.0 and 100 gives
		// 2.0.
		rollSens = (PlayerPrefs.GetInt("Roll"))/(50f);
		pitchSens = (PlayerPrefs.GetInt("Pitch"))/(50f);
		yawSens = (PlayerPrefs.GetInt("Yaw"))/(50f);
		// 351 on the x axis tilts the nose 9 degrees up, the pitch FixedUpdate reports at start.
		var beginAngle = 351;
		Vector3 startEuler = transform.eulerAngles;
		startEuler.x = beginAngle;
		transform.eulerAngles = startEuler;
		throttle = 0;
		throttleLag = 0;
		gearDown = false;
		flapDown = true;
		startTime = Time.time;
		// Saved speed 80 gives normal time, 40 gives half speed; Update repeats this each unpaused
		// frame so resuming restores it.
		Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed"))/(80f);
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
	}
	
	public virtual void  Update (){
		 
		// Pause state is read from a static flag each frame; time scale 0 also stops FixedUpdate.
		paused = ButtonPause.paused;
		if(paused == false){
			Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed"))/(80f);
			audio1.mute = false;
			audio2.mute = false;
			audioIdle1.mute = false;
			audioIdle2.mute = false;
		}
		else{
			Time.timeScale = 0;
			audio1.mute = true;
			audio2.mute = true;
			audioIdle1.mute = true;
			audioIdle2.mute = true;
		}
		
	
		
		// The else below belongs to the inner if, so while paused neither input source is read and
		// the previous stick values stay.
		if(paused == false)
		if(keyControl == false){
			controlRightX = DragControlRight.controlRightX;
			controlRightY = DragControlRight.controlRightY;
			controlLeftX = DragControlLeft.controlLeftX;
			controlLeftY = DragControlLeft.controlLeftY;
			flapDown = FlapSwitch.flapDown;
			gearDown = GearSwitch.gearDown;
		}
		else{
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
		
		if(Input.GetKeyDown (KeyCode.Escape)) Application.LoadLevel(0);
		
		if(modeNumber == 1){
			// Surface angles are 20 percent of stick deflection in degrees, so a stick X of 50
			// gives 10 degrees, with the two ailerons opposite.
			var aileronRangle = (20f*controlLeftX)/100f;
			SetLocalEulerX(aileronR.transform, aileronRangle);
			var aileronLangle = (20f*-controlLeftX )/100f;
			SetLocalEulerX(aileronL.transform, aileronLangle);
			var elevatorAngle = (20f*-controlLeftY )/100f;
			SetLocalEulerX(elevators.transform, elevatorAngle);
			
			// The rudder and tail wheel get a raw quaternion component, not degrees: a stick X of
			// 100 writes -0.25.
			var rudderAngle = (30f*-controlRightX )/12000f;
			SetLocalRotationY(rudder.transform, rudderAngle);
			// Tail-wheel steering is only posed on the ground, read from the flag the collision
			// callbacks keep.
			if(flying == false){
				var tailAngle = (30f*-controlRightX )/12000f;
				SetLocalRotationY(tailwheelGroup.transform, tailAngle);
			}
		}
		
		if(modeNumber == 2){
			var aileronRangle2 = (20f*controlRightX)/100f;
			SetLocalEulerX(aileronR.transform, aileronRangle2);
			var aileronLangle2 = (20f*-controlRightX )/100f;
			SetLocalEulerX(aileronL.transform, aileronLangle2);
			var elevatorAngle2 = (20f*-controlRightY )/100f;
			SetLocalEulerX(elevators.transform, elevatorAngle2);
			
			var rudderAngle2 = (30f*-controlLeftX )/12000f;
			SetLocalRotationY(rudder.transform, rudderAngle2);
			if(flying == false){
				var tailAngle2 = (30f*-controlLeftX )/12000f;
				SetLocalRotationY(tailwheelGroup.transform, tailAngle2);
			}

		}
		
		if(flapDown == true && paused == false){
			var flapLangle = -20f;
			SetLocalEulerX(flapL.transform, flapLangle);
			var flapRangle =-20f;
			SetLocalEulerX(flapR.transform, flapRangle);
			
		}
		
		if(flapDown == false && paused == false){
			var flapLangle2 = 0;
			SetLocalEulerX(flapL.transform, flapLangle2);
			var flapRangle2 =0;
			SetLocalEulerX(flapR.transform, flapRangle2);
			
		}
		
		
		// Each frame moves the gear 0.01 of a quaternion component, so travel from 0 to 0.55 takes
		// about 55 frames; the tail-wheel group's value is the only one checked and gates all
		// parts.
		if(gearDown == true && paused == false)
		if(tailwheelGroup.transform.localRotation.x < 0.55f){
			SetLocalRotationX(tailwheelGroup.transform, tailwheelGroup.transform.localRotation.x + 0.01f);
			SetLocalRotationX(leftwheelGroup.transform, leftwheelGroup.transform.localRotation.x - 0.01f);
			SetLocalRotationX(rightwheelGroup.transform, rightwheelGroup.transform.localRotation.x - 0.01f);
			
			// The wheel colliders move with the gear, 0.024 units per step, so contact height
			// follows the animation.
			leftwheel.transform.Translate(Vector3.up * 0.024f);
			rightwheel.transform.Translate(Vector3.up * 0.024f);
			
			SetLocalRotationX(leftHydraulics.transform, leftHydraulics.transform.localRotation.x + 0.01f);
			SetLocalRotationX(rightHydraulics.transform, rightHydraulics.transform.localRotation.x + 0.01f);
		}
		
		if(gearDown == false && paused == false)
		if(tailwheelGroup.transform.localRotation.x > 0){
			SetLocalRotationX(tailwheelGroup.transform, tailwheelGroup.transform.localRotation.x - 0.01f);
			SetLocalRotationX(leftwheelGroup.transform, leftwheelGroup.transform.localRotation.x + 0.01f);
			SetLocalRotationX(rightwheelGroup.transform, rightwheelGroup.transform.localRotation.x + 0.01f);

			leftwheel.transform.Translate(Vector3.up * -0.024f);
			rightwheel.transform.Translate(Vector3.up * -0.024f);
			
			SetLocalRotationX(leftHydraulics.transform, leftHydraulics.transform.localRotation.x - 0.01f);
			SetLocalRotationX(rightHydraulics.transform, rightHydraulics.transform.localRotation.x - 0.01f);
		}
		
	}
	
	public virtual void  FixedUpdate (){
		
		velAir = rigidbody.velocity.magnitude;
		pitch = transform.eulerAngles.x;
		// eulerAngles.x lies in 0..360; 351 becomes 9 (nose up) and 10 becomes -10 (nose down).
		if(pitch <= 180){pitch = 0-pitch;}else{pitch = 360-pitch;} 
		
		if(modeNumber == 1){
			// Every control torque and the pitch force scale with airspeed, so at zero speed the
			// sticks do nothing.
			rigidbody.AddRelativeTorque (Vector3.forward*velAir*4*rollSens*-controlLeftX);
			rigidbody.AddRelativeTorque (Vector3.left*velAir*1.3f*pitchSens*-controlLeftY);
			rigidbody.AddRelativeForce (Vector3.up*velAir*1.3f*pitchSens*-controlLeftY);
			rigidbody.AddRelativeTorque (Vector3.up*velAir*2.8f*yawSens*controlRightX);
			// Steering weakens with speed: at velAir 10 and stick X -50 the angle is 7.5; the zero
			// check avoids dividing by zero.
			tailwheel.steerAngle = velAir > 0 ? (1.5f/velAir)*-controlRightX : 0;
			
			throttleLag = 100+controlRightY;
		}
		
		if(modeNumber == 2){
			rigidbody.AddRelativeTorque (Vector3.forward*velAir*4*rollSens*-controlRightX);
			rigidbody.AddRelativeTorque (Vector3.left*velAir*1.3f*pitchSens*-controlRightY);
			rigidbody.AddRelativeForce (Vector3.up*velAir*1.3f*pitchSens*-controlRightY);
			rigidbody.AddRelativeTorque (Vector3.up*velAir*2.8f*yawSens*controlLeftX);
			tailwheel.steerAngle = velAir > 0 ? (1.5f/velAir)*-controlLeftX : 0;
			
			throttleLag = 100+controlLeftY;
		}

		// The throttle closes 1/80 of the gap each step: from 0 toward 100 the first step adds
		// 1.25.
		throttleDiff = throttleLag - throttle;
		throttle += throttleDiff/80f;
		
		power = throttle*0.22f;
		 

		// Each propeller turns by a small base of 1 to 3 degrees plus 3333 times the throttle per
		// step; the differing bases keep the blades out of step.
		var propDeg1 = prop1.transform.localEulerAngles.x - (1+throttle*3333);
		SetLocalEulerX(prop1.transform, propDeg1);
		var propDeg2 = prop2.transform.localEulerAngles.x - (2+throttle*3333);
		SetLocalEulerX(prop2.transform, propDeg2);
		var propDeg3 = prop3.transform.localEulerAngles.x - (3+throttle*3333);
		SetLocalEulerX(prop3.transform, propDeg3);
		var propDeg4 = prop4.transform.localEulerAngles.x - (2+throttle*3333);
		SetLocalEulerX(prop4.transform, propDeg4);
		
		// Solid-blade alpha falls as throttle rises: throttle 0 gives 2.0 and throttle 10 gives
		// 1.0.
		prop1.renderer.material.color = new Color(0,0,0, (20-throttle)*0.1f);
		prop2.renderer.material.color = new Color(0,0,0, (20-throttle)*0.1f);
		prop3.renderer.material.color = new Color(0,0,0, (20-throttle)*0.1f);
		prop4.renderer.material.color = new Color(0,0,0, (20-throttle)*0.1f);
		
		// Blur alpha rises with throttle and is capped at 0.35, reached at throttle 59.5.
		SetColorAlpha(prop1blur, throttle/170);
		SetColorAlpha(prop2blur, throttle/170);
		SetColorAlpha(prop3blur, throttle/170);
		SetColorAlpha(prop4blur, throttle/170);
		
		if(prop1blur.renderer.material.color.a > 0.35f){
			SetColorAlpha(prop1blur, 0.35f);
			SetColorAlpha(prop2blur, 0.35f);
			SetColorAlpha(prop3blur, 0.35f);
			SetColorAlpha(prop4blur, 0.35f);
		}
		
		// Only propeller 1's alpha is tested; past throttle 19.65 all four are held at 0.035.
		if(prop1.renderer.material.color.a < 0.035f){
			SetColorAlpha(prop1, 0.035f);
			SetColorAlpha(prop2, 0.035f);
			SetColorAlpha(prop3, 0.035f);
			SetColorAlpha(prop4, 0.035f);
		}

		if(flying == false){
			
			lefttyre.transform.Rotate(0,0,-velAir);
			righttyre.transform.Rotate(0,0,-velAir);
		}
		
			// Every 2.5 s the engine clips are restarted, playing the second clip of a pair when
			// the first is still going.
			audioTime += Time.deltaTime;
			
			if(audioTime >= 2.5f){
				if(audio1.isPlaying == true){
					audio2.Play();
				}
				else{
					audio1.Play();
				}
				
				if(audioIdle1.isPlaying == true){
					audioIdle2.Play();
				}
				else{
					audioIdle1.Play();
				}
				audioTime = 0;
			}
			
			
			
			
			// Sounds follow the target rather than the lagged throttle: at throttleLag 60 the
			// engine plays at pitch 1.1, volume 0.4 and the idle at pitch 1.75, volume 0.3.
			audio1.pitch = 0.6f+throttleLag/120;
			audio1.volume = 0.1f+throttleLag/200;
			
			audioIdle1.pitch = 1f+throttleLag/80;
			audioIdle1.volume = 0.8f-throttleLag/120;
			
			audio2.pitch = audio1.pitch;
			audio2.volume = audio1.volume;
			
			audioIdle2.pitch = audioIdle1.pitch;
			audioIdle2.volume = audioIdle1.volume;

		// Upright means roll z is within 90 degrees of level.
		if(transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270)
			{rightsideUp = true;}
		               else
			{rightsideUp = false;}
		
		// With a steep dive faster than 40 downward and low throttle, a 30000 torque about x is
		// applied, its sign set by whether the aircraft is upright; the angle test passes for x
		// above 160.
		if(rigidbody.velocity.y < -40 && throttle < 10 && Mathf.Abs(transform.eulerAngles.x - 270) < 110){
			if(rightsideUp){
				rigidbody.AddRelativeTorque(new Vector3(30000,0,0));
			}
			else{
				rigidbody.AddRelativeTorque(new Vector3(-30000,0,0));
			}
		}
		
		// During a fast, high-throttle ground roll, pulling back lifts the tail wheel 0.02 per
		// step up to -0.06; otherwise it moves by (y-1.5)*0.005, which is 0.0072 downward at
		// -0.06.
		if(flying == false && velAir > 20 && throttle > 50){
			if((modeNumber == 2 && controlRightY < -1) || (modeNumber == 1 && controlLeftY < -1)){
				if(tailwheel.transform.localPosition.y < -0.06f){
					SetLocalPositionY(tailwheel.transform, tailwheel.transform.localPosition.y + 0.02f);
				}
			}
			else{
				if(tailwheel.transform.localPosition.y > -1){
					SetLocalPositionY(tailwheel.transform, tailwheel.transform.localPosition.y + (tailwheel.transform.localPosition.y-1.5f)*0.005f);
				}
			}
		}
		else
		{
			// Airborne or slow, the tail wheel climbs 0.01 per step back to -0.06.
			if(tailwheel.transform.localPosition.y < -0.06f){
				SetLocalPositionY(tailwheel.transform, tailwheel.transform.localPosition.y + 0.01f);
			}
		}
		
		// Lowered flaps add 210 lift per unit of airspeed.
		if(flapDown == true){
			rigidbody.AddRelativeForce(new Vector3(0,velAir*210,0));
		}
		
		if(throttle < 10 && flying == true){
			
			// glideforce carries over between steps: nose 30 degrees down adds 15 minus 10 per
			// step, while level flight loses 10 and reaches the zero floor.
			glideforce += (0-pitch)*0.5f;
			
			glideforce += -10;
			if(glideforce < 0){
				glideforce = 0;
			}
			rigidbody.AddRelativeForce(Vector3.forward*Mathf.Abs(rigidbody.velocity.magnitude)*glideforce);
			
			
		}
		
		// At velAir 100 the drag is 1.41.
		rigidbody.drag = 0.01f+velAir*0.014f;
		
		// A constant downward world force of 200000 works against
		// the speed-scaled relative lift on the next line.
		rigidbody.AddForce(Vector3.down*200000);
		// When level without flaps this balances the downward force at velAir 1000; flaps lower
		// that to about 488.
		rigidbody.AddRelativeForce(new Vector3(0,velAir*200,0));
		
		// Thrust starts 2 s after Start and above throttle 2; it equals throttle times 4400.
		if(Time.time - startTime > 2 && throttle > 2)
		rigidbody.AddRelativeForce(Vector3.forward*power*20000);
	}
	
	/// <summary>
	/// Any contact clears the flying flag and each contact step keeps it cleared.
	/// </summary>
	public  void OnCollisionEnter(){ 
		flying = false;
	}
	
	
	public  void OnCollisionStay(){ 
		flying = false; 
	}
	
	/// <summary>
	/// Leaving a contact sets flying even if another contact remains.
	/// </summary>
	public  void OnCollisionExit(){ 
		flying = true; 
	}
	
	private static void SetLocalEulerX(Transform target, float x){
		Vector3 euler = target.localEulerAngles;
		euler.x = x;
		target.localEulerAngles = euler;
	}
	
	/// <summary>
	/// Writes one raw quaternion component without renormalising, so callers pass component values,
	/// not angles.
	/// </summary>
	private static void SetLocalRotationX(Transform target, float x){
		Quaternion rotation = target.localRotation;
		rotation.x = x;
		target.localRotation = rotation;
	}
	
	private static void SetLocalRotationY(Transform target, float y){
		Quaternion rotation = target.localRotation;
		rotation.y = y;
		target.localRotation = rotation;
	}
	
	private static void SetLocalPositionY(Transform target, float y){
		Vector3 position = target.localPosition;
		position.y = y;
		target.localPosition = position;
	}
	
	private static void SetColorAlpha(GameObject target, float a){
		Color color = target.renderer.material.color;
		color.a = a;
		target.renderer.material.color = color;
	}
}
