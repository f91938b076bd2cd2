/*
 * Sets the linked enemy's CrazyCont.OnGround while this trigger overlaps a Ground-tagged collider
 * and clears it on exit.
 */
using UnityEngine;

public class CrazyGround : MonoBehaviour
{
    public GameObject enemy;
	void OnTriggerStay2D (Collider2D col) {
		if (col.tag == "Ground") {
			enemy.GetComponent<CrazyCont>().OnGround = true;
        }
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.tag == "Ground") {
			enemy.GetComponent<CrazyCont>().OnGround = false;
		}
	}
}
