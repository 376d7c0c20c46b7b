// A plain stand-in for the Unity engine, which can't be had here: the frame loop, time, input,
// coroutines and scene loading. Engine is the stand-in's own door for the host (the example or a
// test), which plays the part of the Unity player: it runs frames and builds each scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static AsyncOperation loading;
        internal static string pendingScene;
        internal static double clock;
        static int frame;

        /// <summary>Told the name of each scene that loads, so that the host builds its objects.</summary>
        public static Action<string> OnSceneLoad;

        /// <summary>Drops every object, coroutine and load, resets time and input, and names the active scene.</summary>
        public static void Reset(string scene)
        {
            Unload();
            clock = 0;
            Time.timeScale = 1;
            Input.Reset();
            SceneManager.active = scene;
        }

        /// <summary>Runs one frame of 0.02 s times Time.timeScale.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            clock += Time.deltaTime;
            Input.NextFrame();
            foreach (var script in Scripts(false))
            {
                script.started = true;
                Call(script, "Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (var script in Scripts(true)) Call(script, "FixedUpdate");
                foreach (var body in objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
                    body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            foreach (var script in Scripts(true)) Call(script, "Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner) routines.Remove(routine);
                else if (routine.born < frame && clock + 1e-6 >= routine.wakeAt && !routine.Advance()) routines.Remove(routine);
            }
            foreach (var script in Scripts(true)) Call(script, "LateUpdate");
            loading?.Step();
            if (pendingScene != null) Load(pendingScene);
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Enabled scripts on active objects, checked as the loop reaches each one.</summary>
        static IEnumerable<MonoBehaviour> Scripts(bool started) => objects.ToList()
            .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
            .Where(s => s.gameObject.activeInHierarchy && s.enabled && s.started == started);

        static void Load(string scene)
        {
            Unload();
            SceneManager.active = scene;
            OnSceneLoad?.Invoke(scene);
        }

        static void Unload()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            loading = null;
            pendingScene = null;
        }

        /// <summary>Calls a script's method by name, whatever its visibility, if it has one.</summary>
        internal static object Call(MonoBehaviour script, string name, object argument = null)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            var arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
            return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, object value)
        {
            var routine = new Routine { owner = owner, body = (IEnumerator)Call(owner, name, value), born = frame };
            if (routine.Advance()) routines.Add(routine);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int born;
            public double wakeAt;

            public bool Advance()
            {
                if (!body.MoveNext()) return false;
                wakeAt = body.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
                return true;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A scene load whose progress climbs a quarter a frame to 1; the frame after, it is done and the scene loads.</summary>
    public class AsyncOperation
    {
        readonly string scene;
        internal AsyncOperation(string scene) => this.scene = scene;
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        internal void Step()
        {
            if (progress < 1) progress = Math.Min(1f, progress + 0.25f);
            else
            {
                isDone = true;
                SceneManager.LoadScene(scene);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { X, LeftArrow, RightArrow }

    /// <summary>Keys, mouse buttons and mouse position as the host sets them.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly bool[] held = new bool[3], wasHeld = new bool[3], letGo = new bool[3];

        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonUp(int button) => letGo[button];

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetMouseButton(int button, bool down) => held[button] = down;

        internal static void NextFrame()
        {
            for (int i = 0; i < held.Length; i++)
            {
                letGo[i] = wasHeld[i] && !held[i];
                wasHeld[i] = held[i];
            }
        }

        internal static void Reset()
        {
            keys.Clear();
            Array.Clear(held);
            Array.Clear(wasHeld);
            Array.Clear(letGo);
            mousePosition = default;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation(name);
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        internal static string active;
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
