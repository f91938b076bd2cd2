/*
 * Keeps the enemy's GhoulCont OnGround flag in step with this trigger touching colliders tagged
 * Ground.
 */
using UnityEngine;

public class GhoulGround : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerStay2D(Collider2D col)
    {

        if (col.tag == "Ground")
        {
            enemy.GetComponent<GhoulCont>().OnGround = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {

        if (col.tag == "Ground")
        {
            // Leaving any one Ground collider clears the flag, even while another still overlaps.
            enemy.GetComponent<GhoulCont>().OnGround = false;
        }
    }
}
