/*
 * Ground sensor: holds the enemy's CitizenCont.OnGround true while this trigger touches a
 * Ground-tagged collider, and clears it when one leaves.
 */
using UnityEngine;

public class CitizenGround : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<CitizenCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<CitizenCont>().OnGround = false;
        }
    }
}
