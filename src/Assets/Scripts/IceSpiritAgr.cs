/*
 * When a "Hero"-tagged collider enters this trigger, it calls AGR on the enemy's IceSpiritCont
 * unless its agr is already true.
 */
using UnityEngine;

public class IceSpiritAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<IceSpiritCont>().agr == false)
        {
            enemy.GetComponent<IceSpiritCont>().AGR();
        }
    }
}
