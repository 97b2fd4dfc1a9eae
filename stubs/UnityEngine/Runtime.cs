// Stand-in for the Unity engine (not Unity): the simulated clock, input, saved preferences, logging and the other globals.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Fixed at 1/60 s and read-only here; in Unity it defaults to 0.02 s and scripts may set
        /// it.
        /// </summary>
        public static float fixedDeltaTime { get; private set; } = 1f / 60f;
        public static float fixedUnscaledDeltaTime { get { return fixedDeltaTime; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            unscaledTime += seconds;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Only these eight names exist, numbered 0 to 7, unlike Unity's KeyCode values; any other name
    /// fails Enum.Parse.
    /// </summary>
    public enum KeyCode
    {
        None,
        Return,
        Escape,
        Space,
        D,
        K,
        L,
        R
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> previous = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The host says which keys are held in the frames that follow.</summary>
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            held.Clear();
            held.UnionWith(keys);
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(held.Except(previous));
            previous.Clear();
            previous.UnionWith(held);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    /// <summary>Kept in one file: the path in PLAYERPREFS_FILE, else PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        private static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        static PlayerPrefs() { Load(); }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return values.TryGetValue(key, out value) && int.TryParse(value, out int result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string value;
            return values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result) ? result : defaultValue;
        }

        public static void SetFloat(string key, float value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
    }

    public static class Debug
    {
        public static event Action<string> logged;

        private static readonly Queue<string> recent = new Queue<string>();
        private static int repeats;

        /// <summary>Writes a line to standard output; a line that stands among the last four is counted, not written again.</summary>
        public static void Log(object message)
        {
            string line = message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
            logged?.Invoke(line);
            if (recent.Contains(line)) { repeats++; return; }
            recent.Enqueue(line);
            if (recent.Count > 4) recent.Dequeue();
            Output(line);
        }

        /// <summary>For the host: writes its own line, after the count of lines not written again.</summary>
        public static void Output(string line)
        {
            if (repeats > 0) Console.WriteLine("  (" + repeats + " repeated lines)");
            repeats = 0;
            Console.WriteLine(line);
        }

        public static void LogException(Exception exception) { Log(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace); }

        public static void DrawLine(Vector3 start, Vector3 end) { }

        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Always LinuxPlayer, so any test for Android is false.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>Set by Quit: the host ends its run.</summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Unity's Quit ends the player; here it only logs and sets the flag that the host's loop
        /// and Frames check.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public static void CancelQuit() { }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen;

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        /// <summary>The host registers its prefabs under the paths that the scripts load.</summary>
        public static void Register(string path, GameObject prefab)
        {
            Engine.MakeAsset(prefab);
            prefabs[path] = prefab;
        }

        public static Object Load(string path)
        {
            Object prefab;
            return prefabs.TryGetValue(path, out prefab) ? prefab : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}
