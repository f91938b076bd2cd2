using System;
using System.Linq;
using UnityEngine;

// What the second half's tests add to EnemyKit: the room with walls at its ends (the kinds that
// dash and leap stay in it) and the ghoul put away, a kind's builder by name, waiting until the
// hero and the enemy are out of their blows, and a second room for the hero to move into.
public static class SecondHalfKit
{
    public static Location Room(int diff = 2)
    {
        Location l = EnemyKit.Scene(diff);
        l.ghoul.SetActive(false);
        // Walls at x = -45 and 45 close the room, so a kind that dashes or leaps cannot run off
        // either end.
        foreach (float x in new[] { -45f, 45f }) Build.Box(Build.Obj("Wall", l.roomObjects, x, 10), 2, 22);
        return l;
    }

    public static Func<Location, float, float, GameObject> Builder(string kind)
    {
        // The kind's name must be a public static method of Enemies taking (Location, float,
        // float) and returning a GameObject; any other name makes CreateDelegate throw.
        return (Func<Location, float, float, GameObject>)Delegate.CreateDelegate(typeof(Func<Location, float, float, GameObject>), typeof(Enemies).GetMethod(kind));
    }

    // Until an attack of the enemy's is over: it is back in its cooldown, and the hero stands.
    public static bool Calm(Location l, GameObject e, float seconds = 8)
    {
        // A kind with no cooldown field passes the first wait at once, and in the second wait
        // counts as in its cooldown, so only the hero is waited on.
        return Game.Until(() => !Is(e, "cooldown", false), seconds)
            && Game.Until(() => !l.controller.damageTaken && !l.controller.attack && Is(e, "cooldown", true), seconds);
    }

    // A field of the kind's controller, where it has one (else `otherwise`).
    public static bool Is(GameObject e, string field, bool otherwise = false)
    {
        MonoBehaviour c = EnemyKit.Cont(e);
        var f = c.GetType().GetField(field);
        // Only a bool field can be read this way; unboxing any other type throws.
        return f == null ? otherwise : (bool)f.GetValue(c);
    }

    public static void Set(GameObject e, string field, object value)
    {
        MonoBehaviour c = EnemyKit.Cont(e);
        // Unlike Is, a missing field throws here, because GetField gives null.
        c.GetType().GetField(field).SetValue(c, value);
    }

    public static void Call(GameObject e, string method, params object[] args)
    {
        MonoBehaviour c = EnemyKit.Cont(e);
        c.GetType().GetMethod(method).Invoke(c, args);
    }

    // The hero goes on into a second room (HeroStats.nextRoomObjects), as a room change does.
    public static GameObject NextRoom(Location l)
    {
        var room = Build.Obj("Room2");
        Build.Add<LinkToObjects>(room).Obj_1 = Build.Obj("Room2Objects", room);
        l.stats.nextRoomObjects = room;
        return room;
    }

    // The live objects carrying a component, under a parent.
    public static T[] Under<T>(GameObject parent) where T : Component
    {
        // Only direct children count; deeper descendants are left out.
        return Runtime.Objects.Where(g => g.transform.parent == parent.transform && g.GetComponent<T>() != null)
            .Select(g => g.GetComponent<T>()).ToArray();
    }

    public static int Count(string name)
    {
        // Only active instantiated copies count, since Unity names each copy "<name>(Clone)".
        return Runtime.Objects.Count(g => g.name == name + "(Clone)" && g.activeInHierarchy);
    }
}
