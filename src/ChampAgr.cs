/*
 * A trigger zone that, when a Hero-tagged collider enters, calls AGR on the linked enemy's
 * ChampCont and destroys itself.
 */
using UnityEngine;

public class ChampAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        // If the enemy's agr is already true, nothing happens and this trigger object stays in the
        // scene.
        if (col.tag == "Hero" && enemy.GetComponent<ChampCont>().agr == false)
        {
            enemy.GetComponent<ChampCont>().AGR();
            Destroy(gameObject);
        }
    }
}
