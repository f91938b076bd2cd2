/*
 * Tracks whether the linked enemy touches ground, through its iceDogCont.OnGround flag.
 */
using UnityEngine;

public class iceDogGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<iceDogCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            // Leaving any one Ground collider clears the flag even if another still overlaps,
            // until a stay callback sets it again.
            enemy.GetComponent<iceDogCont>().OnGround = false;
        }
    }
}
