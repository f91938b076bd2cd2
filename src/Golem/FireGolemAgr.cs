/*
 * Calls AGR on the enemy's FireGolemCont when a Hero-tagged collider enters this trigger and its
 * agr flag is still false.
 */
using UnityEngine;

public class FireGolemAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<FireGolemCont>().agr)
        {
            enemy.GetComponent<FireGolemCont>().AGR();
        }
    }
}
