/*
 * Sets OnGround on the enemy's FencerCont while this trigger overlaps a collider tagged Ground.
 */
using UnityEngine;

public class FencerGround : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<FencerCont>().OnGround = true;
        }
    }
    /// <summary>
    /// Clears OnGround when a Ground collider leaves the trigger.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<FencerCont>().OnGround = false;
        }
    }
}
