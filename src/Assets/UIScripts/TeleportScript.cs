/*
 * Lists its destination in the teleport menu once nameTeleportMap is stored, and carries the hero
 * to a chosen scene. teleport saves through SavePoint, starts the fade, sets UnDead on the hero,
 * stores point 10 and the target sceneNumber, then raises tp. Update then hides the controls, and
 * after 0.75 seconds it shows the load screen and has the canvas load the last scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeleportScript : MonoBehaviour {

	public GameObject hero;

	public string nameTeleportMap;
	public Button buttonInTeleportMenu;
	public Image imageInTeleportMenu;

	public GameObject blackBack;
	public GameObject loadScreen;
	public GameObject teleportMenu;

	private bool tp;
	private float timer;

	void Start () {
		OpenTeleport ();
	}

	public void teleport (int scene) {
		GetComponent<SavePoint> ().save (true);
		blackBack.GetComponent<Animator> ().SetBool ("On", true);
		hero.GetComponent<HeroController> ().UnDead = true;
		teleportMenu.SetActive (false);
		PlayerPrefs.SetInt ("pointNumber", 10 );
		PlayerPrefs.SetInt ("sceneNumber", scene);
		tp = true;
	}

	void Update () {
		if (tp) {
			hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().ControlObject.SetActive (false);
			timer += Time.deltaTime;
			// The timer uses scaled deltaTime, so it does not advance while timeScale is 0.
			if (timer > 0.75f) {
				loadScreen.SetActive (true);
				hero.GetComponent<HeroStats> ().canvas.GetComponent<CanvScript> ().loadLastScene ();
			}
		}
	}

	public void OpenTeleport () {
		if (PlayerPrefs.HasKey (nameTeleportMap)) {
			buttonInTeleportMenu.GetComponent<Image> ().enabled = true;
			imageInTeleportMenu.enabled = true;
		}
	}

	public void JustOpenTeleport () {
		buttonInTeleportMenu.GetComponent<Image> ().enabled = true;
		imageInTeleportMenu.enabled = true;
	}
}
