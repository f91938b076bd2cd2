/*
 * Runs a cutscene on the hero's first entry. The camera moves to camPos, the hero runs right until
 * within 5 units left of this object, and dialogue_1 opens. Public methods drive the later steps:
 * dialogues 2 and 3, a second run to 15 units past this object, and the punch and teleport
 * animation flags. END sends moriat running at 36 units per second and, 2 s later, shows
 * dialogue_4, restores camera follow and deactivates this object. timer is shared by the mor_1 and
 * mor_2 stages.
 */
using UnityEngine;

public class morArtLeo : MonoBehaviour {
	public GameObject hero;
	public GameObject moriat;
	public GameObject Artagis;
	public Transform camPos;
	public GameObject dialogue_1;
	public GameObject dialogue_2;
	public GameObject dialogue_3;
	public GameObject dialogue_4;
	private float timer;
	private bool mor_1;
	private bool mor_2;
	private bool run;
	private bool run_2;
	private bool morRun;
	private float range;
	private int ST;
	private bool o;

	void Update () {
		if (mor_1) {
			// ST only takes 0 and 1 in this class, so the timer always advances here.
			if (ST!=3){
				timer+=Time.deltaTime;
			}
			if (timer>=0.9 && ST==0){
				hero.GetComponent<HeroController>().camFollow=false;
				hero.GetComponent<HeroController>().camFollowObject.transform.position=camPos.position;
				run=true;
				hero.GetComponent<Animator>().SetBool("DialogueRun",true);
				ST=1;
			}
			if (timer>=1.75 && ST==1){
				dialogue_1.SetActive(true);
				mor_1=false;
				timer=0;
				ST=0;
			}
		}
		if (run) {
			// range is the hero's x minus this object's x. With this object at x=100, the run
			// stops once the hero reaches x=95.
			range = hero.transform.position.x - base.transform.position.x;
			if (range >= -5){
				run=false;
				hero.GetComponent<Animator>().SetBool("DialogueRun",false);
			}
		}
		if (run_2) {
			range = hero.transform.position.x - base.transform.position.x;
			// The second run continues until the hero is 15 units to the right of this object.
			if (range >= 15){
				run_2=false;
				hero.GetComponent<Animator>().SetBool("DialogueRun",false);
			}
		}
		if (mor_2) {
			timer+=Time.deltaTime;
			if (timer >= 2){
				dialogue_4.SetActive(true);
				timer=0;
				hero.GetComponent<HeroController>().camFollow=true;
				mor_2=false;
				this.gameObject.SetActive(false);
			}
		}
	}

	void FixedUpdate () {
		if (run || run_2) {
			// Both runs move the hero along this object's right direction at the controller's
			// speed, not along the hero's own facing.
			hero.transform.position+=base.transform.right*hero.GetComponent<HeroController>().speed*Time.fixedDeltaTime;
		}
		if (morRun) {
			moriat.transform.position+=base.transform.right*36*Time.fixedDeltaTime;
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Hero" && !o) {
			hero.GetComponent<HeroController>().cancelMoveSneak ();
			hero.GetComponent<HeroController>().ControlOn=false;
			hero.GetComponent<HeroController>().RollOff();
			hero.transform.rotation=Quaternion.Euler(0,0,0);
			hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
			this.GetComponent<PlotObject>().isTrue=true;
			mor_1=true;
			o=true;
		}
	}

	/// <summary>
	/// Only enables this object's Animator.
	/// </summary>
	public void artagisRotLeft () {
		GetComponent<Animator> ().enabled = true;
	}

	public void DIALOG_2 () {
		dialogue_2.SetActive (true);
	}

	public void DIALOG_3 () {
		dialogue_3.SetActive (true);
	}

	public void RUN_2 () {
		run_2 = true;
		hero.GetComponent<Animator>().SetBool("DialogueRun",true);
	}

	/// <summary>
	/// Faces moriat to rotation zero and starts it moving. It keeps moving until this object
	/// deactivates, 2 s later, when mor_2 completes.
	/// </summary>
	public void END () {
		morRun = true;
		mor_2 = true;
		moriat.transform.rotation=Quaternion.Euler(0,0,0);
		GetComponent<Animator>().SetBool("Run",true);
	}

	public void PUNCH () {
		GetComponent<Animator>().SetBool("Punch",true);
	}

	public void TP () {
		GetComponent<Animator>().SetBool("TP",true);
	}
}
