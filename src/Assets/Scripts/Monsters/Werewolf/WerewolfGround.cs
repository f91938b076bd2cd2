/*
 * Copies this trigger's contact with colliders tagged Ground into the enemy's WerewolfCont
 * OnGround flag.
 */
using UnityEngine;

public class WerewolfGround : MonoBehaviour
{
    public GameObject enemy;

    /// <summary>
    /// Runs on each physics step during overlap, so it sets the flag back to true after another
    /// ground collider's exit has cleared it.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<WerewolfCont>().OnGround = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<WerewolfCont>().OnGround = false;
        }
    }
}
