/*
 * Handlers for the prologue screen. They play the flash or storm sound through the hero's
 * controller, move the camera to a fixed point or back to the hero, and show the second dialogue.
 */
using UnityEngine;

public class PrologScreen : MonoBehaviour {
	public GameObject hero;
	public Transform camPos;
	public AudioClip flash;
	public AudioClip storm;
	public GameObject Dialog_2;

	public void flashSound(){
		hero.GetComponent<HeroController>().play(flash);
	}

	public void StormSound(){
		hero.GetComponent<HeroController>().play(storm);
	}

	/// <summary>
	/// Turns off all three follow flags, then places the camera at camPos.
	/// </summary>
	public void camScreenPos () {
		hero.GetComponent<HeroController>().camFollow=false;
		hero.GetComponent<HeroController>().camFollowX=false;
		hero.GetComponent<HeroController>().camFollowY=false;
		hero.GetComponent<HeroController>().cam.transform.position=camPos.position;
	}

	public void camHeroPos () {
		hero.GetComponent<HeroController>().camFollow=true;
		hero.GetComponent<HeroController>().camFollowX=true;
		hero.GetComponent<HeroController>().camFollowY=true;
		// Places the camera at the hero's centre x and y with z set to -42. Follow is re-enabled
		// first.
		hero.GetComponent<HeroController>().cam.transform.position=new Vector3(hero.GetComponent<HeroStats>().centerHero.position.x,hero.GetComponent<HeroStats>().centerHero.position.y, -42);
	}

	public void dialog_2 () {
		Dialog_2.SetActive (true);
	}
}
