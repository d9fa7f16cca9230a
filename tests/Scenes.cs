using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep their state in statics, as Unity does, so the tests
// build and run their scenes one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scenes
{
    public static Host Flight(string aircraft, params string[] more)
    {
        return new Host(aircraft, new[] { "ModeNumber=1", "PhysicsSpeed=80", "Roll=50", "Pitch=50", "Yaw=50" }.Concat(more).ToArray());
    }

    /// <summary>The aircraft's script, whichever its class.</summary>
    public static dynamic Aircraft(string name)
    {
        return GameObject.Find(name).GetComponent<MonoBehaviour>();
    }

    public static Transform Part(string name)
    {
        return GameObject.Find(name).transform;
    }
}
