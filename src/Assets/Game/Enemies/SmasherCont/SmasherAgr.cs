/*
 * Calls AGR on the linked SmasherCont when a Hero-tagged collider enters, skipping the call while
 * agr is already true.
 */
using UnityEngine;

public class SmasherAgr : MonoBehaviour {
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Hero" && !enemy.GetComponent<SmasherCont>().agr) {
            enemy.GetComponent<SmasherCont>().AGR();
        }
    }
}
