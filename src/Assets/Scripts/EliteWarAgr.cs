/*
 * Calls the linked EliteWarCont's AGR when a Hero-tagged collider enters, but only while its agr
 * flag is false.
 */
using UnityEngine;

public class EliteWarAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<EliteWarCont>().agr == false)
        {
            enemy.GetComponent<EliteWarCont>().AGR();
        }
    }
}
