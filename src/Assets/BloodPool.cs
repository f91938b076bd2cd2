/*
 * Fills a blood pool while a bleeding hero or an Experimental-tagged enemy stands in this trigger,
 * opens it at level 10 and keeps the progress in PlayerPrefs. The trigger callbacks set the stay
 * flags, and Update uses them to grow the pool and to drive the Animator's Blood value. savePool
 * stores either the partial amount or the opened flag, and Start reads both back; once the pool is
 * open, the whole object is switched off on load.
 */
using UnityEngine;

public class BloodPool : MonoBehaviour {

	public GameObject hero;
	public bool heroStay;
	public bool enemyStay;
	private GameObject enemy;
	public GameObject box;
	public float pool;
	public bool isOpen;
	public AudioClip boxCycle;
	public AudioClip bloodCycle;

	void Start () {
		if (PlayerPrefs.HasKey ("BLPOOL")) {
			isOpen = true;
			this.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.HasKey ("BloodPool")) {
			pool = PlayerPrefs.GetFloat ("BloodPool");
		}
	}

	void Update () {
		if (!isOpen) {
			GetComponent<Animator> ().SetFloat ("Blood", pool);
			if (heroStay && hero.GetComponent<HeroStats> ().bleeding) {
				// A bleeding hero alone adds 0.6 per second, so an empty pool opens after about
				// 16.7 seconds. With a bleeding enemy present as well, the rate is 1.1 per second.
				pool += 0.6f * Time.deltaTime;
			}
			if (enemyStay && enemy != null && enemy.GetComponent<EnemyStats> ().bleeding) {
				pool += 0.5f * Time.deltaTime;
			}
			if (pool >= 10) {
				GetComponent<Animator> ().SetFloat ("Blood", 10);
				GetComponent<Animator> ().SetBool ("Open", true);
				isOpen = true;
			}
		}
	}

	void OnTriggerStay2D (Collider2D col) {
		if (col.tag == "Hero") {
			heroStay = true;
		}
		if (col.tag == "Experimental") {
			enemyStay = true;
			// Only the most recent Experimental collider is tracked, and any Experimental exit
			// clears it.
			enemy = col.gameObject;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.tag == "Hero") {
			heroStay = false;
		}
		if (col.tag == "Experimental") {
			enemyStay = false;
			enemy = null;
		}
	}

	public void savePool () {
		if (!isOpen) {
			PlayerPrefs.SetFloat ("BloodPool", pool);
		}
		if (isOpen) {
			PlayerPrefs.SetInt ("BLPOOL", 1);
		}
	}

	public void ActiveBox () {
		box.GetComponent<BoxCollider2D> ().enabled = true;
	}
	public void BLOODCYCLE () {
		hero.GetComponent<HeroController> ().play (bloodCycle);
	}
	public void BOXCYCLE () {
		hero.GetComponent<HeroController> ().play (boxCycle);
	}
}
