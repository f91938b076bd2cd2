/*
 * When a Hero-tagged collider enters, aggroes the linked citizen unless already agr.
 */
using UnityEngine;

public class CitizenAgr : MonoBehaviour {

	public GameObject enemy;

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Hero" && !enemy.GetComponent<CitizenCont>().agr) {
			enemy.GetComponent<CitizenCont>().AGR();
		}
	}
}
