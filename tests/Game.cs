using System;
using System.IO;
using UnityEngine;

// Starts the game as the host does, on a fresh PlayerPrefs file, for one test.
public static class Game
{
    public static void Fresh()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        PlayerPrefs.Reload();
        Runtime.errors.Clear();
        AudioSource.played.Clear();
        UnityEngine.Random.InitState(1);
    }

    // Loads a scene as the host does; prefs already set are kept.
    public static void Load(int scene)
    {
        Scenes.Register();
        Runtime.Load(scene);
    }

    // The first location after one frame, on fresh prefs.
    public static Location Location()
    {
        Fresh();
        Load(Scenes.FirstLocation);
        Program.Run(1);
        return global::Location.current;
    }
}
