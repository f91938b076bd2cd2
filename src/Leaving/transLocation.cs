/*
 * When the hero enters the trigger, it freezes time, fades to black, saves and records the target
 * scene and point in PlayerPrefs; Update then loads that scene after 0.75 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class transLocation : MonoBehaviour {

	private bool trans;
	private float timer;

	public GameObject Control;
	public GameObject blackBack;
	public GameObject loadScreen;

	public int pointNumber;
	public int sceneNumber;

	public string pathToNextLocName;

	private bool one;
	private bool saveone;

	void Update () {
		if (trans) {
			// Unscaled time is needed because Time.timeScale is set to 0 on entry.
			timer += Time.unscaledDeltaTime;
			if (timer > 0.75f) {
				locTrans ();
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Hero" && !one) {
			Control.SetActive (false);
			blackBack.GetComponent<Animator> ().SetBool ("On", true);
			col.GetComponent<HeroController> ().UnDead = true;
			Time.timeScale = 0;
			GetComponent<SavePoint> ().save (true);
			PlayerPrefs.SetInt ("OpenLoc" + pathToNextLocName, 1);
			PlayerPrefs.SetInt ("pointNumber", pointNumber);
			PlayerPrefs.SetInt ("sceneNumber", sceneNumber);
			trans = true;
			// Stops later hero contacts from repeating the transition.
			one = true;
		}
	}

	public void locTrans () {
		loadScreen.SetActive (true);
		SceneManager.LoadScene (sceneNumber);
	}
}
