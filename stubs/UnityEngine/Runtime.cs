// Stands in for the Unity engine's runtime services: time, audio volume, maths, the log, the
// application, key input and PlayerPrefs (kept in a plain file, as a phone keeps them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>
        /// The frame's time times timeScale, so 0 while paused.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Debug.Log("Application quits");
            quitting?.Invoke();
        }

        /// <summary>
        /// There is no browser here: the address is written instead.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// The key the host holds down for the frame it runs.
        /// </summary>
        public static KeyCode HeldKey;

        public static bool GetKey(KeyCode key)
        {
            return key != KeyCode.None && key == HeldKey;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string loadedPath;

        /// <summary>
        /// The file named by PLAYERPREFS_FILE, else PlayerPrefs.txt in the working folder.
        /// </summary>
        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        public static int GetInt(string key)
        {
            Load();
            return values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(entry => entry.Key + "=" + entry.Value));
        }

        static void Load()
        {
            if (loadedPath == FilePath)
                return;
            loadedPath = FilePath;
            values.Clear();
            if (File.Exists(loadedPath))
                foreach (var line in File.ReadAllLines(loadedPath))
                {
                    var split = line.LastIndexOf('=');
                    values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                }
        }
    }
}
