using UnityEngine;

// Scene 3: what it holds (see host/Locations.cs).
public partial class Location
{
    void Location3()
    {
        WayOn(300);
    }
}
