/*
 * Sets the enemy's ArtugisCont OnGround flag while this trigger touches a Ground-tagged collider,
 * and clears it on exit.
 */
using UnityEngine;
public class ArtugisGround : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
            enemy.GetComponent<ArtugisCont>().OnGround = true;
    }
    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving one Ground collider clears the flag while another may still overlap; the next
        // stay call sets it again.
        if(col.tag == "Ground")
            enemy.GetComponent<ArtugisCont>().OnGround = false;
    }
}
