/*
 * Keeps the linked enemy's EliteMageCont.OnGround flag in step with this trigger touching
 * Ground-tagged colliders.
 */
using UnityEngine;

public class EliteMageGround : MonoBehaviour
{
    public GameObject enemy;

    //--GROUND--
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<EliteMageCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            // Another Ground collider still overlapping sets it true again on the next stay
            // callback.
            enemy.GetComponent<EliteMageCont>().OnGround = false;
        }
    }
}
