/*
 * Keeps the linked enemy's FireMageCont.OnGround flag in step with contact against colliders
 * tagged Ground.
 */
using UnityEngine;

public class FireMageGround : MonoBehaviour
{
    public GameObject enemy;

    /// <summary>
    /// Runs every physics step while overlapping, so true returns after one Ground collider exits
    /// while another still touches.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<FireMageCont>().OnGround = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<FireMageCont>().OnGround = false;
        }
    }
}
