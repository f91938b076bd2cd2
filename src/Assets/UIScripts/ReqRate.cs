/*
 * Shows a one-time request when the hero walks in, unless its own key, Rated or NG+ is already
 * stored.
 */
using UnityEngine;

public class ReqRate : MonoBehaviour {

	public string reqName;
	public GameObject request;
	public GameObject otherReq;

	void Start () {
		if (PlayerPrefs.HasKey (reqName) || PlayerPrefs.HasKey ("Rated") || PlayerPrefs.HasKey("NG+")) {
			this.gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Hero") {
			request.SetActive (true);
			col.GetComponent<HeroController> ().cancelMoveSneak ();
			col.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().offMenus (); 
			// Time is paused, and reqName is recorded so that Start hides this trigger on later
			// loads.
			Time.timeScale = 0;
			PlayerPrefs.SetInt (reqName, 1);
			if (otherReq != null) {
				otherReq.SetActive (false);
			}
			this.gameObject.SetActive (false);
		}
	}
}
