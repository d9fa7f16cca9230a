// A plain stand-in for the Unity engine's own work: the frame loop that sends the scripts their
// messages, and a plain physics step with the ground at y = 0. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float FixedStep = 0.02f;
        const float Gravity = 9.81f;

        /// <summary>Empties the scene and puts time, input and the saved settings back as on a new device.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.levelAsked = -1;
            RenderSettings.skybox = null;
            Input.held.Clear();
            Input.heldBefore.Clear();
            Input.mousePosition = new Vector3();
        }

        /// <summary>
        /// One frame: Start for what has not started, the host's input (mouse messages), Update,
        /// then, unless time is stopped, FixedUpdate and one physics step.
        /// </summary>
        public static void Frame(Action input = null)
        {
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            input?.Invoke();
            foreach (var behaviour in Behaviours())
            {
                Send(behaviour, "Update");
            }
            Time.deltaTime = FixedStep * Time.timeScale;
            if (Time.timeScale != 0)
            {
                foreach (var behaviour in Behaviours())
                {
                    Send(behaviour, "FixedUpdate");
                }
                foreach (var body in Active().SelectMany(o => o.GetComponents<Rigidbody>()).ToList())
                {
                    Step(body, Time.deltaTime);
                }
                Time.time += Time.deltaTime;
            }
            Input.heldBefore.Clear();
            Input.heldBefore.UnionWith(Input.held);
        }

        static IEnumerable<GameObject> Active()
        {
            return GameObject.all.Where(o => o.active);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        internal static void Send(Component component, string methodName)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// Forces and gravity change the velocity, drag slows it, the body moves and turns, and the
        /// ground holds it up and tells it of the contact.
        /// </summary>
        static void Step(Rigidbody body, float dt)
        {
            var transform = body.transform;
            body.velocity += (body.force * (1 / body.mass) + Vector3.down * Gravity) * dt;
            body.angularVelocity += body.angularAcceleration * dt;
            body.velocity = body.velocity * (1 - body.drag * dt);
            body.force = new Vector3();
            body.angularAcceleration = new Vector3();
            var turn = body.angularVelocity * dt;
            transform.rotation = Quaternion.Axis(turn.x, turn.y, turn.z) * transform.rotation;
            var position = transform.position + body.velocity * dt;
            bool touching = position.y <= 0;
            if (touching)
            {
                position.y = 0;
                body.velocity.y = Math.Max(body.velocity.y, 0);
            }
            transform.position = position;
            bool touched = body.touching;
            body.touching = touching;
            if (touching || touched)
            {
                body.gameObject.SendMessage(!touching ? "OnCollisionExit" : touched ? "OnCollisionStay" : "OnCollisionEnter");
            }
        }
    }
}
