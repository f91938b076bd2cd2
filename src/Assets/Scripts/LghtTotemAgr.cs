/*
 * Aggroes the linked totem controller once, when a Hero-tagged collider enters this trigger.
 */
using UnityEngine;

public class LghtTotemAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<LghtTotemCont>().agr == false)
        {
            enemy.GetComponent<LghtTotemCont>().AGR();
        }
    }
}
