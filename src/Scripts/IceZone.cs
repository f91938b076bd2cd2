/*
 * While the hero stays in this trigger, Update deals damage every 0.5 seconds, shows an IceText
 * number, plays damageCycle and calls dead(0) at zero health. The object turns itself off at Start
 * once HeroSkill_3 is saved.
 */
using UnityEngine;
using UnityEngine.UI;


public class IceZone : MonoBehaviour {
	private GameObject hero;
	private bool on;
	private float timer;
	public AudioClip damageCycle;
	void Start(){
		if (PlayerPrefs.HasKey ("HeroSkill_3")) {
			gameObject.SetActive (false);
		}
	}

	private void Update(){
		if (on) {
			timer += Time.deltaTime;
			if (timer >= 0.5f) {
				// Example: maxHealth 200 gives 200 / 100 * 1.5 = 3 damage per tick.
				float dmg = hero.GetComponent<HeroStats> ().maxHealth / 100f * 1.5f;
				hero.GetComponent<HeroStats> ().healthChange (-dmg);
				Text txt = Object.Instantiate (hero.GetComponent<HeroController> ().IceText, hero.GetComponent<HeroStats> ().centerHero.position, Quaternion.identity, hero.GetComponent<HeroController> ().worldCanvas.GetComponent<LinkToObjects> ().Obj_1.transform.parent);
				txt.text = "-" + Mathf.RoundToInt (dmg);
				hero.GetComponent<HeroController> ().play (damageCycle);
				if (hero.GetComponent<HeroStats> ().health <= 0 && !hero.GetComponent<HeroController> ().Dead) {
					hero.GetComponent<HeroController> ().dead (0);
				}
				// Leaving the trigger only pauses timer, so it resumes from the same value.
				timer = 0;
			}
		}

	}

	private void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Hero") {
			on = true;
			hero = col.gameObject;
				
		}
	}
	private void OnTriggerExit2D(Collider2D col){
		if (col.tag == "Hero") {
			on = false;
			hero = col.gameObject;
		}
	}

}
