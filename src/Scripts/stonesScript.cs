/*
 * A Weapon-tagged trigger opens the stone and starts a 10-second sequence. From 0.25 s the hero
 * loses control and camera follow. From 0.9 s the follow target sits on stonePlatform, and at 10 s
 * control returns. saveStone stores stoneName in PlayerPrefs, which Start restores as LoadActive.
 */
using UnityEngine;

public class stonesScript : MonoBehaviour {

	public GameObject hero;
	public string stoneName;
	public AudioClip slam;
	public GameObject stonePlatform;

	public bool isOpen;
	private bool t, o;
	private float timer;

	private void Start(){
		if (PlayerPrefs.HasKey (stoneName)) {
			GetComponent<Animator> ().SetBool ("LoadActive", true);
			isOpen = true;
		}

	}

	private void Update () {

		if (t) {
			timer += Time.deltaTime;

			// o limits the control lockout to the first frame past 0.25 s.
			if (timer >= 0.25f&&!o) {
				hero.GetComponent<HeroController> ().cancelMoveSneak ();
				hero.GetComponent<HeroController> ().ControlOn = false;
				hero.GetComponent<HeroController> ().RollOff ();
				hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().offMenus ();
				hero.GetComponent<HeroController> ().camFollow = false;
				o = true;
			}
			if (timer >= 10f) {
				hero.GetComponent<HeroController> ().camFollow = true;
				hero.GetComponent<HeroController> ().ControlOn = true;
				hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().ControlObject.SetActive (true);
				t = false;
			}
		}

	}
	private void FixedUpdate(){
		// Moves the follow target, not the camera itself, on each physics step until t clears.
		if (t&& timer>=0.9)
			hero.GetComponent<HeroController> ().camFollowObject.transform.position = stonePlatform.transform.position;


	}

	private void OnTriggerEnter2D(Collider2D col){
		// isOpen, also set by a saved stone, keeps the stone from opening twice.
		if (col.tag == "Weapon"&&!isOpen) {
			GetComponent<Animator> ().SetBool ("Active", true);
			t = true;
			hero.GetComponent<HeroController> ().play (hero.GetComponent<HeroController> ().PunchDamage);
			isOpen = true;
		}

	}
	public void saveStone(){
		if (isOpen)
			PlayerPrefs.SetInt (stoneName, 1);

	}
	public void LightShake(){
		hero.GetComponent<HeroController> ().CameraShake (0.25f, 2.5f);
		hero.GetComponent<HeroController> ().play (slam);
	}
	public void StrongShake(){
		
		hero.GetComponent<HeroController> ().CameraShake (0.5f, 3.5f);
		hero.GetComponent<HeroController> ().play (slam);
	}
	/// <summary>
	/// Setting timer to 8.5 makes the 10 s restore in Update fire about 1.5 s later.
	/// </summary>
	public void off(){
		timer = 8.5f;
	}

}
