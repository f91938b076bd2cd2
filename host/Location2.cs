using UnityEngine;

// Scene 2: what it holds (see host/Locations.cs).
public partial class Location
{
    void Location2()
    {
        WayOn(300);
    }
}
