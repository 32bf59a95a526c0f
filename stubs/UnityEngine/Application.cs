// Stand-in for the Unity engine: application control, time, logging, saved preferences and the ad plug-in's Java bridge.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // Switches level at the end of the frame.
        public static void LoadLevel(string name) { Runtime.levelToLoad = name; }
        public static void Quit() { Runtime.QuitRequested = true; Runtime.Print("quit"); }
        // Only notes the address: there is no network here.
        public static void OpenURL(string url) { Runtime.Print("open: " + url); }
    }

    public static class Time
    {
        public static float deltaTime { get { return Runtime.Step; } }
        public static float time { get { return (float)Runtime.time; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Runtime.Print("log: " + message); }
    }

    // Kept in the file the host names, between runs.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string file;

        internal static string File
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (value == null || !System.IO.File.Exists(value)) return;
                foreach (string line in System.IO.File.ReadAllLines(value))
                {
                    string[] part = line.Split('\t');
                    if (part.Length == 3) values[part[0]] = part[1] == "int" ? (object)int.Parse(part[2]) : part[2];
                }
            }
        }

        internal static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value; Save(); }

        static void Save()
        {
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
                lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
            System.IO.File.WriteAllLines(file, lines);
        }
    }

    // The ad plug-in's stand-in: it loads no ad service and only keeps the class name.
    public class AndroidJavaObject
    {
        public readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Runtime.Print("ad plug-in: stand-in object created, no ads loaded");
        }
    }
}
