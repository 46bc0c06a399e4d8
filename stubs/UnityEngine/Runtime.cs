// Stand-in for the Unity engine: touches, time, saved preferences, the application and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];

        public static Touch[] touches { get { return current; } }
        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
    }

    public static class Time
    {
        internal static double preciseTime;

        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    /// <summary>Kept as key=value lines in a text file, read at first use and written by Save.</summary>
    public static class PlayerPrefs
    {
        internal static string path = "playerprefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.IndexOf('=');
                        int v;
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out v)) values[line.Substring(0, eq)] = v;
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Unity closes the player here; this stub only prints a line and raises quitting, and
            // the process keeps running.
            Console.WriteLine("[app] quit");
            if (quitting != null) quitting();
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Prints to standard output, where Play captures it, rather than to Unity's log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine("[log] " + message); }

        // Editor-only drawing: nothing to do here.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
