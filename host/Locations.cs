using System;
using System.Collections.Generic;
using UnityEngine;

// What each location holds, placed on the builders of the enemies, bosses, world pieces and
// story: scene 1 beyond its first room (host/Location.cs), and the further locations, each a
// long level east of its start (the save point at x = 5, the teleport at x = 15) that ends in
// the way on to the next one. The README's tables give the x of each piece.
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

    void FirstLocation()
    {
    }

    void Location2()
    {
        WayOn(300);
    }

    void Location3()
    {
        WayOn(300);
    }

    void Location4()
    {
        WayOn(300);
    }

    void Location5()
    {
    }
}
