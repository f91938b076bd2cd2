/*
 * Calls the linked enemy's EliteMageCont.AGR when a Hero-tagged collider enters, skipping the call
 * while agr is already true.
 */
using UnityEngine;

public class EliteMageAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<EliteMageCont>().agr)
        {
            enemy.GetComponent<EliteMageCont>().AGR();
        }
    }
}
