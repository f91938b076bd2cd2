/*
 * Switches the camera's audio to the location music when the hero enters, then destroys itself.
 */
using UnityEngine;

public class AfterBossMusic : MonoBehaviour {

	public AudioSource cam;
	public AudioClip LocMusic;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Hero") {
			cam.clip = LocMusic;
			cam.enabled = true;
			Destroy (this.gameObject);
		}
	}
}
