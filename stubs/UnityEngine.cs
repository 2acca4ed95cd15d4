// Stand-in for the Unity engine, its UI and its scene management: the host that runs the scripts
// in src/. It is not the engine: a plain scene of objects, the script lifecycle, Invoke,
// coroutines, scene loading and a frame runner (Runner), with only the members that src/ and the
// start call. No sound, animation or picture exists here; those write a line instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Runs OnDisable, takes the object and its children out of the scene, and so drops their
        /// pending Invokes and coroutines.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is GameObject go) || go.destroyed)
            {
                return;
            }
            go.Notify(false);
            go.Remove();
            go.transform.parent = null;
        }

        /// <summary>
        /// The first component of type T on an active object, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Runner.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal bool destroyed;
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object joins the scene at once; its scripts wake at the start of the next frame.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Runner.Scene.Add(this);
        }

        public GameObject gameObject => this;

        /// <summary>
        /// Active only when it and all its parents are.
        /// </summary>
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Notify(value);
            }
        }

        /// <summary>
        /// Calls the named method, with value when it takes one, on each script of this object that
        /// has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                script.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => Runner.Scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Runner.Scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        // OnEnable or OnDisable for the woken scripts of this object and its active children.
        internal void Notify(bool on)
        {
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                if (script.awoken && script.enabledCalled != on && (!on || activeInHierarchy))
                {
                    script.enabledCalled = on;
                    script.Call(on ? "OnEnable" : "OnDisable");
                }
            }
            foreach (var child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Notify(on);
                }
            }
        }

        internal void Remove()
        {
            destroyed = true;
            Runner.Scene.Remove(this);
            foreach (var child in transform.children)
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parent == null ? this : parent.root;

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledCalled, started;

        internal bool live => gameObject.activeInHierarchy;

        /// <summary>
        /// Calls methodName after time seconds of scaled time, also while the object is inactive.
        /// </summary>
        public void Invoke(string methodName, float time) => Runner.invokes.Add((this, methodName, Runner.clock + time));

        /// <summary>
        /// Runs the routine to its first yield now, then one step a frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Runner.routines.Add((this, routine));
            }
        }

        public static void print(object message) => Debug.Log(message);

        // Calls a method of any access by name, as the engine does for the lifecycle and
        // SendMessage. An exception is written out and the frame goes on, as in the engine.
        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Debug.Log(gameObject.name + ": " + name);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log(gameObject.name + ": play");
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Runner.FrameTime * timeScale;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key) => key == down;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Ints kept in memory for the run; 0 when unset.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// The direction turns by the fraction t of the angle from a to b; the length goes
        /// linearly from a's to b's.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double lengthA = Math.Sqrt(a.x * a.x + a.y * a.y + a.z * a.z), lengthB = Math.Sqrt(b.x * b.x + b.y * b.y + b.z * b.z);
            if (lengthA == 0 || lengthB == 0)
            {
                return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
            }
            double angle = Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (lengthA * lengthB), -1, 1));
            double sin = Math.Sin(angle);
            double length = lengthA + (lengthB - lengthA) * t;
            double weightA = (sin < 1e-6 ? 1 - t : Math.Sin((1 - t) * angle) / sin) * length / lengthA;
            double weightB = (sin < 1e-6 ? t : Math.Sin(t * angle) / sin) * length / lengthB;
            return new Vector3((float)(a.x * weightA + b.x * weightB), (float)(a.y * weightA + b.y * weightB), (float)(a.z * weightA + b.z * weightB));
        }
    }

    /// <summary>
    /// A scene load in progress: progress rises to 0.9, then, activation being allowed, the scene
    /// switches and isDone turns true.
    /// </summary>
    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation;
        internal int sceneIndex, steps;
    }

    /// <summary>
    /// The host side of this stand-in: runs frames at 60 a second of scaled time and presses keys.
    /// </summary>
    public static class Runner
    {
        public const float FrameTime = 1f / 60f;
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static double clock;

        /// <summary>
        /// Holds the key down for the next frame.
        /// </summary>
        public static void Press(KeyCode key) => Input.down = key;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: scene loading, Awake and OnEnable of scripts newly active, Start, Update,
        /// the Invokes that are due, one step of each coroutine.
        /// </summary>
        public static void Frame()
        {
            SceneManagement.SceneManager.Advance();
            var scripts = Scene.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.awoken && s.live))
            {
                script.awoken = true;
                script.Call("Awake");
                if (script.live && !script.enabledCalled)
                {
                    script.enabledCalled = true;
                    script.Call("OnEnable");
                }
            }
            foreach (var script in scripts.Where(s => s.awoken && !s.started && s.live))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => s.started && s.live))
            {
                script.Call("Update");
            }
            clock += Time.deltaTime;
            foreach (var invoke in invokes.ToList())
            {
                if (invoke.owner.gameObject.destroyed || invoke.due <= clock + 1e-6)
                {
                    invokes.Remove(invoke);
                    if (!invoke.owner.gameObject.destroyed)
                    {
                        invoke.owner.Call(invoke.method);
                    }
                }
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
            Input.down = KeyCode.None;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int activeIndex;
        static AsyncOperation loading;

        /// <summary>
        /// Run for each scene loaded; the host builds the scene's objects here.
        /// </summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

        /// <summary>
        /// Destroys the scene's objects and makes index the active scene at once.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var go in Runner.Scene.Where(g => g.transform.parent == null).ToList())
            {
                Object.Destroy(go);
            }
            activeIndex = sceneBuildIndex;
            sceneLoaded?.Invoke(GetActiveScene());
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            loading = new AsyncOperation { sceneIndex = sceneBuildIndex };
            return loading;
        }

        // Once a frame: progress rises over three frames to 0.9, then the scene switches.
        internal static void Advance()
        {
            if (loading != null && loading.progress < 0.9f)
            {
                loading.progress = ++loading.steps < 3 ? 0.3f * loading.steps : 0.9f;
            }
            else if (loading != null && loading.allowSceneActivation)
            {
                var done = loading;
                loading = null;
                LoadScene(done.sceneIndex);
                done.isDone = true;
            }
        }
    }
}
