/*
 * Calls AGR on the linked enemy's FrostbittenCont when a collider tagged Hero enters this trigger.
 */
using UnityEngine;

public class FrostbittenAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            // Skips the call when agr is already true.
            if (enemy.GetComponent<FrostbittenCont>().agr == false)
            {
                enemy.GetComponent<FrostbittenCont>().AGR();
            }
        }
    }
}
