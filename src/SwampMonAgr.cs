/*
 * Trigger zone that aggroes the swamp monster once: a hero entering while it's idle calls AGR and
 * destroys the zone.
 */
using UnityEngine;

public class SwampMonAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<SwampMonCont>().agr == false)
        {
            enemy.GetComponent<SwampMonCont>().AGR();
            Destroy(gameObject);
        }
    }
}
