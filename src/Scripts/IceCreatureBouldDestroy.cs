/*
 * Runs a timed sequence that startDestr begins. The hero loses control and its menus close, and
 * the camera is pinned at camPos. This object's Animator is enabled at 2 seconds, and blackBack's
 * "On" bool is switched on and off along the way. At 6.75 seconds the hero's camera following is
 * restored, and at 7.75 seconds control returns. SHAKESOUND and DESTRSOUND play clips through the
 * hero's HeroController.
 */
using UnityEngine;

public class IceCreatureBouldDestroy : MonoBehaviour {

	public GameObject hero;
	public GameObject blackBack;
	public Transform camPos;

	private float timer;
	private bool t,o;

	public AudioClip shake;
	private void Update () {
		if (t) {
			timer += Time.deltaTime;

			// Runs every frame from 0.75 s; after 6.75 s the block below overrides it within the
			// same frame.
			if (timer >= 0.75f) {
				hero.GetComponent<HeroController> ().camFollow = false;
				hero.GetComponent<HeroController> ().camFollowX = false;
				hero.GetComponent<HeroController> ().camFollowY = false;
				hero.GetComponent<HeroController> ().cam.transform.position = camPos.position;
			}
			if (timer >= 1f&&!o) {
				blackBack.GetComponent<Animator> ().SetBool ("On", false);
			}
			// o lets the Animator start only once, at 2 s, and stops the 1 s block from clearing
			// On after that.
			if (timer >= 2f&&!o) {
				GetComponent<Animator> ().enabled = true;
				o = true;
			}
			// On is true from 6 s to 7 s; from 7 s on the later block sets it false again each
			// frame.
			if (timer >= 6f) {
				blackBack.GetComponent<Animator> ().SetBool ("On", true);
			}
			if (timer >= 6.75f) {
				hero.GetComponent<HeroController> ().camFollow = true;
				hero.GetComponent<HeroController> ().camFollowX = true;
				hero.GetComponent<HeroController> ().camFollowY = true;
				hero.GetComponent<HeroController> ().cam.transform.position = new Vector3 (hero.GetComponent<HeroStats> ().centerHero.position.x, hero.GetComponent<HeroStats> ().centerHero.position.y, -42);
			}
			if (timer >= 7f) {
				blackBack.GetComponent<Animator> ().SetBool ("On", false);
			}
			// timer and o keep their values, so a later startDestr call runs every time-gated step
			// in one frame and ends at once.
			if (timer >= 7.75f) {
				hero.GetComponent<HeroController> ().contOn (true);
				hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().ControlObject.SetActive (true);


				t = false;
			}
		}
	}


	/// <summary>
	/// Freezes hero input and menus, then lets Update advance the timeline from timer's current
	/// value.
	/// </summary>
	public void startDestr(){
		hero.GetComponent<HeroController> ().cancelMoveSneak ();
		hero.GetComponent<HeroController> ().ControlOn = false;
		hero.GetComponent<HeroController> ().RollOff ();
		hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().offMenus ();
		t = true;

		blackBack.GetComponent<Animator> ().SetBool ("On", true);
	}
	public void SHAKESOUND(){
		hero.GetComponent<HeroController> ().play (shake);
	}
	public void DESTRSOUND(){
		hero.GetComponent<HeroController> ().play (hero.GetComponent<HeroController> ().iceBoulderDestroy);
	}

}
