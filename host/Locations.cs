using System;
using System.Collections.Generic;
using UnityEngine;

// What each location holds, placed on the builders of the enemies, bosses, world pieces and
// story (host/Location1.cs ... host/Location5.cs): scene 1 beyond its first room, and the
// further locations, each a long level east of its start (the save point at x = 5, the
// teleport at x = 15) that ends in the way on to the next one. What a location holds is kept
// in its level, so that it stays when a door remakes the room (TransRoom); the room keeps what
// the enemies drop. The README's tables give the x of each piece.
public partial class Location
{
    static readonly Dictionary<int, Action<Location>> Places = new Dictionary<int, Action<Location>>
    {
        { Scenes.FirstLocation, l => l.FirstLocation() },
        { 2, l => l.Location2() },
        { 3, l => l.Location3() },
        { 4, l => l.Location4() },
        { 5, l => l.Location5() },
    };

    // The doors into the bosses' arenas; MakeWorld gives them the room to remake.
    List<TransRoom> arenaDoors = new List<TransRoom>();

    // Places what the location holds, in its level (the builders build in roomObjects).
    void Place()
    {
        GameObject objects = roomObjects;
        roomObjects = level;
        Places[scene](this);
        roomObjects = objects;
    }

    // A regular enemy placed by its builder; the save point keeps it (its bestiary page is
    // loaded when the save point loads its enemies), while it has room for it.
    public GameObject Enemy(Func<Location, float, float, GameObject> build, float x, float y = 1)
    {
        GameObject e = build(this, x, y);
        if (savePoint.enemy_10 == null) Keep("enemy_", e);
        return e;
    }

    // A boss in its arena at x (host/Bosses.cs), started as its scripts start it. The hero
    // comes in by a door before the arena's west wall that takes him to the arena's spot (the
    // walls keep the fight in); the door is part of the boss's room, gone with its walls once
    // the boss is dead. The save point keeps the arena (its plot object), which a load after
    // the boss's death finds gone.
    public GameObject Boss(Func<Location, float, bool, GameObject> build, float x)
    {
        GameObject boss = build(this, x, false);
        GameObject arena = boss.transform.parent.gameObject;
        foreach (MonoBehaviour m in boss.GetComponents<MonoBehaviour>())
        {
            var bossRoom = m.GetType().GetField("bossRoom");
            if (bossRoom == null) continue;
            var door = Door(boss.name + "Door", (GameObject)bossRoom.GetValue(m), x - 88, null, x - 20);
            arenaDoors.Add(door.GetComponent<TransRoom>());
        }
        Keep("plot_", arena);
        return boss;
    }
}
