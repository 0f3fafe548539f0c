// Stand-in for the part of the Unity engine (UnityEngine) that the scripts call: it is not Unity.
// The host (the example or a test) builds the scene with new GameObject() and AddComponent<T>(),
// which sends Awake and OnEnable, and sends Start with SendMessage("Start").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        /// <summary>
        /// A GameObject is deactivated and counts as destroyed.
        /// </summary>
        public static void Destroy(Object obj) {
            // Only a GameObject is taken here, and it is removed at once. Unity also destroys
            // components and waits for the end of the frame.
            GameObject go = (GameObject)obj;
            go.SetActive(false);
            go.isDestroyed = true;
        }
    }

    public class GameObject : Object {
        readonly List<Component> mComponents = new List<Component>();

        public GameObject() {
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf;

        /// <summary>
        /// Set by Object.Destroy, for the host to read.
        /// </summary>
        public bool isDestroyed { get; internal set; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            mComponents.Add(component);
            component.Call("Awake");
            if (activeSelf) {
                component.Call("OnEnable");
            }
            return component;
        }

        public void SendMessage(string methodName) {
            foreach (Component component in mComponents) {
                component.Call(methodName);
            }
        }

        public void SetActive(bool value) {
            if (activeSelf != value) {
                activeSelf = value;
                SendMessage(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        /// <summary>
        /// Calls the named method, of any access, when this component has one.
        /// </summary>
        internal void Call(string methodName) {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// Setting this here sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Runs the coroutine to its end at once, each yield one frame of Time.deltaTime.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            while (routine.MoveNext()) {
            }
        }

        public void Invoke(string methodName, float time) {
            // Calls at once and ignores time. Unity calls after that many seconds.
            Call(methodName);
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale;
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta) {
                return target;
            }
            float step = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
        }

        /// <summary>
        /// Exact comparison here. Unity's == treats nearly equal vectors as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3 other && this == other;
        public override int GetHashCode() => (x, y, z).GetHashCode();
    }

    public class Sprite : Object {
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Animator : Behaviour {
        readonly Dictionary<string, bool> mBools = new Dictionary<string, bool>();

        /// <summary>
        /// The last state played, for the host to read.
        /// </summary>
        public string playedState { get; private set; }

        public void Play(string stateName) {
            playedState = stateName;
        }

        public void SetBool(string name, bool value) {
            mBools[name] = value;
        }

        public bool GetBool(string name) {
            return mBools.TryGetValue(name, out bool value) && value;
        }
    }

    public class BoxCollider2D : Behaviour {
    }

    public class CircleCollider2D : Behaviour {
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        /// <summary>
        /// The last clip played, for the host to read.
        /// </summary>
        public AudioClip playedClip { get; private set; }

        public void PlayOneShot(AudioClip clip) {
            playedClip = clip;
        }
    }

    public static class Time {
        public static float deltaTime => 1f / 60;
    }

    public static class Random {
        static readonly System.Random mRandom = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) {
            return mRandom.Next(min, max);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }
}
