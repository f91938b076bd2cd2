/*
 * Sets the linked FrostbittenCont's OnGround to true while this trigger touches a collider tagged
 * Ground, and to false when one leaves.
 */
using UnityEngine;

public class FrostbittenGround : MonoBehaviour
{
public GameObject enemy;

private void OnTriggerStay2D(Collider2D col)
    {
    if (col.tag == "Ground")
        {
        enemy.GetComponent<FrostbittenCont>().OnGround = true;
        }
    }

private void OnTriggerExit2D(Collider2D col)
    {
    if (col.tag == "Ground")
        {
        enemy.GetComponent<FrostbittenCont>().OnGround = false;
        }
    }

}
