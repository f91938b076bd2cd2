using UnityEngine;

// Scene 5: what it holds (see host/Locations.cs).
public partial class Location
{
    void Location5()
    {
        length = 300;
    }
}
