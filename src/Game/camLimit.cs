/*
 * While the hero stays in this trigger, camera following is turned off on each axis selected by x
 * and y, and leaving turns it back on. Stay re-sends false every physics step, so an overlapping
 * zone turns following off again after another zone's exit.
 */
using UnityEngine;

public class camLimit : MonoBehaviour
{
    public bool x;
    public bool y;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            if (x) { col.GetComponent<HeroController>().camFollowX = false; } 
            if (y) { col.GetComponent<HeroController>().camFollowY = false; }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            if (x) { col.GetComponent<HeroController>().camFollowX = true; }
            if (y) { col.GetComponent<HeroController>().camFollowY = true; }
        }
    }
}
