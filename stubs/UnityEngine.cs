// Stand-in for the core of the Unity engine (UnityEngine): objects, components and their lifecycle,
// frames, coroutines, time, PlayerPrefs, logging and scene loading. Not Unity: no physics, rendering,
// audio output, input or editor. A host builds a scene's objects and runs frames with Engine.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Engine.doomed.Add(obj);
            }
        }

        public static T FindObjectOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Sync();
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, whose GetComponentInChildren skips inactive objects by default, this stub
        /// also searches inactive objects, the object itself included.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Sync();
            return component;
        }

        /// <summary>Calls the named method, private ones included, on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (activeInHierarchy)
            {
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                {
                    behaviour.Call(methodName, value);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                Engine.Sync();
            }
        }

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started, on;

        /// <summary>Runs the coroutine to its first yield at once.</summary>
        public void StartCoroutine(IEnumerator routine) => new Coroutine(this, routine).Resume();

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        internal void Call(string method, object value = null)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A name with no matching method is ignored silently here. Unity's SendMessage by
            // default logs an error when no receiver is found.
            found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Resume()
        {
            Engine.coroutines.Remove(this);
            if (routine.MoveNext() && owner.gameObject.activeInHierarchy)
            {
                resumeAt = Engine.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
                Engine.coroutines.Add(this);
            }
        }
    }

    /// <summary>The stand-in's own: the engine's player loop, which a host drives a frame at a time.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static double clock;
        internal static string scene = "", sceneToLoad;

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        /// <summary>Awake on first activation, then OnEnable and OnDisable as behaviours turn on and off.</summary>
        internal static void Sync()
        {
            foreach (var behaviour in Behaviours())
            {
                if (!behaviour.awake && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awake = true;
                    behaviour.Call("Awake");
                }
                if (behaviour.on != behaviour.isActiveAndEnabled)
                {
                    behaviour.on = !behaviour.on;
                    behaviour.Call(behaviour.on ? "OnEnable" : "OnDisable");
                }
                if (!behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.StopAllCoroutines();
                }
            }
        }

        /// <summary>
        /// One frame of the given length: Start for new behaviours, FixedUpdate and Update, the
        /// coroutines whose wait is over, then pending Destroys and a pending scene load.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(b => !b.started && b.isActiveAndEnabled))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            // This stub calls FixedUpdate exactly once per frame, whatever the frame length, and
            // still calls it at timeScale 0 with a deltaTime of 0. Unity runs FixedUpdate on its
            // fixed timestep, so it may run several times in one frame or not at all, and it does
            // not run at timeScale 0.
            foreach (var method in new[] { "FixedUpdate", "Update" })
            {
                foreach (var behaviour in behaviours.Where(b => b.started && b.isActiveAndEnabled))
                {
                    behaviour.Call(method);
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && clock >= coroutine.resumeAt)
                {
                    coroutine.Resume();
                }
            }
            doomed.ToList().ForEach(Remove);
            doomed.Clear();
            // Unlike Unity, nothing of the new scene is loaded: every object is destroyed, and the
            // host must build the new scene itself. GetActiveScene reports the new name from the
            // end of this frame on.
            if (sceneToLoad != null)
            {
                scene = sceneToLoad;
                sceneToLoad = null;
                objects.ToList().ForEach(Remove);
            }
        }

        /// <summary>
        /// Removal calls OnDisable only; this stub never sends OnDestroy, which Unity calls on
        /// every destroyed MonoBehaviour.
        /// </summary>
        static void Remove(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.children.ToList().ForEach(c => Remove(c.gameObject));
                go.components.ToList().ForEach(Remove);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour behaviour)
                {
                    if (behaviour.on)
                    {
                        behaviour.on = false;
                        behaviour.Call("OnDisable");
                    }
                    behaviour.StopAllCoroutines();
                }
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Transform parent { get; private set; }
        public Transform root => parent is null ? this : parent.root;
        public Vector3 position { get; set; }

        /// <summary>Each angle is kept in [0, 360), as Unity reads them back.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            Engine.Sync();
        }

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>Turns to face the target: pitch and yaw, no roll.</summary>
        public void LookAt(Transform target)
        {
            float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
            eulerAngles = new Vector3(-MathF.Atan2(y, MathF.Sqrt(x * x + z * z)) * 180 / MathF.PI, MathF.Atan2(x, z) * 180 / MathF.PI, 0);
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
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
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Resumes a coroutine once this much scaled time has passed.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in memory for the run; missing keys read 0, 0f and "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T missing) => prefs.TryGetValue(key, out var value) && value is T found ? found : missing;

        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void Save() { }
        public static void DeleteAll() => prefs.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        /// <summary>A desktop player, so the Android and iPhone-only calls are skipped.</summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static event Action<string, string, LogType> logMessageReceived;

        /// <summary>No browser here: nothing opens.</summary>
        public static void OpenURL(string url) { }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        internal static void Log(string message) => logMessageReceived?.Invoke(message, "", LogType.Log);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
            Application.Log(message.ToString());
        }
    }

    public struct LayerMask
    {
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load happens at the end of the frame: the current scene's objects are destroyed.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
