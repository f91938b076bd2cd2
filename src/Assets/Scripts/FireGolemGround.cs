/*
 * Sets the linked enemy's FireGolemCont.OnGround while a Ground-tagged collider overlaps this
 * trigger.
 */
using UnityEngine;

public class FireGolemGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<FireGolemCont>().OnGround = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        // Leaving one Ground collider clears the flag though another may still overlap, until the
        // next stay callback.
        if (col.tag == "Ground")
        {
            enemy.GetComponent<FireGolemCont>().OnGround = false;
        }
    }
}
