// Stand-in for the Unity engine's objects (UnityEngine): game objects, components, behaviours,
// the legacy rigidbody and camera shortcuts, SendMessage and the scene look-ups. Physics is not
// simulated: Rigidbody and WheelCollider only hold the values the scripts and the host set.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public static Object FindObjectOfType(Type type) {
            foreach (GameObject go in EngineHost.objects)
                if (go.activeSelf)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? ((Component) target).gameObject;
            go.keptOnLoad = true;
        }
    }

    public class GameObject : Object {
        public string name;
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keptOnLoad;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public Component GetComponent(string typeName) {
            foreach (Component c in components)
                if (c.GetType().Name == typeName) return c;
            return null;
        }

        /// <summary>
        /// Calls the named method, public or not, on every component that has it; Unity reports
        /// an error when none has it, so this throws.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            bool received = false;
            foreach (Component c in components.ToArray()) {
                MethodInfo method = EngineHost.FindMethod(c.GetType(), methodName);
                if (method == null) continue;
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
                received = true;
            }
            if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name) {
            foreach (GameObject go in EngineHost.objects)
                if (go.active && go.name == name) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return EngineHost.objects.FindAll(go => go.active && go.tag == tag).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string name { get { return gameObject.name; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    public class Transform : Component {
        public Vector3 position;
        /// <summary>
        /// Forward is a plain field kept at whatever length it is given; Unity stores a rotation,
        /// so there forward always reads back as a unit vector.
        /// </summary>
        public Vector3 forward = Vector3.forward;

        public void LookAt(Transform target) {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0) forward = direction * (1 / direction.magnitude);
        }
    }

    public class Rigidbody : Component {
        public float drag;
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public class Collider : Component {
    }

    public class WheelCollider : Collider {
        public float rpm;
        public float motorTorque;
        public float steerAngle;
    }

    public class Camera : Behaviour {
    }

    public class AudioSource : Behaviour {
        public float volume = 1;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
