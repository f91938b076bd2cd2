/*
 * Calls the enemy's iceDogCont.AGR when a Hero-tagged collider enters, unless its agr flag is
 * already set.
 */
using UnityEngine;

public class iceDogAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Hero" && !enemy.GetComponent<iceDogCont>().agr)
        {
            enemy.GetComponent<iceDogCont>().AGR();
        }
    }
}
