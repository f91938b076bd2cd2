/*
 * Calls AGR on the linked EliteExecCont when a Hero-tagged collider enters, unless agr is already
 * set.
 */
using UnityEngine;

public class EliteExecAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<EliteExecCont>().agr)
        {
            enemy.GetComponent<EliteExecCont>().AGR();
        }
    }
}
