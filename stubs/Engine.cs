// Stand-in for Unity (not on these machines): the scene, its objects and components, and the frame loop
// that calls the scripts' messages. Only what the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object exists)
        {
            // Only null tests false here, unlike Unity, where a destroyed object also tests false.
            return (object)exists != null;
        }

        /// <summary>
        /// The copy keeps the source's name and takes none of its child objects, unlike Unity,
        /// which appends "(Clone)" to the name and copies the children too.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            // Every component but the Transform, which the copy has of its own.
            foreach (Component component in source.components.Skip(1))
                copy.components.Add(component.CopyTo(copy));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            this.activeSelf = true;
            this.AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)this.components[0];
        public Rigidbody rigidbody => this.GetComponent<Rigidbody>();
        public Renderer renderer => this.GetComponent<Renderer>();
        public ParticleSystem particleSystem => this.GetComponent<ParticleSystem>();

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
            this.activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return this.components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)this.GetComponent(typeof(T));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => this.gameObject.transform;
        public Rigidbody rigidbody => this.gameObject.rigidbody;
        public GUIText guiText => this.gameObject.GetComponent<GUIText>();
        public AudioSource audio => this.gameObject.GetComponent<AudioSource>();

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)this.MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.StartRoutine(this, this.Repeat(methodName, time, repeatRate));
        }

        private IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Send(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The player loop that Unity runs: not a Unity class. The example and the tests drive it.
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        private static readonly List<Routine> routines = new List<Routine>();

        public static IReadOnlyList<GameObject> objects => scene;
        public static bool hasQuit { get; internal set; }

        // Empties the scene and resets time and input: a fresh start.
        public static void Reset()
        {
            scene.Clear();
            pressed.Clear();
            routines.Clear();
            hasQuit = false;
            Time.now = 0.0;
            Time.timeScale = 1f;
            Application.targetFrameRate = 60;
            PlayerPrefs.values = null;
        }

        // The key or button answers GetKeyDown / GetButtonDown in the next frame.
        public static void Press(string name)
        {
            pressed.Add(name);
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds * Application.targetFrameRate); frame > 0 && !hasQuit; --frame)
                Engine.Frame();
        }

        public static void Frame()
        {
            double step = Time.timeScale / (double)Application.targetFrameRate;
            Time.deltaTime = (float)step;
            List<MonoBehaviour> woken = Engine.Live().FindAll(behaviour => !behaviour.awake);
            foreach (MonoBehaviour behaviour in woken)
            {
                behaviour.awake = true;
                Engine.Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in woken)
                Engine.Send(behaviour, "Main");
            foreach (MonoBehaviour behaviour in Engine.Live().FindAll(behaviour => behaviour.enabled && !behaviour.started))
            {
                behaviour.started = true;
                if (Engine.Send(behaviour, "Start") is IEnumerator body)
                    Engine.StartRoutine(behaviour, body);
            }
            foreach (GameObject moved in scene.ToArray())
            {
                Rigidbody body = moved.rigidbody;
                if (body != null && !body.isKinematic && moved.activeInHierarchy)
                    body.Move(Time.deltaTime);
            }
            foreach (MonoBehaviour behaviour in Engine.Live().FindAll(behaviour => behaviour.enabled && behaviour.started))
                Engine.Send(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.owner.gameObject.activeInHierarchy && Time.time >= routine.resumeAt && !routine.Step())
                    routines.Remove(routine);
            pressed.Clear();
            Time.now += step;
        }

        internal static object Send(MonoBehaviour target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method == null ? null : method.Invoke(target, null);
        }

        // Runs a coroutine to its first yield, then on from the frame where its wait ends.
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (routine.Step())
                routines.Add(routine);
        }

        private static List<MonoBehaviour> Live()
        {
            return scene.Where(shown => shown.activeInHierarchy).SelectMany(shown => shown.components.OfType<MonoBehaviour>()).ToList();
        }

        private class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal float resumeAt;

            internal bool Step()
            {
                if (!this.body.MoveNext())
                    return false;
                WaitForSeconds wait = this.body.Current as WaitForSeconds;
                this.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
                return true;
            }
        }
    }
}
