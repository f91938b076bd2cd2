/*
 * Calls the giant's AGR when a Hero-tagged collider enters this trigger while agr is still false.
 */
using UnityEngine;

public class GiantAgr : MonoBehaviour
{

    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<GiantCont>().agr == false)
        {
            enemy.GetComponent<GiantCont>().AGR();
        }
    }
}
