// Stand-in for the Unity engine's runtime services (not Unity's code): screen, clock, input,
// scene switching, saved prefs, resources, audio, logging and device calls, as the game's
// scripts use them. What reaches a device goes to Engine.Output for the host to show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    public static class Time
    {
        // Kept in double, as Unity does, so that the clock does not drift over a long level.
        internal static double clock, levelClock;
        public static float time => (float)clock;
        public static float timeSinceLevelLoad => (float)levelClock;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape, Delete }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public readonly int fingerId;
        /// <summary>Pixels from the bottom-left corner.</summary>
        public readonly Vector2 position;
        public readonly TouchPhase phase;
        public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
        internal Touch With(Vector2 position, TouchPhase phase) => new Touch(fingerId, position, phase);
    }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.held.Contains(name);
        public static bool GetKeyUp(string name) => Engine.up.Contains(name);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key.ToString().ToLowerInvariant());
        public static Touch[] touches => Engine.touches.ToArray();

        /// <summary>"Vertical" is 1 while the up key is held and -1 while the down key is.</summary>
        public static float GetAxis(string axisName) =>
            axisName == "Vertical" ? (GetKey("up") ? 1 : 0) - (GetKey("down") ? 1 : 0) : 0;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>The scene switches at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        public static void LoadLevel(string name) => LoadLevel(Engine.SceneIndex(name));
        public static void OpenURL(string url) => Engine.Output.Add("open URL " + url);

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Quitting = true;
            Engine.Output.Add("quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output.Add(message?.ToString() ?? "Null");
    }

    /// <summary>Saved ints, one "key=value" line each in the file at Engine.PrefsPath, which Save and
    /// quitting write.</summary>
    public static class PlayerPrefs
    {
        internal static string path;
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= path != null && File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Finds the placeholder files of Assets/Resources, copied beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string name)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", name);
            if (File.Exists(file + ".png")) return new Texture2D { name = name };
            if (File.Exists(file + ".wav")) return new AudioClip { name = name };
            if (File.Exists(file + ".ttf")) return new Font { name = name };
            return null;
        }
    }

    public class AudioClip : Object { }

    /// <summary>Keeps its state for the host to show; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float volume = 1;
        public readonly List<string> oneShots = new List<string>();
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip?.name);
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        /// <summary>Whether the loading spinner shows.</summary>
        public static bool spinning;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() => spinning = true;
        public static void StopActivityIndicator() => spinning = false;
    }

    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) =>
            Engine.drawing.Add(new DrawItem("Icon", name, null, new Rect(center.x, center.z, 0, 0), 0));
    }
}
