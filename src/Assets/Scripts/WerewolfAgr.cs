/*
 * Calls AGR on the enemy's WerewolfCont when a Hero-tagged collider enters this trigger while agr
 * is false.
 */
using UnityEngine;

public class WerewolfAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<WerewolfCont>().agr == false)
        {
            enemy.GetComponent<WerewolfCont>().AGR();
        }
    }
}
