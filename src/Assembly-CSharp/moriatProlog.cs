/*
 * Runs a prologue cutscene with moriat on the hero's first entry. At 0.9 s the camera moves to
 * camPos, and at 1.15 s moriat's Start animation plays. At 3.5 s the hero runs right until within
 * 16 units left of this object, and 0.75 s after arriving dialogue_1 shows. Mor_1_End sends moriat
 * running right at 36 units per second. Then, 1.65 s later, moriat is hidden, the NG button
 * replaces the non-NG one, and dialogue_2 shows. camHero restores camera follow.
 */
using UnityEngine;

public class moriatProlog : MonoBehaviour {
	public GameObject hero;
	public GameObject moriat;
	public Transform camPos;
	public GameObject dialogue_1;
	public GameObject dialogue_2;
	public GameObject nonNGbutton;
	public GameObject NGbutton;
	private float timer;
	private bool mor_1;
	private bool mor_2;
	private bool run;
	private bool morRun;
	private float range;
	private int ST;
	private bool o;

	void Update () {
		if (mor_1) {
			// At ST 3 the timer stops here and advances only after the hero arrives, so the 0.75 s
			// delay counts from arrival.
			if (ST!=3){
				timer+=Time.deltaTime;
			}
			if (timer>=0.9 && ST==0){
				hero.GetComponent<HeroController>().camFollow=false;
				hero.GetComponent<HeroController>().camFollowObject.transform.position=camPos.position;
				ST=1;
			}
			if (timer>=1.15 && ST==1){
				moriat.GetComponent<Animator>().SetBool("Start",true);
				ST=2;
			}
			if (timer>=3.5 && ST==2){
				hero.GetComponent<Animator>().SetBool("DialogueRun",true);
				run=true;
				// Reset so the post-arrival delay starts from zero.
				timer=0;
				ST=3;
			}
			if (ST==3){
				range = hero.transform.position.x - base.transform.position.x;
				// With this object at x=100, the hero stops at x=84.
				if (range >= -16){
					run=false;
					hero.GetComponent<Animator>().SetBool("DialogueRun",false);
					timer+=Time.deltaTime;
					if (timer>=0.75){
						dialogue_1.SetActive(true);
						mor_1=false;
						timer=0;
						ST=0;
					}
				}
			}
		}
		if (mor_2) {
			timer+=Time.deltaTime;
			if (timer >= 1.65){
				moriat.SetActive(false);
				nonNGbutton.SetActive(false);
				NGbutton.SetActive(true);
				dialogue_2.SetActive(true);
				timer=0;
				mor_2=false;
			}
		}
	}

	void FixedUpdate () {
		if (run) {
			// The hero moves along this object's right direction at the hero controller's speed.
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

	public void moriatRotLeft () {
		moriat.transform.rotation=Quaternion.Euler(0,180,0);
	}

	/// <summary>
	/// Faces moriat to rotation zero before its run starts in FixedUpdate.
	/// </summary>
	public void Mor_1_End () {
		moriat.transform.rotation=Quaternion.Euler(0,0,0);
		moriat.GetComponent<Animator>().SetBool("Run",true);
		mor_2=true;
		morRun=true;
	}

	public void camHero () {
		hero.GetComponent<HeroController>().camFollow=true;
	}
}
