/*
 * When a Hero-tagged collider enters this trigger, calls AGR on the enemy's DissectedCont if it is
 * not yet aggressive.
 */
using UnityEngine;

public class DissectedAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Hero")
        {
            if(enemy.GetComponent<DissectedCont>().agr == false)
            {
                enemy.GetComponent<DissectedCont>().AGR();
            }
        }
    }
}
