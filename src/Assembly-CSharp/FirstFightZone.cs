/*
 * Runs a scripted two-wave opening fight. The hero's entry starts gh_1: a first ghoul runs in, the
 * camera pans, the lattice closes, and then a dialogue appears. When that ghoul's health reaches
 * zero, gh_2 brings in a second ghoul and a toxic enemy, returns control and aggroes both. Once
 * both are dead, the lattice opens, the transitions return, and the object deactivates 1.3 s
 * later. G1 and timer are shared by every phase, so each phase resets them to 0 when it ends.
 */
using UnityEngine;

public class FirstFightZone : MonoBehaviour {
	public GameObject hero;
	public GameObject ghoul_1;
	public GameObject ghoul_2;
	public GameObject toxic;
	public Transform rightCamPos;
	public Transform leftCamPos;
	public GameObject lattice;
	public GameObject trans_1;
	public GameObject trans_2;
	/// <summary>
	/// Step counter. It runs 0 to 3 inside a cutscene, is 0 between phases, and becomes 10 once the
	/// last wave is dead.
	/// </summary>
	private int G1;
	public GameObject dialogue_1;
	public GameObject nonNGbutton;
	public GameObject NGbutton;
	private bool gh_1;
	private bool gh_2;
	/// <summary>
	/// One-shot guard for the trigger.
	/// </summary>
	private bool o;
	private float timer;
	/// <summary>
	/// One-shot guard for the first ghoul's death.
	/// </summary>
	private bool og;
	public AudioClip cycleSound;
	public float CycleTime;
	private bool cycle;
	private float cycTimer;
	private float endTimer;

	/// <summary>
	/// In NG+ the NG button replaces the non-NG one.
	/// </summary>
	void Start () {
		if (PlayerPrefs.HasKey ("NG+")) {
			nonNGbutton.SetActive(false);
			NGbutton.SetActive(true);
		}
	}

