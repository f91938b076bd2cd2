/*
 * Makes the linked ghoul aggressive once, when a collider tagged Hero enters this trigger.
 */
using UnityEngine;

public class GhoulAgr : MonoBehaviour
{
public GameObject enemy;

private void OnTriggerEnter2D(Collider2D col)
    {
    if (col.tag == "Hero")
        {
        if (enemy.GetComponent<GhoulCont>().agr == false)
            enemy.GetComponent<GhoulCont>().AGR();
        }
    }
}
