/*
 * Drives the example shell for the tests. Start gives each run a new temporary prefs file holding
 * the given key=value lines, sends Console output to a fresh StringWriter and starts the scene.
 * Run passes command lines to the shell in order, and Obj and Get find objects by name, inactive
 * ones included. Console and engine state are global, so the assembly attribute runs tests one at
 * a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the example's scenes and feeds them its commands, as a player at the console would.</summary>
    static class Play
    {
        public static StringWriter output;
        public static string prefsPath;

        public static void Start(string scene, string language = "english", params string[] prefs)
        {
            prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
            File.WriteAllLines(prefsPath, prefs);
            output = new StringWriter();
            Console.SetOut(output);
            Example.Shell.Start(scene, language, prefsPath);
        }

        public static void Run(params string[] lines)
        {
            foreach (string line in lines) Example.Shell.Run(line);
        }

        public static GameObject Obj(string name)
        {
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>(true)) if (go.name == name) return go;
            throw new ArgumentException("no object named " + name);
        }

        public static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }

        /// <summary>The output lines since the last call.</summary>
        public static string Said()
        {
            string said = output.ToString();
            output.GetStringBuilder().Clear();
            return said;
        }
    }
}
