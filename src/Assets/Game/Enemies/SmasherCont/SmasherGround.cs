/*
 * Keeps the linked SmasherCont's OnGround flag in step with Ground-tagged colliders. It is set on
 * each physics step of overlap and cleared on exit.
 */
using UnityEngine;

public class SmasherGround : MonoBehaviour {
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col) {
        if (col.tag == "Ground") {
            enemy.GetComponent<SmasherCont>().OnGround = true;
        }
    }
    /// <summary>
    /// Leaving any one Ground collider clears the flag even if another still overlaps, until the
    /// next stay event sets it again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col) {
        if (col.tag == "Ground") {
            enemy.GetComponent<SmasherCont>().OnGround = false;
        }
    }
}
