using UnityEngine;

// Scene 1: what it holds (see host/Locations.cs).
public partial class Location
{
    void FirstLocation()
    {
        WayOn(-300);
    }
}
