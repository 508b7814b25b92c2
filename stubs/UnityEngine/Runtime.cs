// Stand-in for Unity's runtime services: Time, Debug and the log, Application, PlayerPrefs, the
// input device (Input, set by the example), Cursor, Screen and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>0 stops scaled time: deltaTime, Invoke and WaitForSeconds stand still.</summary>
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }
    }

    public enum LogType { Error, Log, Exception }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Debug
    {
        public static void Log(object message) { Application.Write(message, LogType.Log); }
        public static void LogError(object message) { Application.Write(message, LogType.Error); }
    }

    public static class Application
    {
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        internal static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // The stack trace passed to logMessageReceived is always empty here, while Unity by
            // default passes the script call stack.
            if (logMessageReceived != null) logMessageReceived(text, "", type);
        }

        internal static void Reset()
        {
            logMessageReceived = null;
            quitting = null;
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        /// <summary>
        /// Only logs and raises quitting, and the program keeps running, unlike a built Unity
        /// player, which closes.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            if (quitting != null) quitting();
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    /// <summary>Kept in memory; Save writes them to the file that the example names with Open.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        private static string file;

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        /// <summary>Names the file and reads back what it holds; null keeps them in memory only.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2 && int.TryParse(parts[1], out int value)) values[parts[0]] = value;
            }
        }
    }

    public enum KeyCode { None, Escape }

    /// <summary>
    /// The input device. Keys, mouse buttons ("mouse0") and buttons ("Fire3") share one set of
    /// names; the example presses one for a frame and releases it the next.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> up = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Any name is accepted and compared without case, while Unity throws an ArgumentException
        /// for a key or button name it does not know.
        /// </summary>
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }

        public static void Press(string name)
        {
            held.Add(name);
            down.Add(name);
        }

        public static void Release(string name)
        {
            if (held.Remove(name)) up.Add(name);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
        }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, while Unity reports the actual size of the game window or
        /// screen.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }
        /// <summary>
        /// The height is dropped here, while Unity keeps it in the attribute's height field.
        /// </summary>
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
