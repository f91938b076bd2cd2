/*
 * When a Hero-tagged collider enters this trigger, the linked enemy's AGR is called if its agr
 * flag is false.
 */
using UnityEngine;

public class ArcherAgr : MonoBehaviour
{
  public GameObject enemy;
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && enemy.GetComponent<ArcherCont>().agr == false)
        {
           enemy.GetComponent<ArcherCont>().AGR();
        }
    }
}
