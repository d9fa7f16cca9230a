/*
 * Flies a four-propeller plane in Unity. Start reads sensitivities, physics speed and control mode
 * from PlayerPrefs and tilts the body nose up. Update runs once per rendered frame: it handles
 * pause, copies stick, flap and gear inputs into shared fields from either the on-screen drag
 * controls or the key input class, and animates control surfaces, flaps, gear legs and doors.
 * FixedUpdate turns those same fields into torques, lift, drag, gravity and smoothed thrust, spins
 * and fades the propellers, and loops engine audio. Collision callbacks set the flying flag that
 * the glide and tailwheel steps read, and modeNumber 1 or 2 decides which stick axis drives which
 * control in both update methods.
 */
using System;
using UnityEngine;

[Serializable]
public class lancaster : MonoBehaviour
{
    /// <summary>
    /// Field defaults set before Start; Start then overrides gearDown to false and re-sets flapDown
    /// to true.
    /// </summary>
    public lancaster()
    {
        this.gearDown = true;
        this.flapDown = true;
        // Starting at 1 rather than 0 means the first audio restart in FixedUpdate fires after 1.5
        // seconds of fixed time instead of 2.5.
        this.audioTime = 1f;
    }

    public virtual void Start()
    {
        this.keyControl = false;
        this.audio1.volume = 0f;
        this.audioIdle1.volume = 0f;

        // Sensitivity variables set to slider at mainmenu
        this.rollSens = PlayerPrefs.GetInt("Roll") / 50f;
        // PlayerPrefs.GetInt returns 0 for a missing key, which makes that axis's sensitivity 0
        // and removes its steering torque; a stored 50 gives 1.0 and 100 gives 2.0.
        this.pitchSens = PlayerPrefs.GetInt("Pitch") / 50f;
        this.yawSens = PlayerPrefs.GetInt("Yaw") / 50f;

        // Fix nose up by rotate whole object
        Vector3 startAngles = base.transform.eulerAngles;
        // Euler x of 351 is 9 degrees nose up; FixedUpdate converts it to a pitch of +9.
        startAngles.x = 351f;
        base.transform.eulerAngles = startAngles;

        this.throttle = 0f;
        this.throttleLag = 0f;
        // The gear always starts retracted here, whatever the constructor set, and the first
        // Update frames fold the gear and doors toward zero if the model starts them open.
        this.gearDown = false;
        this.flapDown = true;
        // Thrust in FixedUpdate stays off until two seconds after this moment.
        this.startTime = Time.time;
        // A stored 80 gives normal speed (1.0), 40 gives half speed; a missing key gives 0, which
        // freezes physics.
        Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80f;

        // Activate mode -1- or -2-
        this.modeNumber = PlayerPrefs.GetInt("ModeNumber");
    }

    /// <summary>
    /// Per-frame input gathering and visual animation; forces are applied only in FixedUpdate,
    /// which reads the control fields set here.
    /// </summary>
    public virtual void Update()
    {
        // Button Pause
        this.paused = ButtonPause.paused;

        if (!this.paused)
        {
            // Re-applied on every unpaused frame, so this also undoes the time scale of 0 set
            // while paused.
            Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80f;
            this.audio1.mute = false;
            this.audio2.mute = false;
            this.audioIdle1.mute = false;
            this.audioIdle2.mute = false;
        }
        if (this.paused)
        {
            // Zero time scale stops FixedUpdate, so forces, propeller spin and audio restarts all
            // halt while paused.
            Time.timeScale = 0;
            this.audio1.mute = true;
            this.audio2.mute = true;
            this.audioIdle1.mute = true;
            this.audioIdle2.mute = true;
        }

        // Key Control mode variables set with key
        if (!this.paused)
        {
            // On-screen controls are the default path because Start sets keyControl to false; the
            // key path runs only once keyControl becomes true.
            if (!this.keyControl)
            {
                this.controlRightX = DragControlRight.controlRightX;
                this.controlRightY = DragControlRight.controlRightY;
                this.controlLeftX = DragControlLeft.controlLeftX;
                this.controlLeftY = DragControlLeft.controlLeftY;
                this.flapDown = FlapSwitch.flapDown;
                this.gearDown = GearSwitch.gearDown;
            }
            else
            {
                // In key mode the on-screen control textures are switched off every frame so only
                // the keys steer.
                this.leftControl.active = false;
                this.rightControl.active = false;
                this.controlRightX = input_keys.keyRightX;
                this.controlRightY = input_keys.keyRightY;
                this.controlLeftX = input_keys.keyLeftX;
                this.controlLeftY = input_keys.keyLeftY;
                this.flapDown = input_keys.flapDown;
                this.gearDown = input_keys.gearDown;
                this.leftControl.guiTexture.active = false;
                this.rightControl.guiTexture.active = false;
            }
        }

        // Leave with Escape
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Loads scene index 0; this check runs whether or not the game is paused.
            Application.LoadLevel(0);
        }

