// Stands in for the Unity engine: time, input, prefs, scenes and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Printed = new List<string>();
        public static Action<int> BuildScene;
        public static bool QuitRequested;
        internal static readonly Dictionary<GameObject, float> destroyAt = new Dictionary<GameObject, float>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        internal static void Print(string line) => Printed.Add(line);

        internal static IEnumerable<GameObject> Active() => Objects.Where(o => o.activeSelf);

        internal static void Remove(GameObject o)
        {
            Objects.Remove(o);
            destroyAt.Remove(o);
        }

        // Every scene object goes; the host builds the scene of that build index.
        public static void Load(int level)
        {
            Objects.Clear();
            destroyAt.Clear();
            coroutines.Clear();
            Physics.contacts.Clear();
            Application.loadedLevel = level;
            BuildScene(level);
        }

        public static void Frame()
        {
            Input.BeginFrame();
            Time.BeginFrame();
            foreach (var script in Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled && !s.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            // Exactly one fixed step runs per frame while time runs, unlike Unity, which runs as
            // many FixedUpdate calls as the elapsed scaled time needs; at timeScale 0.5 each frame
            // still steps 0.02 s of physics.
            if (Time.timeScale > 0)
            {
                Time.fixedSteps++;
                SendAll("FixedUpdate");
                Physics.Step();
            }
            SendAll("Update");
            // Coroutines of an inactive object keep running here; Unity stops them when the object
            // is deactivated.
            foreach (var c in coroutines.ToList())
            {
                if (c.routine.Current is WaitForSeconds wait && Time.time < wait.until)
                {
                    continue;
                }
                // A coroutine ends with its object.
                if (!Objects.Contains(c.owner.gameObject) || !c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                }
            }
            GUI.Calls.Clear();
            SendAll("OnGUI");
            foreach (var o in destroyAt.Where(p => p.Value <= Time.time).Select(p => p.Key).ToList())
            {
                Remove(o);
            }
            if (Application.requested is int level)
            {
                Application.requested = null;
                Load(level);
            }
        }

        static void SendAll(string message)
        {
            foreach (var o in Active().ToList())
            {
                SendTo(o, message);
            }
        }

        // Messages are found by name on the enabled scripts of an active object.
        internal static void SendTo(GameObject o, string message, params object[] args)
        {
            foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (script.enabled && o.activeSelf)
                {
                    Call(script, message, args);
                }
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, args.Select(a => a.GetType()).ToArray());
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Throw(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        internal static int fixedSteps;
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float fixedTime => fixedSteps * fixedDeltaTime;
        public static float deltaTime { get; private set; }

        // A frame is 0.02 s of scaled time.
        internal static void BeginFrame()
        {
            // Unity's deltaTime follows the measured frame time instead.
            deltaTime = fixedDeltaTime * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        Escape,
        Space,
        Return
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static Vector2? pendingClick;
        internal static Vector2? click;

        public static bool anyKeyDown => down.Count > 0 || click != null;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>
        /// True only in the frame of the press, as with GetKeyDown; Unity's GetKey stays true while
        /// the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);

        // For the host: the key is down for the next frame only.
        public static void Press(KeyCode key) => pending.Add(key);

        // For the host: a click at that pixel for the next OnGUI pass.
        public static void Click(float x, float y) => pendingClick = new Vector2(x, y);

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pending);
            pending.Clear();
            click = pendingClick;
            pendingClick = null;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        public static string GetString(string key) => Get(key, "");
        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, Lines());
            }
        }

        // For the host: each value as key, type and value, tab-separated, as Save writes them.
        public static IEnumerable<string> Lines() =>
            values.Select(p => p.Key + "\t" + p.Value.GetType().Name + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));

        // For the host: the values saved in that file, which Save writes from now on.
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                var part = line.Split('\t', 3);
                values[part[0]] = part[1] switch
                {
                    "Int32" => int.Parse(part[2], CultureInfo.InvariantCulture),
                    "Single" => float.Parse(part[2], CultureInfo.InvariantCulture),
                    _ => (object)part[2]
                };
            }
        }
    }

    public static class Application
    {
        internal static int? requested;

        public static int loadedLevel { get; internal set; }

        // Loads at the end of the frame; the last request wins.
        public static void LoadLevel(int index) => requested = index;

        public static void Quit() => Engine.QuitRequested = true;

        public static void OpenURL(string url) => Engine.Print("open " + url);
    }

    public static class Resources
    {
        // An asset of that name when a file of that name lies in the Resources folder beside the program.
        public static Object Load(string path, Type systemTypeInstance)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, path + ".*").Any())
            {
                return null;
            }
            var asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;

        public static void StartActivityIndicator() => Engine.Print("spinner " + style + " shows");
    }

    public class WaitForSeconds
    {
        internal readonly float until;

        public WaitForSeconds(float seconds) => until = Time.time + seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }
}
