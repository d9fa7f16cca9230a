// A plain stand-in for the Unity engine's built-in components, with only the members that the
// game's scripts, example/ and tests/ call. Nothing is drawn or heard here: renderers, lights,
// sounds and GUI elements only hold the values that the scripts set.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass;
        public Vector3 inertiaTensor;
        public float drag;
        internal Vector3 force;
        internal Vector3 angularAcceleration;
        internal bool touching;

        public void AddForce(Vector3 force)
        {
            this.force += force;
        }

        public void AddRelativeForce(Vector3 force)
        {
            this.force += transform.rotation * force;
        }

        public void AddRelativeTorque(Vector3 torque)
        {
            angularAcceleration += transform.rotation * new Vector3(torque.x / inertiaTensor.x, torque.y / inertiaTensor.y, torque.z / inertiaTensor.z);
        }
    }

    public class WheelCollider : Component
    {
        public float steerAngle;
    }

    public class AudioSource : Behaviour
    {
        public float volume;
        public float pitch;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public float intensity;
        public LightShadows shadows;
    }

    public enum LightShadows
    {
        None,
        Hard,
        Soft
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
