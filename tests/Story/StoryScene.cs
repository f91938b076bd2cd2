using System;
using UnityEngine;
using UnityEngine.UI;

// What the story, sound and ad tests share: scene 1 loaded on the prefs as they are, with what
// a case adds before the scene's first frame, and the system language set for a case.
public static class StoryScene
{
    /// <summary>
    /// The case's additions run after the scene is loaded and before Program.Run(1), so they are in
    /// place for the scene's first frame.
    /// </summary>
    public static Location Load(Action<Location> add = null)
    {
        Game.Load(Scenes.FirstLocation);
        Location l = Location.current;
        if (add != null) add(l);
        Program.Run(1);
        return l;
    }

    public static Location Fresh(Action<Location> add = null)
    {
        Game.Fresh();
        return Load(add);
    }

    // The text of the active object of that name.
    public static Text Text(string name)
    {
        GameObject o = Game.Shown(name);
        // Null when no active object has that name.
        return o == null ? null : o.GetComponent<Text>();
    }

    // Walks the hero right (or left) for a while.
    public static void Walk(float seconds, bool right = true)
    {
        Program.Hold(right ? KeyCode.RightArrow : KeyCode.LeftArrow, seconds);
    }
}
