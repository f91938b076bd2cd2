/*
 * When an object tagged Hero enters this trigger and the linked enemy's CrazyCont agr flag is
 * false, calls AGR on it and destroys this object.
 */
using UnityEngine;
public class CrazyAg : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Hero" && enemy.GetComponent<CrazyCont>().agr == false)
        {
            enemy.GetComponent<CrazyCont>().AGR();
            // Removing the trigger object stops it from calling AGR again on later entries.
            Destroy(this.gameObject);
        }
    }
}
