using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;

// Starts the game as the host does, on a fresh PlayerPrefs file, for one test.
public static class Game
{
    // Past the story's start unless told (the plot keys that a save after the tutorial holds:
    // the prologue played, its help and the sword's shown), as most cases have it.
    public static void Fresh(bool pastTheStart = true)
    {
        // Each call points PlayerPrefs at a new empty temp file and reloads it, so no case sees
        // keys that another case wrote.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        PlayerPrefs.Reload();
        if (pastTheStart)
            foreach (string key in new[] { "Prolog", "HelpMove", "HelpJump", "HelpRoll", "HelpMenu", "SwordHelp" })
                PlayerPrefs.SetInt(key, 1);
        Runtime.errors.Clear();
        AudioSource.played.Clear();
        // A fixed seed makes random rolls, such as debuff chances, come out the same on every run.
        UnityEngine.Random.InitState(1);
        Input.Clear();
        Time.timeScale = 1;
        Advertisement.supported = Advertisement.ready = false;
        Advertisement.shown = 0;
    }

    // Loads a scene as the host does; prefs already set are kept.
    public static void Load(int scene)
    {
        Scenes.Register();
        Runtime.Load(scene);
    }

    // Runs frames until `done` holds, for at most that many seconds; says whether it held.
    public static bool Until(Func<bool> done, float seconds)
    {
        // At most seconds / Step frames run, and `done` is checked before each frame and once
        // after the last, so a condition that already holds costs no frame.
        for (int i = 0; i < seconds / Runtime.Step; i++)
        {
            if (done()) return true;
            Program.Run(1);
        }
        return done();
    }

    // In scene 1, walks up to the box at 8, strikes it open and walks over the sword in it.
    public static void TakeSword()
    {
        Transform hero = global::Location.current.hero.transform;
        Input.SetKey(KeyCode.RightArrow, true);
        Until(() => hero.position.x >= 5.5f, 2);
        Input.SetKey(KeyCode.RightArrow, false);
        Program.Press(KeyCode.G);
        // The 0.7 s lets the strike land and open the box before the hero walks on.
        Program.Wait(0.7f);
        Input.SetKey(KeyCode.RightArrow, true);
        Until(() => hero.position.x >= 8.5f, 1);
        Input.SetKey(KeyCode.RightArrow, false);
        Program.Run(1);
    }

    // The active object of that name.
    public static GameObject Shown(string name)
    {
        foreach (GameObject o in Runtime.Objects)
            if (o.name == name && o.activeInHierarchy) return o;
        // Only an active object counts; with none active, the result is null.
        return null;
    }

    // Runs a case under a system language (the LANG that Application.systemLanguage reads).
    public static void Language(string lang, Action run)
    {
        string was = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", lang);
        // The finally puts the old LANG back even when the case throws, so later cases keep their
        // language.
        try { run(); }
        finally { Environment.SetEnvironmentVariable("LANG", was); }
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
