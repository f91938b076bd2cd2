/*
 * Keeps the enemy's OnGround flag in step with this trigger: it is set true each physics step
 * while a Ground-tagged collider stays inside, and false when one leaves.
 */
using UnityEngine;

public class EliteWarGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<EliteWarCont>().OnGround = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<EliteWarCont>().OnGround = false;
        }
    }
}
