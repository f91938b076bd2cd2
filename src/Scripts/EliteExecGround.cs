/*
 * Sets the linked enemy's EliteExecCont.OnGround flag from this trigger's overlaps with colliders
 * tagged Ground.
 */
using UnityEngine;

public class EliteExecGround : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<EliteExecCont>().OnGround = true;
        }
    }
    /// <summary>
    /// Exit clears the flag; any Ground collider still overlapping sets it again on its next stay
    /// call.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<EliteExecCont>().OnGround = false;
        }
    }
}
