/*
 * When a collider tagged Hero enters this trigger, calls AGR on the linked enemy's ReaperCont if
 * it is not aggroed yet.
 */
using UnityEngine;

public class ReaperAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<ReaperCont>().agr == false)
        {
            enemy.GetComponent<ReaperCont>().AGR();
        }
    }
}
