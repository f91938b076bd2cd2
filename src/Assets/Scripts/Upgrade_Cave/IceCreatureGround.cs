/*
 * Syncs the enemy's IceCreatureCont.OnGround flag with overlap against Ground-tagged colliders.
 */
using UnityEngine;

public class IceCreatureGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<IceCreatureCont>().OnGround = true;
        }
    }
    /// <summary>
    /// Leaving one Ground collider clears the flag until a stay event from another overlapping one
    /// sets it again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<IceCreatureCont>().OnGround = false;
        }
    }
}
