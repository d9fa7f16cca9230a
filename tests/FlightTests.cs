/*
 * Drives each aircraft scene through a Host by feeding it lines of touches, keys, clicks and frame
 * counts, then checks the aircraft script's fields and the transforms of its named parts. Each
 * test builds its scene with Scenes.Flight, which saves a mode and stick sensitivities first.
 * After each Line call, the test reads state back through Scenes.Aircraft and Scenes.Part. The
 * tests cover takeoff and exit, stick control in both modes, pause, the flap and gear switches,
 * and the keyboard-driven b52_corrupt scene.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
    /// <summary>
    /// Puts a finger on each stick at its rest point, the left at (500, 500) and the right at
    /// (1500, 500). Later lines give the same touches new coordinates, and the surfaces respond to
    /// the offset from these points.
    /// </summary>
    const string BothSticksDown = "touch DragControlLeft 500 500 touch DragControlRight 1500 500";

    [Theory]
    [InlineData("B17FlightController")]
    [InlineData("b52")]
    [InlineData("lancaster")]
    public void AircraftThrottlesUpTakesOffAndLeavesOnEscape(string name)
    {
        var host = Scenes.Flight(name);
        // One empty frame starts the scene, and with the sticks untouched the throttle then reads
        // 1.25.
        host.Line("");
        Assert.Equal(1.25f, (float)Scenes.Aircraft(name).throttle, 4);

        // Full throttle, flaps down and the stick pulled back.
        host.Line(BothSticksDown);
        // A leading count holds the line's input for that many frames, as the G comment further
        // down shows. A thousand frames give the aircraft time to leave the ground and travel more
        // than 100 along z.
        host.Line("1000 touch DragControlLeft 500 400 touch DragControlRight 1500 600");
        var plane = Scenes.Aircraft(name);
        Assert.True(plane.throttle > 190);
        // The expected engine pitch is 0.6 + 200 / 120, about 2.2667, checked to four places.
        Assert.Equal(0.6f + 200 / 120f, (float)plane.audio1.pitch, 4);
        Assert.True(plane.flying);
        Assert.True(Scenes.Part(name).position.y > 0);
        Assert.True(Scenes.Part(name).position.z > 100);

        host.Line("key Escape");
        // Escape asks for level 0.
        Assert.Equal(0, Application.levelAsked);
    }

    [Theory]
    [InlineData(1, "DragControlLeft", "DragControlRight")]
    [InlineData(2, "DragControlRight", "DragControlLeft")]
    public void SticksMoveTheSurfacesAndTurnTheAircraft(int mode, string flightStick, string otherStick)
    {
        // Modes 1 and 2 swap which drag control acts as the flight stick, so the same stick moves
        // must give the same surfaces in either mode.
        var host = Scenes.Flight("B17FlightController", "ModeNumber=" + mode);
        // Runs 250 frames before any touch begins.
        host.Line("250");
        host.Line($"touch {flightStick} 500 500 touch {otherStick} 500 500");
        // The flight stick 50 right and 50 down, the other 50 left and 50 up.
        host.Line($"touch {flightStick} 550 450 touch {otherStick} 450 550");

        // With Roll=50, a 50-pixel move tilts the right aileron to 10 degrees. The left reads 350,
        // which is -10 wrapped into the 0 to 360 range that Unity reports.
        Assert.Equal(10, Scenes.Part("aileronR").localEulerAngles.x, 3);
        Assert.Equal(350, Scenes.Part("aileronL").localEulerAngles.x, 3);
        Assert.Equal(10, Scenes.Part("elevators").localEulerAngles.x, 3);
        // The rudder's quaternion y is expected at 30 * 50 / 12000 = 0.125.
        Assert.Equal(30f * 50 / 12000, Scenes.Part("rudder").localRotation.y, 4);
        var plane = Scenes.Aircraft("B17FlightController");
        Assert.Equal(150f, (float)plane.throttleLag);
        var spin = GameObject.Find("B17FlightController").GetComponent<Rigidbody>().angularVelocity;
        // The torques are checked only by sign: negative z for the roll and negative x for the
        // nose rising.
        Assert.True(spin.z < 0, "rolls");
        Assert.True(spin.x < 0, "nose comes up");

        // An empty line lifts both touches, and the aileron is back at 0 on that frame.
        host.Line("");
        Assert.Equal(0, Scenes.Part("aileronR").localEulerAngles.x, 3);
    }

    [Fact]
    public void PauseStopsTimeAndForcesMutesAndHoldsSurfaces()
    {
        var host = Scenes.Flight("B17FlightController");
        host.Line("150");
        // Pause is clicked after 150 frames, and time and position are captured straight after so
        // the paused frames can be compared against them.
        host.Line("click ButtonPause");
        float time = Time.time;
        var position = Scenes.Part("B17FlightController").position;
        host.Line(BothSticksDown);
        // The sticks move over 20 paused frames, yet time, position and the aileron must stay put
        // while all four engine sources stay muted.
        host.Line("20 touch DragControlLeft 550 500 touch DragControlRight 1500 600");

        var plane = Scenes.Aircraft("B17FlightController");
        Assert.True(plane.paused);
        Assert.Equal(time, Time.time);
        Assert.Equal(position, Scenes.Part("B17FlightController").position);
        Assert.True(plane.audio1.mute && plane.audio2.mute && plane.audioIdle1.mute && plane.audioIdle2.mute);
        Assert.Equal(0, Scenes.Part("aileronR").localEulerAngles.x, 3);

        // Unpausing and touching in the same line shows the surfaces respond again at once, with
        // the 50-pixel left move giving a 10 degree aileron.
        host.Line("click ButtonPause touch DragControlLeft 550 500 touch DragControlRight 1500 600");
        Assert.False(plane.paused);
        Assert.True(Time.time > time);
        Assert.False(plane.audio1.mute);
        Assert.Equal(10, Scenes.Part("aileronR").localEulerAngles.x, 3);
    }

    [Fact]
    public void SwitchesMoveFlapsAndGear()
    {
        var host = Scenes.Flight("b52");
        host.Line("");
        // The b52 starts with its flaps at 340, that is -20 degrees, and one FlapSwitch click
        // brings both flaps to 0.
        Assert.Equal(340, Scenes.Part("flapL").localEulerAngles.x, 3);
        host.Line("click FlapSwitch");
        Assert.Equal(0, Scenes.Part("flapL").localEulerAngles.x, 3);
        Assert.Equal(0, Scenes.Part("flapR").localEulerAngles.x, 3);

        host.Line("click GearSwitch");
        // After 300 frames the wheels and doors have reached their other pose. Their quaternion
        // components are checked within narrow ranges rather than exactly.
        host.Line("300");
        Assert.InRange(Scenes.Part("frontwheelGroup1").localRotation.x, 0.55f, 0.565f);
        Assert.InRange(Scenes.Part("lwingwheelGroup").localRotation.z, -0.75f, -0.7f);
        Assert.InRange(Scenes.Part("frontLeftDoor").localRotation.x, 0.72f, 0.725f);
        Assert.InRange(Scenes.Part("frontRightDoor").localRotation.x, -0.725f, -0.72f);

        host.Line("click GearSwitch");
        // A second click reverses the motion, and 100 frames bring the front wheel and door back
        // to about zero.
        host.Line("100");
        Assert.InRange(Scenes.Part("frontwheelGroup1").localRotation.x, -0.01f, 0.001f);
        Assert.InRange(Scenes.Part("frontLeftDoor").localRotation.x, -0.1f, 0.001f);
    }

    [Fact]
    public void KeysDriveTheB52OnKeys()
    {
        var host = Scenes.Flight("b52_corrupt");
        // RightArrow, A and F together give a 20 degree aileron, a rudder and nose wheel
        // quaternion y of 0.25, and flaps at 0. The touch stick is hidden in this scene.
        host.Line("key RightArrow A F");
        Assert.Equal(20, Scenes.Part("aileronR").localEulerAngles.x, 3);
        Assert.Equal(340, Scenes.Part("aileronL").localEulerAngles.x, 3);
        Assert.Equal(0.25f, Scenes.Part("rudder").localRotation.y, 4);
        Assert.Equal(0.25f, Scenes.Part("frontwheelGroup").localRotation.y, 4);
        Assert.Equal(0, Scenes.Part("flapL").localEulerAngles.x, 3);
        Assert.False(GameObject.Find("DragControlLeft").active);

        // Held for ten frames, G toggles once and the gear steps on each frame.
        host.Line("10 key G");
        Assert.Equal(0.1f, Scenes.Part("frontwheelGroup").localRotation.x, 4);
        Assert.Equal(0.03f, Scenes.Part("frontLeftDoor").localRotation.x, 4);
        // The empty frame releases G so the next press is seen as new. On that press's frame the
        // front wheel still reads 0.1.
        host.Line("");
        host.Line("key G");
        Assert.Equal(0.1f, Scenes.Part("frontwheelGroup").localRotation.x, 4);
        // DownArrow and S set the elevator to 20 and centre the rudder, since the earlier keys are
        // no longer held.
        host.Line("key DownArrow S");
        Assert.Equal(20, Scenes.Part("elevatorL").localEulerAngles.x, 3);
        Assert.Equal(0, Scenes.Part("rudder").localRotation.y, 4);
    }

    [Fact]
    public void B52OnKeysDoorsStopWhenOpenAndClose()
    {
        var host = Scenes.Flight("b52_corrupt");
        // In this scene the doors stop between 0.67 and 0.675 when open, short of the 0.72 that
        // the switch-driven b52 reaches. They close within 20 frames of the second G.
        host.Line("key G");
        host.Line("300");
        Assert.InRange(Scenes.Part("frontLeftDoor").localRotation.x, 0.67f, 0.675f);
        Assert.InRange(Scenes.Part("frontRightDoor").localRotation.x, -0.675f, -0.67f);
        Assert.InRange(Scenes.Part("backLeftDoor").localRotation.x, 0.67f, 0.675f);

        host.Line("key G");
        host.Line("20");
        Assert.InRange(Scenes.Part("frontLeftDoor").localRotation.x, -0.1f, 0.001f);
        Assert.InRange(Scenes.Part("frontRightDoor").localRotation.x, -0.001f, 0.1f);
    }
}
