/*
 * When a Hero-tagged collider enters this trigger, the linked enemy's AGR is called if its agr
 * flag is false.
 */
using UnityEngine;

public class ArachnidAgr : MonoBehaviour
{
   public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<ArachnidCont>().agr == false)
        {
           enemy.GetComponent<ArachnidCont>().AGR();
        }
    }
}
