/*
 * Shows a one-time help message 0.4 s after the sword's GetEquip reports one. It calls
 * CanvScript.time with 0, closes menus, plays the help sound, marks its PlotObject done and
 * deactivates itself. In NG+ it deactivates at Start.
 */
using UnityEngine;

public class getSwordHelp : MonoBehaviour {
	public GameObject sword;
	public GameObject Hero;
	public GameObject message;
	private float timer;

	void Start () {
		if (PlayerPrefs.HasKey ("NG+")) {
			this.gameObject.SetActive(false);
		}
	}
	
	void Update () {
		if (sword.GetComponent<GetEquip> ().one) {
			timer+=Time.deltaTime;
			if (timer >=0.4){
				Hero.GetComponent<HeroController>().cancelMoveSneak ();
				Hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().time (0);
				Hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
				message.SetActive(true);
				this.GetComponent<PlotObject>().isTrue=true;
				Hero.GetComponent<HeroController>().play(Hero.GetComponent<HeroController>().helpSound);
				// Deactivating stops Update, so the message appears only once.
				this.gameObject.SetActive(false);
			}
		}
	}
}
