/*
 * Calls the linked BerserkCont's AGR when a Hero-tagged collider enters, unless its agr flag is
 * already set.
 */
using UnityEngine;

public class BerserkAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<BerserkCont>().agr)
        {
            enemy.GetComponent<BerserkCont>().AGR();
        }
    }
}
