using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts' statics and the engine's state are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with its own prefs file, and types commands.</summary>
static class Game
{
    public static string PrefsPath;

    public static void Start()
    {
        PrefsPath = Path.Combine(Path.GetTempPath(), "schoolbus-tests", Guid.NewGuid() + ".txt");
        Scenes.Start(PrefsPath);
        Run("frames 1");
    }

    /// <summary>A new start of the game on the same prefs file, as after quitting.</summary>
    public static void Restart()
    {
        Scenes.Start(PrefsPath);
        Run("frames 1");
    }

    /// <summary>Starts the game in level n, as the picker loads it.</summary>
    public static void Level(int n)
    {
        Start();
        Application.LoadLevel(n);
        Run("frames 2");
    }

    public static string Run(params string[] lines) => string.Join("\n", lines.Select(Shell.Run));
    public static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    public static bool Drawn(string art) => Engine.DrawList.Any(d => d.Art == art);
}
