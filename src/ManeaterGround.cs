/*
 * Sets the enemy's ManeaterCont.OnGround flag from trigger contacts. It is true on every physics
 * step while a Ground-tagged collider overlaps, and false when one leaves.
 */
using UnityEngine;

public class ManeaterGround : MonoBehaviour
{
    public GameObject enemy;
    
    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<ManeaterCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<ManeaterCont>().OnGround = false;
        }
    }
}
