using System;
using UnityEngine;

// The shared set-up for the world tests (their pieces built by Location.Piece in the level of
// scene 1): the hero put somewhere, a strike of the weapon, and the game started again from
// what was saved.
public static class WorldKit
{
    // The hero standing at x, facing right.
    public static void Put(Location l, float x)
    {
        l.hero.transform.position = new Vector3(x, 1, 0);
        // The identity rotation faces him right.
        l.hero.transform.rotation = Quaternion.identity;
        // Two frames run at the new place before the caller's asserts.
        Program.Run(2);
    }

    // A strike of the weapon (G): the swing's clip switches the weapon collider on.
    public static void Strike()
    {
        Program.Press(KeyCode.G);
        // One second for the swing.
        Program.Wait(1);
    }

    // The game started again, as after quitting: the prefs read back from their file, scene 1
    // loaded, what the case adds put back before its first frame.
    public static Location Restart(Action<Location> add = null)
    {
        // Prefs set since they were last written to file are dropped, so only saved state remains.
        PlayerPrefs.Reload();
        Game.Load(Scenes.FirstLocation);
        // Runs before the first frame.
        if (add != null) add(Location.current);
        Program.Run(1);
        return Location.current;
    }
}
