/*
 * While a Hero-tagged collider is inside this trigger, the box and/or polygon collider chosen by
 * the flags is enabled on obj, and it is disabled again when the hero leaves.
 */
using UnityEngine;

public class ActiveCollider : MonoBehaviour {

	public GameObject obj;
	public bool boxColl;
	public bool polygonColl;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Hero") {
			if (boxColl) {
				obj.GetComponent<BoxCollider2D> ().enabled = true;
			}
			if (polygonColl) {
				obj.GetComponent<PolygonCollider2D> ().enabled = true;
			}
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.tag == "Hero") {
			if (boxColl) {
				obj.GetComponent<BoxCollider2D> ().enabled = false;
			}
			if (polygonColl) {
				obj.GetComponent<PolygonCollider2D> ().enabled = false;
			}
		}
	}
}
