// Stand-in for the Unity engine's player loop (Time, Input, Screen, Application, coroutines and
// SendMessage), driven one frame at a time by the start (host/); it draws nothing and plays nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static int captureFramerate;
        public static float timeScale = 1;
        internal static double scaledTime;
        /// <summary>One frame: 1/captureFramerate (1/60 while that is 0) times timeScale.</summary>
        public static float frameLength { get { return 1f / (captureFramerate > 0 ? captureFramerate : 60); } }
        public static float deltaTime { get { return frameLength * timeScale; } }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
        public static bool lockCursor;
        public static bool showCursor = true;
    }

    public static class Application
    {
        /// <summary>At the end of the frame the scene's objects go and the named scene is built.</summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>Input that the start sets for the next frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static readonly bool[] buttonsDown = new bool[3], buttonsHeld = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
        public static bool GetMouseButton(int button) { return buttonsHeld[button]; }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }

        public static void PressKey(string name) { keysDown.Add(name); }
        public static void SetButton(int button, bool down, bool held) { buttonsDown[button] = down; buttonsHeld[button] = held; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        internal static void Clear()
        {
            keysDown.Clear();
            axes.Clear();
            Array.Clear(buttonsDown, 0, 3);
            Array.Clear(buttonsHeld, 0, 3);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's side of the stand-in: scenes, the player loop and the log.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        internal static string pendingLevel;
        public static bool quit;
        /// <summary>A scene was built at the end of the last frame and has not run yet.</summary>
        public static bool loaded;
        internal static int frameCount;
        public static Action<string> log = Console.WriteLine;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; public int lastFrame; }

        public static IEnumerable<GameObject> SceneObjects { get { return objects; } }
        public static void Print(string line) { log(line); }
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Takes an object and its children out of the scene, to be instantiated later.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Drops the scene and everything static to the engine, then builds the named scene.</summary>
        public static void Reset(string level)
        {
            pendingDestroy.Clear();
            Input.Clear();
            pendingLevel = null;
            quit = false;
            Time.timeScale = 1;
            Time.captureFramerate = 0;
            Screen.lockCursor = false;
            Screen.showCursor = true;
            Load(level);
        }

        static void Load(string level)
        {
            foreach (GameObject g in objects) g.destroyedFlag = true;
            objects.Clear();
            routines.Clear();
            scenes[level]();
        }

        /// <summary>One frame: Start, Update, coroutines, trigger messages, destroys, level load.</summary>
        public static void Frame()
        {
            frameCount++;
            loaded = false;
            Time.scaledTime += Time.deltaTime;
            StartNew();
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started).ToList())
                if (Live(mb)) Call(mb, "Update", null, false);
            foreach (Routine r in routines.ToList())
            {
                if (!Live(r.owner)) { routines.Remove(r); continue; }
                if (r.lastFrame < frameCount && Time.scaledTime >= r.resumeAt - 1e-6) Step(r);
            }
            // What was made during the frame starts before the physics step, as in Unity.
            StartNew();
            Physics.Triggers();
            foreach (GameObject g in pendingDestroy.ToList())
            {
                Remove(g);
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            pendingDestroy.Clear();
            Input.Clear();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
                loaded = true;
            }
        }

        static void StartNew()
        {
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour mb in Behaviours().Where(b => !b.started).ToList())
                {
                    if (mb.started || !Live(mb)) continue;
                    mb.started = true;
                    startedAny = true;
                    Call(mb, "Start", null, false);
                }
            }
        }

        static void Remove(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.destroyedFlag = true;
            objects.Remove(g);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject g in objects.ToList())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (c is MonoBehaviour mb) yield return mb;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.lastFrame = frameCount;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Print(e.GetType().Name + ": " + e.Message); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.resumeAt = r.body.Current is WaitForSeconds w ? Time.scaledTime + w.seconds : 0;
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of the object, public or not, with or without the
        /// value; one that returns IEnumerator runs as a coroutine. Inactive objects get nothing.
        /// </summary>
        internal static bool Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour mb && Call(mb, name, value, hasValue)) received = true;
            if (!received && requireReceiver) Print("SendMessage " + name + " has no receiver!");
            return received;
        }

        internal static bool Call(MonoBehaviour mb, string name, object value, bool hasValue)
        {
            MethodInfo m = (hasValue ? Find(mb.GetType(), name, 1) : null) ?? Find(mb.GetType(), name, 0);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name, int arity)
        {
            if (methods.TryGetValue((type, name, arity), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
            return methods[(type, name, arity)] = found;
        }
    }
}
