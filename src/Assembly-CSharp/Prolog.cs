/*
 * Plays the opening sequence when no "Prolog" key is saved. Start freezes the hero and menus,
 * mutes the camera's AudioSource, and shows the black backdrop and background. On a first run it
 * hides the early HUD buttons behind fog; in NG+ it hides the help triggers and marks them done
 * instead. Update clears the hero's "Prolog" animation flag after 1 s and shows the first dialogue
 * at 8.25 s. ROTHERO turns the hero around 0.75 s after it is called.
 */
using UnityEngine;

public class Prolog : MonoBehaviour {

	public GameObject hero;
	public GameObject prologBlackBack;
	public GameObject blockFog;
	public GameObject background;
	public GameObject jumpArrow;
	public GameObject rollButton;
	public GameObject attackButton;
	public GameObject heroMenuButton;
	public GameObject mapButton;
	public GameObject switchButton;
	public GameObject box_13;
	public GameObject helpTrg_1;
	public GameObject helpTrg_2;
	public GameObject helpTrg_4;
	public GameObject helpTrg_5;
	public GameObject Dialog_1;
	private float timer;
	private bool st_1;
	private bool st_2;

	void Start () {
		if (!PlayerPrefs.HasKey("Prolog")) {
			hero.GetComponent<Animator> ().SetBool ("Prolog", true);
			hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled=false;
			hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().offMenus ();
			hero.GetComponent<HeroController> ().ControlOn = false;
			prologBlackBack.SetActive (true);
			background.SetActive (true);
			if (!PlayerPrefs.HasKey("NG+")){
				blockFog.SetActive (true);
				jumpArrow.SetActive (false);
				rollButton.SetActive (false);
				attackButton.SetActive (false);
				heroMenuButton.SetActive (false);
				mapButton.SetActive (false);
				switchButton.SetActive (false);
			} else {
				helpTrg_1.SetActive(false);
				helpTrg_2.SetActive(false);
				helpTrg_4.SetActive(false);
				helpTrg_5.SetActive(false);
				// Marking each trigger's PlotObject as done, together with hiding it.
				helpTrg_1.GetComponent<PlotObject>().isTrue=true;
				helpTrg_2.GetComponent<PlotObject>().isTrue=true;
				helpTrg_4.GetComponent<PlotObject>().isTrue=true;
				helpTrg_5.GetComponent<PlotObject>().isTrue=true;
			}
			box_13.SetActive(false);
			st_1=true;
		}
	}

	void Update () {
		if (st_1) {
			timer+=Time.deltaTime;
			if (timer>=1){
				// Set on every frame from 1 s until 8.25 s; after the first time it has no further
				// effect.
				hero.GetComponent<Animator> ().SetBool ("Prolog", false);
			}
			if (timer>=8.25){
				Dialog_1.SetActive(true);
				// timer is shared with st_2, so resetting it here lets a later ROTHERO count its
				// delay from zero.
				timer=0;
				st_1=false;
			}
		}
		if (st_2) {
			timer+=Time.deltaTime;
			if (timer>=0.75){
				hero.transform.rotation=Quaternion.Euler(0,180,0);
				st_2=false;
			}
		}
	}
		
	/// <summary>
	/// Only starts the delay; Update performs the actual turn.
	/// </summary>
	public void ROTHERO () {
		st_2=true;
	}

	/// <summary>
	/// Turns the hero back to rotation zero immediately.
	/// </summary>
	public void ROTHERO_2 () {
		hero.transform.rotation = Quaternion.Euler (0, 0, 0);
	}
}
