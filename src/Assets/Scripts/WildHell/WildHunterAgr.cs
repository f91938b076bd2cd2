/*
 * When a Hero-tagged collider enters this trigger and the linked enemy's agr flag is false, AGR is
 * called.
 */
using UnityEngine;

public class WildHunterAgr : MonoBehaviour
{
   public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<WildHungerCont>().agr == false)
        {
           enemy.GetComponent<WildHungerCont>().AGR();
            // This trigger object is then destroyed, so it fires at most once.
            Destroy(gameObject);
        }
    }
}
