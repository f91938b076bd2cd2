/*
 * Stays visible only when the stored NG+ minus one is at least NG_Number; for example, a stored 3
 * keeps numbers up to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class NGplusObj : MonoBehaviour {

	public int NG_Number;

	void Start () {
		if (PlayerPrefs.HasKey ("NG+")) {
			if (PlayerPrefs.GetInt ("NG+") - 1 < NG_Number) {
				gameObject.SetActive (false);
			}
		} else
			gameObject.SetActive (false);
	}
}
