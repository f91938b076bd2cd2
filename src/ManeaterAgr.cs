/*
 * Trigger that starts the linked ManeaterCont's aggro when a Hero-tagged collider first enters,
 * then destroys itself.
 */
using UnityEngine;

public class ManeaterAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<ManeaterCont>().agr)
        {
            enemy.GetComponent<ManeaterCont>().AGR();
            Destroy(gameObject);
        }
    }
}
