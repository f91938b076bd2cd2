/*
 * Calls the enemy's ToxicCont.AGR when the hero enters, unless its agr flag is already set.
 */
using UnityEngine;

public class ToxicAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<ToxicCont>().agr)
        {
            enemy.GetComponent<ToxicCont>().AGR();
        }
    }
}
