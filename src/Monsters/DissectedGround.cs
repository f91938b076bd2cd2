/*
 * Keeps the linked enemy's OnGround true while a Ground-tagged collider stays in this trigger, and
 * clears it when one leaves.
 */
using UnityEngine;

public class DissectedGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<DissectedCont>().OnGround = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<DissectedCont>().OnGround = false;
        }
    }
}
