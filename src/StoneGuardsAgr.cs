/*
 * Trigger zone that starts the boss fight once. When the hero enters while the boss is not
 * aggroed, it calls AGR and destroys itself.
 */
using UnityEngine;

public class StoneGuardsAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<StoneGuardsCont>().agr == false)
        {
            enemy.GetComponent<StoneGuardsCont>().AGR();
            Destroy(gameObject);
        }
    }
}