        // Animate control surfaces
        if (this.modeNumber == 1)
        {
            // Mode 1 maps the left stick to ailerons and elevators and the right stick's X to
            // rudders and tailwheel; mode 2 swaps sticks. Any other modeNumber leaves every
            // surface unmoved. These blocks do not check paused, but the inputs stop updating
            // while paused, so the surfaces hold still.
            Vector3 aileronRAngles = this.aileronR.transform.localEulerAngles;
            // Deflection is 0.2 degrees per input unit, e.g. an input of 50 gives 10 degrees,
            // opposite on the two ailerons.
            aileronRAngles.x = 0.2f * this.controlLeftX;
            this.aileronR.transform.localEulerAngles = aileronRAngles;

            Vector3 aileronLAngles = this.aileronL.transform.localEulerAngles;
            aileronLAngles.x = 0.2f * -this.controlLeftX;
            this.aileronL.transform.localEulerAngles = aileronLAngles;

            Vector3 elevatorAngles = this.elevators.transform.localEulerAngles;
            elevatorAngles.x = 0.2f * -this.controlLeftY;
            this.elevators.transform.localEulerAngles = elevatorAngles;

            Quaternion rudderLRotation = this.rudderL.transform.localRotation;
            // Writes the raw y component of the local quaternion rather than an angle; an input of
            // 100 gives -0.25.
            rudderLRotation.y = 0.0025f * -this.controlRightX;
            this.rudderL.transform.localRotation = rudderLRotation;

            Quaternion rudderRRotation = this.rudderR.transform.localRotation;
            rudderRRotation.y = 0.0025f * -this.controlRightX;
            this.rudderR.transform.localRotation = rudderRRotation;

            Quaternion tailwheelRotation = this.tailwheelGroup.transform.localRotation;
            tailwheelRotation.y = 0.0025f * -this.controlRightX;
            this.tailwheelGroup.transform.localRotation = tailwheelRotation;
        }
        if (this.modeNumber == 2)
        {
            Vector3 aileronRAngles = this.aileronR.transform.localEulerAngles;
            aileronRAngles.x = 0.2f * this.controlRightX;
            this.aileronR.transform.localEulerAngles = aileronRAngles;

            Vector3 aileronLAngles = this.aileronL.transform.localEulerAngles;
            aileronLAngles.x = 0.2f * -this.controlRightX;
            this.aileronL.transform.localEulerAngles = aileronLAngles;

            Vector3 elevatorAngles = this.elevators.transform.localEulerAngles;
            elevatorAngles.x = 0.2f * -this.controlRightY;
            this.elevators.transform.localEulerAngles = elevatorAngles;

            Quaternion rudderLRotation = this.rudderL.transform.localRotation;
            rudderLRotation.y = 0.0025f * -this.controlLeftX;
            this.rudderL.transform.localRotation = rudderLRotation;

            Quaternion rudderRRotation = this.rudderR.transform.localRotation;
            rudderRRotation.y = 0.0025f * -this.controlLeftX;
            this.rudderR.transform.localRotation = rudderRRotation;

            Quaternion tailwheelRotation = this.tailwheelGroup.transform.localRotation;
            tailwheelRotation.y = 0.0025f * -this.controlLeftX;
            this.tailwheelGroup.transform.localRotation = tailwheelRotation;
        }
        // Flaps snap straight to -20 degrees or 0 with no gradual motion.
        if (this.flapDown && !this.paused)
        {
            Vector3 flapLAngles = this.flapL.transform.localEulerAngles;
            flapLAngles.x = -20f;
            this.flapL.transform.localEulerAngles = flapLAngles;

            Vector3 flapRAngles = this.flapR.transform.localEulerAngles;
            flapRAngles.x = -20f;
            this.flapR.transform.localEulerAngles = flapRAngles;
        }
        if (this.flapDown == false && !this.paused)
        {
            Vector3 flapLAngles = this.flapL.transform.localEulerAngles;
            flapLAngles.x = 0f;
            this.flapL.transform.localEulerAngles = flapLAngles;

            Vector3 flapRAngles = this.flapR.transform.localEulerAngles;
            flapRAngles.x = 0f;
            this.flapR.transform.localEulerAngles = flapRAngles;
        }
        if (this.gearDown && !this.paused)
        {
            // Only the left wheel group's quaternion x is tested, and the right group, wheel
            // colliders and hydraulics are stepped alongside it so each pair stays in step. At
            // 0.01 per frame, lowering from 0 takes about 69 frames, so its speed depends on frame
            // rate.
            if (this.leftwheelGroup.transform.localRotation.x < 0.69f)
            {
                Quaternion leftGroupRotation = this.leftwheelGroup.transform.localRotation;
                leftGroupRotation.x += 0.01f;
                this.leftwheelGroup.transform.localRotation = leftGroupRotation;

                Quaternion rightGroupRotation = this.rightwheelGroup.transform.localRotation;
                rightGroupRotation.x += 0.01f;
                this.rightwheelGroup.transform.localRotation = rightGroupRotation;

                // Each step shifts the wheel colliders 0.024 along their local up; the retraction
                // branch shifts them back by the same amount per step.
                this.leftwheel.transform.Translate(Vector3.up * 0.024f);
                this.rightwheel.transform.Translate(Vector3.up * 0.024f);

                Vector3 leftHydraulicsPosition = this.leftHydraulics.transform.localPosition;
                leftHydraulicsPosition.y += 0.0001f;
                this.leftHydraulics.transform.localPosition = leftHydraulicsPosition;

                leftHydraulicsPosition = this.leftHydraulics.transform.localPosition;
                leftHydraulicsPosition.x -= 0.0002f;
                this.leftHydraulics.transform.localPosition = leftHydraulicsPosition;

                Vector3 rightHydraulicsPosition = this.rightHydraulics.transform.localPosition;
                rightHydraulicsPosition.y += 0.0001f;
                this.rightHydraulics.transform.localPosition = rightHydraulicsPosition;

                rightHydraulicsPosition = this.rightHydraulics.transform.localPosition;
                rightHydraulicsPosition.x -= 0.0002f;
                this.rightHydraulics.transform.localPosition = rightHydraulicsPosition;
            }

            // Doors open by 0.003 per frame until the right inner door's x reaches 0.67, about 224
            // frames from 0, so they lag well behind the gear.
            if (this.rightInnerDoor.transform.localRotation.x < 0.67f)
            {
                Quaternion rightOuterRotation = this.rightOuterDoor.transform.localRotation;
                rightOuterRotation.x -= 0.003f;
                this.rightOuterDoor.transform.localRotation = rightOuterRotation;

                Quaternion rightInnerRotation = this.rightInnerDoor.transform.localRotation;
                rightInnerRotation.x += 0.003f;
                this.rightInnerDoor.transform.localRotation = rightInnerRotation;

                Quaternion leftOuterRotation = this.leftOuterDoor.transform.localRotation;
                leftOuterRotation.x += 0.003f;
                this.leftOuterDoor.transform.localRotation = leftOuterRotation;

                Quaternion leftInnerRotation = this.leftInnerDoor.transform.localRotation;
                leftInnerRotation.x -= 0.003f;
                this.leftInnerDoor.transform.localRotation = leftInnerRotation;
            }
        }
        if (this.gearDown == false && !this.paused)
        {
            // Retraction reverses every gear step until the left group's x drops to 0 or below;
            // starting at 0.69 that is 69 frames.
            if (this.leftwheelGroup.transform.localRotation.x > 0f)
            {
                Quaternion leftGroupRotation = this.leftwheelGroup.transform.localRotation;
                leftGroupRotation.x -= 0.01f;
                this.leftwheelGroup.transform.localRotation = leftGroupRotation;

                Quaternion rightGroupRotation = this.rightwheelGroup.transform.localRotation;
                rightGroupRotation.x -= 0.01f;
                this.rightwheelGroup.transform.localRotation = rightGroupRotation;

                this.leftwheel.transform.Translate(Vector3.up * -0.024f);
                this.rightwheel.transform.Translate(Vector3.up * -0.024f);

                Vector3 leftHydraulicsPosition = this.leftHydraulics.transform.localPosition;
                leftHydraulicsPosition.y -= 0.0001f;
                this.leftHydraulics.transform.localPosition = leftHydraulicsPosition;

                leftHydraulicsPosition = this.leftHydraulics.transform.localPosition;
                leftHydraulicsPosition.x += 0.0002f;
                this.leftHydraulics.transform.localPosition = leftHydraulicsPosition;

                Vector3 rightHydraulicsPosition = this.rightHydraulics.transform.localPosition;
                rightHydraulicsPosition.y -= 0.0001f;
                this.rightHydraulics.transform.localPosition = rightHydraulicsPosition;

                rightHydraulicsPosition = this.rightHydraulics.transform.localPosition;
                rightHydraulicsPosition.x += 0.0002f;
                this.rightHydraulics.transform.localPosition = rightHydraulicsPosition;
            }

            // Doors close at 0.1 per frame, far faster than they open: from 0.67 they shut in
            // about 7 frames, and the last step may overshoot below 0.
            if (this.rightInnerDoor.transform.localRotation.x > 0f)
            {
                Quaternion rightOuterRotation = this.rightOuterDoor.transform.localRotation;
                rightOuterRotation.x += 0.1f;
                this.rightOuterDoor.transform.localRotation = rightOuterRotation;

                Quaternion rightInnerRotation = this.rightInnerDoor.transform.localRotation;
                rightInnerRotation.x -= 0.1f;
                this.rightInnerDoor.transform.localRotation = rightInnerRotation;

                Quaternion leftOuterRotation = this.leftOuterDoor.transform.localRotation;
                leftOuterRotation.x -= 0.1f;
                this.leftOuterDoor.transform.localRotation = leftOuterRotation;

                Quaternion leftInnerRotation = this.leftInnerDoor.transform.localRotation;
                leftInnerRotation.x += 0.1f;
                this.leftInnerDoor.transform.localRotation = leftInnerRotation;
            }
        }
    }

    /// <summary>
    /// Physics step: steering, smoothed throttle, propeller visuals, audio, crash torque,
    /// tailwheel, lift, glide, drag, gravity and thrust, in that order.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // Plane Physics
        this.velAir = base.rigidbody.velocity.magnitude;
        // Unity returns euler x in [0, 360); this folds it so that, e.g., 351 becomes +9 and 10
        // becomes -10, making positive values nose up, matching the start tilt.
        this.pitch = base.transform.eulerAngles.x;
        if (this.pitch <= 180f)
        {
            this.pitch = 0f - this.pitch;
        }
        else
        {
            this.pitch = 360f - this.pitch;
        }

        // Steering moments and forces
        if (this.modeNumber == 1)
        {
            // Every steering torque and the pitch force scale with airspeed, so at rest the
            // controls do nothing; e.g. at velAir 50 and rollSens 1, a roll input of 20 gives a
            // torque of 4000.
            base.rigidbody.AddRelativeTorque(Vector3.forward * this.velAir * 4f * this.rollSens * -this.controlLeftX);
            base.rigidbody.AddRelativeTorque(Vector3.left * this.velAir * 1.3f * this.pitchSens * -this.controlLeftY);
            base.rigidbody.AddRelativeForce(Vector3.up * this.velAir * 1.3f * this.pitchSens * -this.controlLeftY);
            base.rigidbody.AddRelativeTorque(Vector3.up * this.velAir * 2.8f * this.yawSens * this.controlRightX);
            // Tailwheel steering weakens as speed rises: at velAir 10 and input 20 the angle is
            // -3; at zero speed the check avoids dividing by zero and sets 0.
            this.tailwheel.steerAngle = this.velAir > 0 ? 1.5f / this.velAir * -this.controlRightX : 0f;
            // Target throttle is 100 plus the stick's Y, so a centred stick asks for 100. With any
            // modeNumber other than 1 or 2 this target is never set and stays at its last value.
            this.throttleLag = 100f + this.controlRightY;
        }
        if (this.modeNumber == 2)
        {
            base.rigidbody.AddRelativeTorque(Vector3.forward * this.velAir * 4f * this.rollSens * -this.controlRightX);
            base.rigidbody.AddRelativeTorque(Vector3.left * this.velAir * 1.3f * this.pitchSens * -this.controlRightY);
            base.rigidbody.AddRelativeForce(Vector3.up * this.velAir * 1.3f * this.pitchSens * -this.controlRightY);
            base.rigidbody.AddRelativeTorque(Vector3.up * this.velAir * 2.8f * this.yawSens * this.controlLeftX);
            this.tailwheel.steerAngle = this.velAir > 0 ? 1.5f / this.velAir * -this.controlLeftX : 0f;
            this.throttleLag = 100f + this.controlLeftY;
        }
        this.throttleDiff = this.throttleLag - this.throttle;
        // Throttle moves 1/80 of the remaining gap each step: from 0 toward 100 the first step
        // adds 1.25, and the gap shrinks geometrically.
        this.throttle += this.throttleDiff / 80f;
        this.power = this.throttle * 0.22f;

        // Rotate Propeller1
        Vector3 prop1Angles = this.prop1.transform.localEulerAngles;
        // Spin per step grows with throttle (3333 degrees per throttle unit); the differing 1, 2,
        // 3 and 2 offsets keep the four blades from spinning in exact step.
        prop1Angles.x -= 1f + this.throttle * 3333f;
        this.prop1.transform.localEulerAngles = prop1Angles;

        // Rotate Propeller2
        Vector3 prop2Angles = this.prop2.transform.localEulerAngles;
        prop2Angles.x -= 2f + this.throttle * 3333f;
        this.prop2.transform.localEulerAngles = prop2Angles;

        // Rotate Propeller3
        Vector3 prop3Angles = this.prop3.transform.localEulerAngles;
        prop3Angles.x -= 3f + this.throttle * 3333f;
        this.prop3.transform.localEulerAngles = prop3Angles;

        // Rotate Propeller4
        Vector3 prop4Angles = this.prop4.transform.localEulerAngles;
        prop4Angles.x -= 2f + this.throttle * 3333f;
        this.prop4.transform.localEulerAngles = prop4Angles;

        // Change Materials on Propellers
        this.prop1.renderer.material.color = new Color(0f, 0f, 0f, (20f - this.throttle) * 0.1f);
        this.prop2.renderer.material.color = new Color(0f, 0f, 0f, (20f - this.throttle) * 0.1f);
        this.prop3.renderer.material.color = new Color(0f, 0f, 0f, (20f - this.throttle) * 0.1f);
        this.prop4.renderer.material.color = new Color(0f, 0f, 0f, (20f - this.throttle) * 0.1f);

        Color prop1BlurColor = this.prop1blur.renderer.material.color;
        // Blur alpha is throttle / 170, capped below at 0.35, which is reached at throttle 59.5.
        prop1BlurColor.a = this.throttle / 170f;
        this.prop1blur.renderer.material.color = prop1BlurColor;

        Color prop2BlurColor = this.prop2blur.renderer.material.color;
        prop2BlurColor.a = this.throttle / 170f;
        this.prop2blur.renderer.material.color = prop2BlurColor;

        Color prop3BlurColor = this.prop3blur.renderer.material.color;
        prop3BlurColor.a = this.throttle / 170f;
        this.prop3blur.renderer.material.color = prop3BlurColor;

        Color prop4BlurColor = this.prop4blur.renderer.material.color;
        prop4BlurColor.a = this.throttle / 170f;
        this.prop4blur.renderer.material.color = prop4BlurColor;

        // Only prop1's alpha is tested, but all four were just given the same value, so the cap
        // applies to all of them together.
        if (this.prop1blur.renderer.material.color.a > 0.35f)
        {
            prop1BlurColor = this.prop1blur.renderer.material.color;
            prop1BlurColor.a = 0.35f;
            this.prop1blur.renderer.material.color = prop1BlurColor;

            prop2BlurColor = this.prop2blur.renderer.material.color;
            prop2BlurColor.a = 0.35f;
            this.prop2blur.renderer.material.color = prop2BlurColor;

            prop3BlurColor = this.prop3blur.renderer.material.color;
            prop3BlurColor.a = 0.35f;
            this.prop3blur.renderer.material.color = prop3BlurColor;

            prop4BlurColor = this.prop4blur.renderer.material.color;
            prop4BlurColor.a = 0.35f;
            this.prop4blur.renderer.material.color = prop4BlurColor;
        }
        // As with the blur cap, prop1 stands in for all four because they share the same alpha.
        if (this.prop1.renderer.material.color.a < 0.035f)
        {
            Color prop1Color = this.prop1.renderer.material.color;
            prop1Color.a = 0.035f;
            this.prop1.renderer.material.color = prop1Color;

            Color prop2Color = this.prop2.renderer.material.color;
            prop2Color.a = 0.035f;
            this.prop2.renderer.material.color = prop2Color;

            Color prop3Color = this.prop3.renderer.material.color;
            prop3Color.a = 0.035f;
            this.prop3.renderer.material.color = prop3Color;

            Color prop4Color = this.prop4.renderer.material.color;
            prop4Color.a = 0.035f;
            this.prop4.renderer.material.color = prop4Color;
        }

        // Play airplane audio
        this.audioTime += Time.deltaTime;
        // Every 2.5 seconds a clip is restarted, using the second source when the first is still
        // playing, so the engine and idle sounds overlap instead of cutting off.
        if (this.audioTime >= 2.5f)
        {
            if (this.audio1.isPlaying)
            {
                this.audio2.Play();
            }
            else
            {
                this.audio1.Play();
            }
            if (this.audioIdle1.isPlaying)
            {
                this.audioIdle2.Play();
            }
            else
            {
                this.audioIdle1.Play();
            }
            this.audioTime = 0f;
        }
        // Both sounds follow the throttle target, not the smoothed throttle. At throttleLag 100
        // the engine gets pitch about 1.43 and volume 0.6, while idle gets pitch 2.25 and a volume
        // formula of about -0.03.
        this.audio1.pitch = 0.6f + this.throttleLag / 120;
        this.audio1.volume = 0.1f + this.throttleLag / 200;
        this.audioIdle1.pitch = 1 + this.throttleLag / 80;
        this.audioIdle1.volume = 0.8f - this.throttleLag / 120;
        // The second source of each pair copies the first so a restarted clip matches the one
        // still playing.
        this.audio2.pitch = this.audio1.pitch;
        this.audio2.volume = this.audio1.volume;
        this.audioIdle2.pitch = this.audioIdle1.pitch;
        this.audioIdle2.volume = this.audioIdle1.volume;

        // Check for crash
        if (base.transform.eulerAngles.z > 90f && base.transform.eulerAngles.z < 270f)
        {
            this.rightsideUp = false;
        }
        else
        {
            this.rightsideUp = true;
        }

        // Add Torque on crash
        if (base.rigidbody.velocity.y < -40f && this.throttle < 10f && Mathf.Abs(base.transform.eulerAngles.x - 270f) < 110f)
        {
            if (this.rightsideUp)
            {
                base.rigidbody.AddRelativeTorque(new Vector3(30000f, 0f, 0f));
            }
            else
            {
                base.rigidbody.AddRelativeTorque(new Vector3(-30000f, 0f, 0f));
            }
        }

        // Animate tailwheel
        if (!this.flying && this.velAir > 20f && this.throttle > 50f)
        {
            // The pitch stick pulled below -1 raises the tailwheel by 0.02 per step until it
            // reaches -0.06.
            if ((this.modeNumber == 2 && this.controlRightY < -1f) || (this.modeNumber == 1 && this.controlLeftY < -1f))
            {
                if (this.tailwheel.transform.localPosition.y < -0.06f)
                {
                    Vector3 tailwheelPosition = this.tailwheel.transform.localPosition;
                    tailwheelPosition.y += 0.02f;
                    this.tailwheel.transform.localPosition = tailwheelPosition;
                }
            }
            else
            {
                if (this.tailwheel.transform.localPosition.y > -1f)
                {
                    Vector3 tailwheelPosition = this.tailwheel.transform.localPosition;
                    // Otherwise y moves down by a step that grows as y falls: from -0.06 the step
                    // is -0.0078, continuing while y stays above -1.
                    tailwheelPosition.y += (tailwheelPosition.y - 1.5f) * 0.005f;
                    this.tailwheel.transform.localPosition = tailwheelPosition;
                }
            }
        }
        else
        {
            if (this.tailwheel.transform.localPosition.y < -0.06f)
            {
                Vector3 tailwheelPosition = this.tailwheel.transform.localPosition;
                tailwheelPosition.y += 0.01f;
                this.tailwheel.transform.localPosition = tailwheelPosition;
            }
        }

        // Add lift from flaps
        if (this.flapDown)
        {
            // Flap lift adds 210 per unit of airspeed on top of the base lift below, more than
            // doubling it: at velAir 100 the total is 41000 instead of 20000.
            base.rigidbody.AddRelativeForce(new Vector3(0f, this.velAir * 210f, 0f));
        }

        // Add GlideForce
        if (this.throttle < 10f && this.flying)
        {
            // Only while airborne with throttle under 10, glideforce keeps accumulating across
            // steps by -0.5 times pitch minus 10. At pitch -30 (nose down) it grows by 5 per step;
            // at pitch 0 or higher it falls and is floored at 0.
            this.glideforce += (0f - this.pitch) * 0.5f;
            this.glideforce += -10f;
            if (this.glideforce < 0f)
            {
                this.glideforce = 0f;
            }
            // The forward push is speed times the accumulated glideforce, so a long dive builds it
            // up; it is not reset when throttle returns, only paused.
            base.rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(base.rigidbody.velocity.magnitude) * this.glideforce);
        }

        // Set airplane physics
        base.rigidbody.drag = 0.01f + this.velAir * 0.014f;
        // Gravity here is a fixed world-space force of 200000, applied every step whatever the
        // body's mass; it is balanced only by speed-based lift, 200 per unit of airspeed in the
        // body's local up.
        base.rigidbody.AddForce(Vector3.down * 200000f);
        base.rigidbody.AddRelativeForce(new Vector3(0f, this.velAir * 200f, 0f));

        // Add thrust
        if (Time.time - this.startTime > 2f && this.throttle > 2f)
        {
            base.rigidbody.AddRelativeForce(Vector3.forward * this.power * 20000f);
        }
    }

    /// <summary>
    /// Any contact, entering or ongoing, marks the plane as not flying; leaving a contact marks it
    /// flying again.
    /// </summary>
    public virtual void OnCollisionEnter()
    {
        this.flying = false;
    }

    public virtual void OnCollisionStay()
    {
        this.flying = false;
    }

    public virtual void OnCollisionExit()
    {
        this.flying = true;
    }

    public bool rollLeft;
    public bool rollRight;
    public bool pitchUp;
    public bool pitchDown;
    public bool yawLeft;
    public bool yawRight;
    public bool throttleUp;
    public bool throttleDown;
    /// <summary>
    /// Smoothed throttle that chases throttleLag in FixedUpdate; drives power, propeller visuals,
    /// crash and glide checks.
    /// </summary>
    public float throttle;
    public float power;
    public float velAir;
    public GameObject mainCamera;
    public WheelCollider tailwheel;
    public WheelCollider leftwheel;
    public WheelCollider rightwheel;
    public GameObject tailwheelGroup;
    public GameObject leftwheelGroup;
    public GameObject rightwheelGroup;
    public GameObject leftOuterDoor;
    public GameObject leftInnerDoor;
    public GameObject rightOuterDoor;
    public GameObject rightInnerDoor;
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
    public GameObject rudderL;
    public GameObject rudderR;
    public GameObject flapL;
    public GameObject flapR;
    public bool paused;
    public bool rightsideUp;
    /// <summary>
    /// Accumulates across physics steps while gliding and is never negative.
    /// </summary>
    public float glideforce;
    /// <summary>
    /// Set only by the collision callbacks; false until the first contact ends.
    /// </summary>
    public bool flying;
    /// <summary>
    /// Folded euler x from FixedUpdate, positive when the nose is up.
    /// </summary>
    public float pitch;
    public float pitchUpStick;
    public float pitchDownStick;
    public float rollRightStick;
    public float rollLeftStick;
    public float yawRightStick;
    public float yawLeftStick;
    public bool gearDown;
    public bool flapDown;
    public float wheelRot;
    public AudioSource audioIdle1;
    public AudioSource audioIdle2;
    public AudioSource audio1;
    public AudioSource audio2;
    /// <summary>
    /// Seconds of physics time since the last audio restart.
    /// </summary>
    public float audioTime;
    /// <summary>
    /// Stick axes copied in Update from the drag controls or keys and read by both update methods;
    /// which ones steer what depends on modeNumber.
    /// </summary>
    public float controlRightX;
    public float controlRightY;
    public float controlLeftX;
    public float controlLeftY;
    public float rollSens;
    public float pitchSens;
    public float yawSens;
    public float startTime;
    public GUIText guiLeft;
    /// <summary>
    /// Throttle target, 100 plus a stick Y; also sets audio pitch and volume directly.
    /// </summary>
    public float throttleLag;
    public float throttleDiff;
    /// <summary>
    /// 1 or 2 from PlayerPrefs; selects the stick mapping, and any other value disables steering
    /// and surface animation.
    /// </summary>
    public int modeNumber;
    public bool keyControl;
    public GUITexture leftControl;
    public GUITexture rightControl;
}