	void Update () {
		// Plays cycleSound every CycleTime seconds for as long as cycle stays on; there is no play
		// count.
		if (cycle) {
			cycTimer+=Time.deltaTime;
			if (cycTimer>=CycleTime){
				hero.GetComponent<HeroController>().play(cycleSound);
				cycTimer=0;
			}
			// The final stage advances only inside this block, so cycle must still be on for
			// endTimer to grow. Deactivation follows 1.3 s after G1 becomes 10.
			if (G1==10){
				endTimer+=Time.deltaTime;
				if (endTimer>=1.3){
					cycle=false;
					this.gameObject.SetActive(false);
				}
			}
		}
		if (gh_1) {
			timer+=Time.deltaTime;
			// Each step is gated on both the shared timer and G1, so it fires once and in order.
			// The camera pans and the lattice closes at 0.9 s, the ghoul idles at 1.8 s, the sound
			// stops at 2.2 s, and the camera follows again from 3.5 s.
			if (timer>=0.9 && G1==0){
				hero.GetComponent<HeroController>().camFollow=false;
				hero.GetComponent<HeroController>().camFollowObject.transform.position=rightCamPos.position;
				lattice.GetComponent<Animator>().SetBool("Closed",true);
				cycle=true;
				G1=1;
			}
			if (timer>=1.8 && G1==1){
				ghoul_1.GetComponent<Animator>().SetBool("Idle",true);
				ghoul_1.GetComponent<Animator>().SetBool("Run",false);
				G1=2;
			}
			if (timer>=2.2 && G1==2){
				cycle=false;
				G1=3;
			}
			if (timer>=3.5 && G1==3){
				hero.GetComponent<HeroController>().camFollow=true;
			}
			// This step doesn't check G1, so at 4.25 s it shows the dialogue and resets G1 and
			// timer for the next phase. Hero control is not restored here.
			if (timer>=4.25){
				dialogue_1.SetActive(true);
				gh_1=false;
				G1=0;
				timer=0;
			}
		}

		// og stops this block from firing again on later frames while health stays at or below
		// zero.
		if (ghoul_1.GetComponent<EnemyStats>().health<=0 && !og) {
			lattice.GetComponent<Animator>().SetBool("Closed",false);
			cycle=true;
			cycTimer=0;
			hero.GetComponent<HeroController>().cancelMoveSneak ();
			hero.GetComponent<HeroController>().ControlOn=false;
			hero.GetComponent<HeroController>().RollOff();
			hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
			ghoul_2.SetActive(true);
			ghoul_2.GetComponent<Animator>().SetBool("Idle",false);
			ghoul_2.GetComponent<Animator>().SetBool("Run",true);
			toxic.SetActive(true);
			toxic.GetComponent<Animator>().SetBool("Idle",false);
			toxic.GetComponent<Animator>().SetBool("Run",true);
			hero.GetComponent<HeroController>().camFollow=false;
			hero.GetComponent<HeroController>().camFollowObject.transform.position=leftCamPos.position;
			gh_2=true;
			og=true;
		}
		if (gh_2) {
			timer+=Time.deltaTime;
			// Second phase timeline. The sound stops at 1.3 s, the camera moves right at 1.5 s,
			// the enemies idle and the lattice closes at 2.2 s, the sound stops from 3.5 s, and at
			// 3.8 s control returns and both enemies aggro.
			if (timer>=1.3 && G1==0){
				G1=1;
				cycle=false;
			}
			if (timer>=1.5 && G1==1){
				hero.GetComponent<HeroController>().camFollowObject.transform.position=rightCamPos.position;
				G1=2;
			}
			if (timer>=2.2 && G1==2){
				ghoul_2.GetComponent<Animator>().SetBool("Idle",true);
				ghoul_2.GetComponent<Animator>().SetBool("Run",false);
				toxic.GetComponent<Animator>().SetBool("Idle",true);
				toxic.GetComponent<Animator>().SetBool("Run",false);
				lattice.GetComponent<Animator>().SetBool("Closed",true);
				cycle=true;
				G1=3;
				cycTimer=0;
			}
			if (timer >= 3.5){
				cycle=false;
			}
			if (timer >= 3.8){
				hero.GetComponent<HeroController>().camFollow=true;
				hero.GetComponent<HeroController>().ControlOn=true;
				hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().ControlObject.SetActive(true);
				ghoul_2.GetComponent<GhoulCont>().AGR();
				toxic.GetComponent<ToxicCont>().AGR();
				gh_2=false;
				G1=0;
				timer=0;
			}
		}

		// The G1==0 condition keeps this from firing mid-cutscene, and setting G1 to 10 stops it
		// from firing again.
		if (ghoul_2.GetComponent<EnemyStats> ().health <= 0 && toxic.GetComponent<EnemyStats> ().health <= 0 && G1==0) {
			lattice.GetComponent<Animator>().SetBool("Closed",false);
			trans_1.SetActive(true);
			trans_2.SetActive(true);
			cycle=true;
			cycTimer=0;
			G1=10;
		}
	}

	void FixedUpdate () {
		// Enemies move 10 units per second along their own right. Movement stops at 1.8 s and 2.2
		// s, the same times Update switches them to idle; both compare against the shared timer.
		if (gh_1 && timer<1.8) {
			ghoul_1.transform.position+=ghoul_1.transform.right*10*Time.fixedDeltaTime;
		}
		if (gh_2 && timer<2.2) {
			ghoul_2.transform.position+=ghoul_2.transform.right*10*Time.fixedDeltaTime;
			toxic.transform.position+=toxic.transform.right*10*Time.fixedDeltaTime;
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Hero" && !o) {
			hero.GetComponent<HeroController>().cancelMoveSneak ();
			hero.GetComponent<HeroController>().ControlOn=false;
			hero.GetComponent<HeroController>().RollOff();
			hero.transform.rotation=Quaternion.Euler(0,0,0);
			hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
			ghoul_1.SetActive(true);
			ghoul_1.GetComponent<Animator>().SetBool("Idle",false);
			ghoul_1.GetComponent<Animator>().SetBool("Run",true);
			this.GetComponent<PlotObject>().isTrue=true;
			trans_1.SetActive(false);
			trans_2.SetActive(false);
			gh_1=true;
			o=true;
		}
	}
}
