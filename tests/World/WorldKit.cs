using System;
using UnityEngine;

// The shared set-up for the world tests: the pieces of the persistent world placed in the
// level of scene 1 (an object with a trigger, an Animator and the piece's script), the hero
// put somewhere, a strike of the weapon, and the game started again from what was saved.
public static class WorldKit
{
    // A piece of the world at (x, y): a trigger box, an Animator, the script with its hero.
    public static T Piece<T>(Location l, string name, float x, float y = 1, float w = 1, float h = 2) where T : MonoBehaviour, new()
    {
        GameObject go = Build.Obj(name, l.level, x, y);
        Build.Box(go, w, h, true);
        Build.Add<Animator>(go);
        T piece = Build.Add<T>(go);
        var hero = typeof(T).GetField("hero");
        if (hero != null) hero.SetValue(piece, l.hero);
        Build.FillAssets(piece);
        return piece;
    }

    // The hero standing at x, facing right.
    public static void Put(Location l, float x)
    {
        l.hero.transform.position = new Vector3(x, 1, 0);
        l.hero.transform.rotation = Quaternion.identity;
        Program.Run(2);
    }

    // A strike of the weapon (G): the swing's clip switches the weapon collider on.
    public static void Strike()
    {
        Program.Press(KeyCode.G);
        Program.Wait(1);
    }

    // The game started again, as after quitting: the prefs read back from their file, scene 1
    // loaded, what the case adds put back before its first frame.
    public static Location Restart(Action<Location> add = null)
    {
        PlayerPrefs.Reload();
        Game.Load(Scenes.FirstLocation);
        if (add != null) add(Location.current);
        Program.Run(1);
        return Location.current;
    }
}
