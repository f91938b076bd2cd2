/*
 * Keeps enemy's WarGolemCont.OnGround flag in step with overlaps against Ground-tagged colliders.
 */
using UnityEngine;

public class WarGolemGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {

        if (col.tag == "Ground")
        {
            enemy.GetComponent<WarGolemCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {

        if (col.tag == "Ground")
        {
            // Leaving one Ground collider clears the flag even if another still overlaps, until
            // the next stay call sets it again.
            enemy.GetComponent<WarGolemCont>().OnGround = false;
        }
    }

}
