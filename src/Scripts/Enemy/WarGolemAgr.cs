/*
 * Trigger that calls AGR on the linked enemy's WarGolemCont when a Hero-tagged collider enters,
 * unless agr is already true.
 */
using UnityEngine;

public class WarGolemAgr : MonoBehaviour
{
    public GameObject enemy;

	void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<WarGolemCont>().agr == false)
        {
            enemy.GetComponent<WarGolemCont>().AGR();
        }
    }
}
