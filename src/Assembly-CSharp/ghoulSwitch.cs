/*
 * SWITCH hides the animated ghoul and activates ghoul_2 in its place.
 */
using UnityEngine;

public class ghoulSwitch : MonoBehaviour {
	public GameObject ghoulInAnim;
	public  GameObject ghoul_2;

	public void SWITCH () {
		ghoulInAnim.SetActive (false);
		ghoul_2.SetActive (true);
		}
}
