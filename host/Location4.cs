using UnityEngine;

// Scene 4: what it holds (see host/Locations.cs).
public partial class Location
{
    void Location4()
    {
        WayOn(300);
    }
}
