/*
 * Mirrors this trigger's contact with Ground-tagged colliders into the OnGround flag of the
 * ToxicCont on the enemy object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToxicGround : MonoBehaviour //триггер при столкновении с предметом
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ToxicCont>().OnGround = true;
        }
    }

    /// <summary>
    /// If another Ground collider still overlaps, OnTriggerStay2D sets the flag again on the next
    /// physics step.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ToxicCont>().OnGround = false;
        }
    }
}
