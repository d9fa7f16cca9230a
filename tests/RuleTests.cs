/*
 * Checks flight rules against all three aircraft: dive recovery upright and inverted, wheel
 * steering at rest, glide force against nose angle, and the loss of any torque whose sensitivity
 * is not saved. Each test places or turns the aircraft directly between frames and reads the
 * result from its Rigidbody or script fields.
 */
using UnityEngine;
using Xunit;

// The flight rules that the aircraft jobs rest on. Without a saved ModeNumber the sticks add no
// forces and the throttle stays at 0.
public class RuleTests
{
    [Theory]
    [InlineData("B17FlightController")]
    [InlineData("b52")]
    [InlineData("lancaster")]
    public void DiveRecoveryTurnsTheSameWayInWorldWhenInverted(string name)
    {
        // The same nose-up attitude is tried upright and rolled 180. rightsideUp must follow the
        // roll, and the pitch rate must be positive both times, so the recovery does not flip with
        // the aircraft.
        foreach (var roll in new[] { 0f, 180f })
        {
            var host = new Host(name, "PhysicsSpeed=80");
            host.Line("");
            var body = GameObject.Find(name).GetComponent<Rigidbody>();
            // Placing the aircraft at height 1000 and falling at 50 ensures it is airborne when
            // the next frame runs.
            body.transform.position = new Vector3(0, 1000, 0);
            body.transform.eulerAngles = new Vector3(300, 0, roll);
            body.velocity = new Vector3(0, -50, 0);
            host.Line("");
            Assert.Equal(roll == 0, (bool)Scenes.Aircraft(name).rightsideUp);
            Assert.True(body.angularVelocity.x > 0.0005f, "roll " + roll);
        }
    }

    [Theory]
    [InlineData("B17FlightController", 1, "tailwheel")]
    [InlineData("B17FlightController", 2, "tailwheel")]
    [InlineData("b52", 1, "frontleftwheel", "frontrightwheel")]
    [InlineData("b52", 2, "frontleftwheel", "frontrightwheel")]
    [InlineData("lancaster", 1, "tailwheel")]
    [InlineData("lancaster", 2, "tailwheel")]
    public void WheelsStandStraightAtRest(string name, int mode, params string[] wheels)
    {
        Scenes.Flight(name, "ModeNumber=" + mode).Line("");
        // At rest the airspeed is exactly 0, and every listed wheel must steer 0 in either mode.
        Assert.Equal(0f, (float)Scenes.Aircraft(name).velAir);
        foreach (var wheel in wheels)
            Assert.Equal(0f, GameObject.Find(wheel).GetComponent<WheelCollider>().steerAngle);
    }

    [Theory]
    [InlineData("B17FlightController")]
    [InlineData("b52")]
    [InlineData("lancaster")]
    public void GlideForceGrowsNoseDownAndFloorsAtZero(string name)
    {
        var host = new Host(name, "PhysicsSpeed=80");
        host.Line("");
        var aircraft = Scenes.Part(name);
        aircraft.position = new Vector3(0, 1000, 0);
        host.Line("");
        // Pitched 60 nose down, the glide force is 20. Pitched to 300, that is 60 nose up, it
        // reads 0 rather than going negative.
        aircraft.eulerAngles = new Vector3(60, 0, 0);
        host.Line("");
        Assert.True(Scenes.Aircraft(name).flying);
        Assert.Equal(20f, (float)Scenes.Aircraft(name).glideforce, 3);
        aircraft.eulerAngles = new Vector3(300, 0, 0);
        host.Line("");
        Assert.Equal(0f, (float)Scenes.Aircraft(name).glideforce);
    }

    [Theory]
    [InlineData("B17FlightController")]
    [InlineData("b52")]
    [InlineData("lancaster")]
    public void MissingSensitivityRemovesThatTorque(string name)
    {
        // Roll has no saved sensitivity here. A 100-pixel drag still sets the aileron to 20
        // degrees, twice the 10 that a 50-pixel move gives elsewhere, but it adds no roll rate at
        // all.
        var host = new Host(name, "ModeNumber=1", "PhysicsSpeed=80", "Pitch=50", "Yaw=50");
        host.Line("touch DragControlLeft 500 500");
        var body = GameObject.Find(name).GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 100);
        host.Line("touch DragControlLeft 600 500");
        Assert.Equal(0f, body.angularVelocity.z);
        Assert.Equal(20f, Scenes.Part("aileronR").localEulerAngles.x, 3);
    }
}
