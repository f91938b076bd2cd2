/*
 * Mirrors this trigger's contact with colliders tagged Ground into the enemy's
 * BerserkCont.OnGround: true while touching, false on exit.
 */
using UnityEngine;

public class BerserkGround : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<BerserkCont>().OnGround = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<BerserkCont>().OnGround = false;
        }
    }
}
