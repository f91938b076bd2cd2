/*
 * Trigger sensor that sets the linked enemy's ArcherCont.OnGround true while overlapping a
 * Ground-tagged collider, and false on leaving it.
 */
using UnityEngine;

public class ArcherGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ArcherCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ArcherCont>().OnGround = false;
        }
    }
}
