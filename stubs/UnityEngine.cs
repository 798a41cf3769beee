// Plain stand-in for the Unity engine, which cannot run here: a small object model and frame loop
// with only the members that src/, the other stubs and the example call. No rendering, no physics.
// Engine is the host side that the example drives: scenes, frames and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct LayerMask { public int value; }
    public enum KeyCode { Escape }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HideInInspector : Attribute { }
    public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public class Object
    {
        public string name;
        public static void Destroy(Object obj)
        {
            // Both branches remove at once, the object with all its descendants or the one
            // component; Unity instead delays destruction until after the current frame's updates.
            if (obj is GameObject g) { Engine.objects.RemoveAll(o => o.transform.IsChildOf(g.transform)); return; }
            var c = (Component)obj; c.gameObject.components.Remove(c);
        }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
        public static T FindObjectOfType<T>() { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal bool kept;
        internal List<Component> components = new List<Component>();
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag. Unlike Unity, no Awake, OnEnable or OnDisable runs on the call, so a
        /// newly activated object's scripts first wake in the next Frame.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) { Debug.Log(message); }
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
        public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.clock + time }); }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation;
        List<Transform> children = new List<Transform>();
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public bool IsChildOf(Transform t) { return this == t || (parent != null && parent.IsChildOf(t)); }
        public void SetParent(Transform p) { if (parent != null) parent.children.Remove(this); parent = p; p.children.Add(this); }
        public Vector3 localEulerAngles
        {
            get { var e = rotation.eulerAngles; return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }
        static float Wrap(float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }
        public void Rotate(float x, float y, float z) { var e = rotation.eulerAngles; rotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z); }
        public void LookAt(Transform target)
        {
            double dx = target.position.x - position.x, down = position.y - target.position.y, dz = target.position.z - position.z;
            rotation = Quaternion.Euler((float)(Math.Atan2(down, Math.Sqrt(dx * dx + dz * dz)) * 180 / Math.PI), (float)(Math.Atan2(dx, dz) * 180 / Math.PI), 0);
        }
    }

    public class Collider : Component { }
    public class Collision { }
    public class Rigidbody : Component { public bool isKinematic; }
    /// <summary>
    /// Play only sets the flag and nothing clears it, unlike Unity, where isPlaying turns false
    /// once the clip ends.
    /// </summary>
    public class AudioSource : Component { public bool isPlaying; public void Play() { isPlaying = true; } }
    public class Sprite : Object { }
    public static class AudioListener { public static float volume = 1; }
    public static class Time { public static float timeScale = 1; public static float deltaTime { get { return Engine.dt * timeScale; } } }
    public static class Input { public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); } }
    public static class Debug { public static void Log(object message) { Console.Error.WriteLine(message); } }

    public static class PlayerPrefs
    {
        public static int GetInt(string key) { int value; return Engine.prefs.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static void LoadLevel(int index) { Engine.pending = index; }
    }

    public static class Engine
    {
        internal class Timer { public MonoBehaviour owner; public IEnumerator routine; public string method; public float due; }
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static List<Timer> timers = new List<Timer>();
        internal static float dt, clock;
        internal static int pending = -1;

        public static void Reset()
        {
            objects.Clear(); timers.Clear(); prefs.Clear(); keys.Clear();
            Time.timeScale = 1; AudioListener.volume = 1; clock = 0; pending = -1; Application.loadedLevel = 0;
        }

        public static void Frame(float seconds)
        {
            if (pending != -1) Load();
            dt = seconds;
            clock += seconds * Time.timeScale;
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts.Where(s => !s.awoken)) { s.awoken = true; Send(s, "Awake"); }
            foreach (var s in scripts.Where(s => s.enabled && !s.started)) { s.started = true; Send(s, "Start"); }
            foreach (var s in scripts.Where(s => s.enabled && s.started)) Send(s, "Update");
            // A coroutine started during this frame's Update that yields null is already due here,
            // so it resumes in the same frame, whereas Unity resumes it in the next frame.
            foreach (var t in timers.Where(t => t.due <= clock + 1e-4f).ToList())
            {
                timers.Remove(t);
                if (t.routine != null) Step(t.owner, t.routine); else Send(t.owner, t.method);
            }
            keys.Clear();
        }

        static void Load()
        {
            int index = pending;
            pending = -1;
            if (!scenes.ContainsKey(index)) { Debug.Log("Error: scene " + index + " is not in the build"); return; }
            objects.RemoveAll(o => !Kept(o));
            timers.RemoveAll(t => !objects.Contains(t.owner.gameObject));
            Application.loadedLevel = index;
            scenes[index]();
        }

        static bool Kept(GameObject o) { return o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject)); }

        public static void Touch(GameObject a, GameObject b) { Meet(a, b); Meet(b, a); }

        static void Meet(GameObject a, GameObject b)
        {
            var other = b.GetComponent<Collider>();
            // Sends OnTriggerEnter whenever the other object has any Collider; Unity also needs a
            // trigger collider and a Rigidbody on one side.
            if (other != null) foreach (var s in a.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", other);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            Run(() =>
            {
                if (!routine.MoveNext()) return;
                var wait = routine.Current as WaitForSeconds;
                timers.Add(new Timer { owner = owner, routine = routine, due = clock + (wait == null ? 0 : wait.seconds) });
            });
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Run(() => method.Invoke(script, args));
        }

        public static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log(e is TargetInvocationException ? e.InnerException : e); }
        }
    }
}
