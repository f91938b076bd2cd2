/*
 * Drives the main menu. Start fills in default Sound and Music settings, opens the difficulty
 * picker if none is stored, marks the stored difficulty, unlocks boss rush, shows the saved stats
 * and saves PlayerPrefs. choseDiff stores a difficulty. NEWGAME wipes the save but carries over
 * the settings and a few flags, then reloads scene 0. loadStats turns the saved keys into text for
 * the stats panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	public GameObject startChoseDiff;
	public GameObject easyToggle;
	public GameObject normalToggle;
	public GameObject hardToggle;

	public Text levelText;
	public Text expText;
	public Text expPointText;
	public Text locText;
	public Text timeTextInMenu;
	public Text killsTextInMenu;
	public Text ngText;

	public Button bossRushButton;

	void Start () {
		
		// With no Diff key the picker opens, and GetInt below returns 0, so no toggle is marked.
		if (!PlayerPrefs.HasKey ("Diff")) {
			startChoseDiff.SetActive (true);
		}
		if (!PlayerPrefs.HasKey ("Sound")) {
			PlayerPrefs.SetInt ("Sound", 1);
		}
		if (!PlayerPrefs.HasKey ("Music")) {
			PlayerPrefs.SetInt ("Music", 1);
		}

		// Values 1, 2 and 3 activate the easy, normal and hard toggles; any other value activates
		// none.
		if (PlayerPrefs.GetInt ("Diff") == 1) {
			easyToggle.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Diff") == 2) {
			normalToggle.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Diff") == 3) {
			hardToggle.SetActive (true);
		}

		// The key's presence alone unlocks the button, whatever value it holds.
		if (PlayerPrefs.HasKey("BossRush")) {
			bossRushButton.interactable = true;
		}

		loadStats ();

		// Saving here writes the Sound and Music defaults set above.
		PlayerPrefs.Save ();
	}

	public void choseDiff (int dif) {
		PlayerPrefs.SetInt ("Diff", dif);
		PlayerPrefs.Save ();
	}

	public void NEWGAME () {
		// The values worth keeping are read before DeleteAll, since they cannot be read after it.
		bool sound = true;
		bool music = true;
		bool boss = false;
		int dif = PlayerPrefs.GetInt ("Diff");
		bool Rated = false;

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			sound = false;
		}
		if (PlayerPrefs.GetInt ("Music") == 0) {
			music = false;
		}
		// Boss rush carries over only when its stored value is exactly 1, while Rated carries over
		// whenever its key exists.
		if (PlayerPrefs.GetInt ("BossRush") == 1) {
			boss = true;
		}
		if (PlayerPrefs.HasKey ("Rated")) {
			Rated = true;
		}

		// Every other key is erased, including level, exp, time, kills and NG+.
		PlayerPrefs.DeleteAll ();

		if (!sound) {
			PlayerPrefs.SetInt ("Sound", 0);
		} else {
			PlayerPrefs.SetInt ("Sound", 1);
		}
		if (!music) {
			PlayerPrefs.SetInt ("Music", 0);
		} else {
			PlayerPrefs.SetInt ("Music", 1);
		}

		// If Diff was never set, this stores 0, so the picker no longer opens on the next Start.
		PlayerPrefs.SetInt ("Diff", dif);

		if (boss) {
			PlayerPrefs.SetInt ("BossRush", 1);
		}
		if (Rated) {
			PlayerPrefs.SetInt ("Rated", 1);
		}

		PlayerPrefs.Save ();
		// Reloading scene 0 runs Start again against the cleaned save.
		SceneManager.LoadScene (0);
	}

	public void loadStats () {
		// Missing time and kill keys read as 0, so a fresh save shows 00 : 00 : 00 and 0 kills.
		int sec = PlayerPrefs.GetInt ("seconds");
		int min = PlayerPrefs.GetInt ("minutes");
		int hour = PlayerPrefs.GetInt ("hours");
		int kills = PlayerPrefs.GetInt ("kills");

		if (PlayerPrefs.HasKey ("level")) {
			levelText.text = "" + PlayerPrefs.GetInt ("level");
		} else {
			levelText.text = "1";
		}

		if (PlayerPrefs.HasKey ("exp")) {
			// Experience is stored as floats and rounded for display, so 149.6 of 300 shows as
			// 150/300. With no exp key, 0/150 is shown.
			expText.text = Mathf.RoundToInt(PlayerPrefs.GetFloat ("exp")) + "/" + Mathf.RoundToInt(PlayerPrefs.GetFloat ("maxExp"));
		} else {
			expText.text = "0/150";
		}

		if (PlayerPrefs.HasKey ("expPoint")) {
			expPointText.text = "" + PlayerPrefs.GetInt ("expPoint");
		} else {
			expPointText.text = "0";
		}

		// Scene numbers 1 to 10 each map to a location name; any other value leaves locText
		// unchanged.
		if (PlayerPrefs.HasKey ("sceneNumber")) {
			if (PlayerPrefs.GetInt ("sceneNumber") == 1) {
				// Russian, Ukrainian and Belarusian system languages get the Russian names, and
				// every other language gets English.
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Крепость разбойников";
				} else {
					locText.text = "Robbers fortress";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 2) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Обречённый город";
				} else {
					locText.text = "Fated city";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 3) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Болото";
				} else {
					locText.text = "The Swamp";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 4) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Каменные горы";
				} else {
					locText.text = "Stone mountains";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 5) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Мост";
				} else {
					locText.text = "The Bridge";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 6) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Пещера призраков";
				} else {
					locText.text = "Ghost cave";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 7) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Ледяная пещера";
				} else {
					locText.text = "Ice cave";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 8) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Замок";
				} else {
					locText.text = "The Castle";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 9) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Секретная лаборатория";
				} else {
					locText.text = "Secret laboratory";
				}
			}
			if (PlayerPrefs.GetInt ("sceneNumber") == 10) {
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					locText.text = "Тёмный лес";
				} else {
					locText.text = "Dark forest";
				}
			}
		} else {
			// With no saved scene, the first location's name is shown.
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
				locText.text = "Крепость разбойников";
			} else {
				locText.text = "Robbers fortress";
			}
		}

		string secVr;
		// Each part is zero-padded to two digits, so 5 becomes 05, while 123 hours stays 123.
		if (sec <= 9) {
			secVr = "0" + sec;
		} else {
			secVr = "" + sec;
		}
		string minVr;
		if (min <= 9) {
			minVr = "0" + min;
		} else {
			minVr = "" + min;
		}
		string hourVr;
		if (hour <= 9) {
			hourVr = "0" + hour;
		} else {
			hourVr = "" + hour;
		}

		timeTextInMenu.text = hourVr  + " : " + minVr + " : " +  secVr;
		killsTextInMenu.text = "" + kills;

		if (PlayerPrefs.HasKey ("NG+")) {
			// NG+ is stored one above the displayed cycle, so a stored 2 displays NG+1.
			int ng = PlayerPrefs.GetInt("NG+") - 1;
			ngText.text = "NG+" + ng;
		} else
			ngText.text = "NG";
	}
		
}
