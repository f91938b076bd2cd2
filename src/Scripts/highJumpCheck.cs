/*
 * Stays active only when rune's active state at Start equals IceBould; otherwise deactivates.
 */
using UnityEngine;

public class highJumpCheck : MonoBehaviour {
	public GameObject rune;
	public bool IceBould;

	private void Start () {
		if (!rune.activeSelf&&IceBould) {
			gameObject.SetActive (false);
		}
		if (rune.activeSelf&&!IceBould) {
			gameObject.SetActive (false);
		}
	}
}
