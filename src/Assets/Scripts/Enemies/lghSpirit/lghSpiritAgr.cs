/*
 * Calls AGR on the linked enemy when a Hero-tagged collider enters, but only while its agr flag is
 * false.
 */
using UnityEngine;

public class lghSpiritAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Hero" && !enemy.GetComponent<lghSpiritCont>().agr)
        {
            enemy.GetComponent<lghSpiritCont>().AGR();
        }
    }
}
