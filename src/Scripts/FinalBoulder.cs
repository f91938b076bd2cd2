/*
 * When levers reaches three, enables the Animator and sets PlotObject.isTrue once.
 */
using UnityEngine;

public class FinalBoulder : MonoBehaviour {

	public int levers;
	private bool o;
	
	void Update () {

		if (levers>=3&&!o) {
			GetComponent<Animator> ().enabled = true;
			GetComponent<PlotObject> ().isTrue = true;
			o = true;
		}
	}

}
