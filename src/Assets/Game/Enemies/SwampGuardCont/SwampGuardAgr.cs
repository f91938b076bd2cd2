/*
 * Calls AGR on the linked SwampGuardCont when a Hero-tagged collider enters, unless agr is already
 * true.
 */
using UnityEngine;

public class SwampGuardAgr : MonoBehaviour {
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Hero" && !enemy.GetComponent<SwampGuardCont>().agr) {
            enemy.GetComponent<SwampGuardCont>().AGR();
        }
    }
}
