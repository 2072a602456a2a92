// Stand-in for Unity: the player loop that the engine runs (the host's part), with time, screen,
// levels and saved preferences.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The host's side: builds nothing itself, plays one frame a call.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame;
        }

        /// <summary>Starts afresh, as a new launch does: no objects, time 0, nothing held.</summary>
        public static void Reset(string scene = "")
        {
            objects.Clear(); doomed.Clear(); routines.Clear();
            Time.time = 0; Time.timeScale = 1;
            SceneManagement.SceneManager.active = scene;
            Application.pending = null; Application.quitRequested = false;
            Input.Reset(); GUI.drawn.Clear();
        }

        public static void Frames(int count)
        {
            for (int n = 0; n < count; n++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            // Unity runs Awake as soon as a component is added or instantiated; here Awake and
            // Start both wait for the next Frame call.
            var pending = Live().FindAll(c => !c.started);
            foreach (var c in pending)
                if (!c.awake) { c.awake = true; Call(c, "Awake"); }
            foreach (var c in pending)
            {
                c.started = true;
                Call(c, "Main");
                Call(c, "Start");
            }
            // Unity runs FixedUpdate on its own fixed step, which can be zero or several times a
            // frame; here it runs exactly once each frame while time is not stopped.
            if (Time.timeScale > 0) Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && Time.time >= r.until) Step(r);
            Broadcast("LateUpdate");
            GUI.drawn.Clear();
            Broadcast("OnGUI");
            Input.EndFrame();
            foreach (var o in doomed)
            {
                if (o is GameObject g) objects.Remove(g);
                else if (o is Component c) c.gameObject.components.Remove(c);
            }
            doomed.Clear();
            if (Application.pending != null)
            {
                objects.Clear();
                SceneManagement.SceneManager.active = Application.pending;
                Application.pending = null;
            }
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
        }

        static List<Component> Live()
        {
            var all = new List<Component>();
            foreach (var o in objects.ToArray()) all.AddRange(o.components);
            return all;
        }

        static void Broadcast(string message)
        {
            foreach (var c in Live())
                if (c.started && objects.Contains(c.gameObject)) Call(c, message);
        }

        /// <summary>Calls a message method, public or not; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Call(Component c, string name, object value = null)
        {
            MethodInfo method = null;
            foreach (var m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (m.Name == name && m.GetParameters().Length <= 1 && (method == null || m.GetParameters().Length == (value == null ? 0 : 1))) method = m;
            if (method == null) return;
            object result;
            try { result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator body && c is MonoBehaviour owner) StartCoroutine(owner, body);
        }

        /// <summary>Runs the coroutine to its first yield at once, as Unity does.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        }

        internal static void Destroy(Object obj) => doomed.Add(obj);
    }

    public static class Time
    {
        /// <summary>One frame of 1/60 s, times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 960;
        public static int height { get; private set; } = 540;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        internal static string pending;
        /// <summary>The device's language; the host sets it before the game starts.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.ChineseSimplified;
        public static bool quitRequested { get; internal set; }

        /// <summary>No scenes are written: the level loaded at the end of the frame is named by its index.</summary>
        public static void LoadLevel(int index) => pending = index.ToString();
        public static void LoadLevel(string name) => pending = name;
        public static void Quit() => quitRequested = true;
    }

    public enum SystemLanguage { ChineseSimplified, ChineseTraditional }

    /// <summary>Kept in memory for as long as the process runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteKey(string key) => saved.Remove(key);
        public static void DeleteAll() => saved.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = "";
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
