/*
 * Calls AGR on the linked enemy's iceFearCont when a Hero-tagged collider enters, skipping it
 * while agr is already true.
 */
using UnityEngine;

public class iceFearAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Hero")
        {
            if (enemy.GetComponent<iceFearCont>().agr == false)
            {
                enemy.GetComponent<iceFearCont>().AGR();
            }
        }
    }
}
