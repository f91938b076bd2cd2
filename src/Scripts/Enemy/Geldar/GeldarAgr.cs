/*
 * Calls the enemy's GeldarCont.AGR on Hero contact while agr is false, then destroys this trigger
 * object.
 */
using UnityEngine;

public class GeldarAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        GeldarCont b = enemy.GetComponent<GeldarCont>();
        if (col.tag == "Hero" && !b.agr)
        {
            b.AGR();
            Destroy(this.gameObject);
        }
    }
}
