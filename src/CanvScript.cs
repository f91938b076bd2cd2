/*
 * Drives the in-game canvas: it applies saved sound and music settings, restores unlocked skills,
 * and turns keyboard or gamepad presses into toggles of the hero menu, the map and the active
 * equipment set. Opening the menu or map pauses the game by setting Time.timeScale to 0 and hiding
 * ControlObject, and closing restores both. Each toggle reads those same two values to decide
 * which way to go. With InMainMenu set, the hero components are never fetched and Update returns
 * before reading input, which leaves only the public button handlers for scene loading, settings
 * and links.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class CanvScript : MonoBehaviour {

	public GameObject cam;
	public GameObject soundOnButton, soundOffButton, musicOnButton, musicOffButton;

	/// <summary>
	/// When true, HC and HS are not fetched and Update skips all of its per-frame work, so nothing
	/// in Update touches the hero or the in-game panels.
	/// </summary>
	public bool InMainMenu;
	public GameObject Hero, heroMenuObject, ControlObject, mapObject, gameOverObj;

	[Header("СПОСОБНОСТИ")]
	public Button KickDownSkill_Button, DoubleJumpSkill_Button, FrostResistanceSkill_Button, HighJumpSkill_Button;
	public Text KickDownSkill_Text, DoubleJumpSkill_Text, FrostResistanceSkill_Text, HighJumpSkill_Text;

	[Header("ПРОЧЕЕ")]
	public GameObject staminaLowObj, staminaLowSpawnParent;
	public AudioClip staminaLowSound, buttonClickSound, mapOpen, equipArmor;

	public Button equip_1, equip_2;
	public Text eq_1_TEXT, eq_1_text_1, eq_1_text_2, eq_1_text_3, eq_1_text_4, eq_1_text_5,
				eq_2_TEXT, eq_2_text_1, eq_2_text_2, eq_2_text_3, eq_2_text_4, eq_2_text_5;
	public Color activeEquipText, disabledEquipText;

	public Image itemIndicator;
	public Text itemIndicatorText;
	/// <summary>
	/// Seconds the item indicator has been visible. It uses scaled time, so it stops counting while
	/// the game is paused.
	/// </summary>
	float itemIndicTimer;

	public GameObject equipmentScripts, itemScripts;

	public Image attackIcon;
	public Sprite defaultAttackIcon;

	HeroController HC;
	HeroStats HS;

	/// <summary>
	/// st marks that the one-time startup cleanup in Update has run, and strtTim accumulates scaled
	/// time toward its 0.25 second delay.
	/// </summary>
	bool st;
	float strtTim;

	public Canvas skyboxCanvas;

	/// <summary>
	/// openMenu hides indices 0 through 69 by direct index, so this array needs at least 70 entries
	/// or opening the menu throws.
	/// </summary>
	public GameObject[] subMenu;

	void Awake () {
		// Both settings are applied only when the Sound key has been saved; otherwise the audio
		// sources and buttons keep their scene state. A value of 0 mutes and shows the off button,
		// and 1 unmutes and shows the on button.
		if (PlayerPrefs.HasKey ("Sound")) {
			if (PlayerPrefs.GetInt ("Sound") == 0) {
				GetComponent <AudioSource>().mute = true;
				soundOnButton.SetActive (false);
				soundOffButton.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				GetComponent <AudioSource>().mute = false;
				soundOnButton.SetActive (true);
				soundOffButton.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("Music") == 0) {
				cam.GetComponent <AudioSource>().mute = true;
				musicOnButton.SetActive (false);
				musicOffButton.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("Music") == 1) {
				cam.GetComponent <AudioSource>().mute = false;
				musicOnButton.SetActive (true);
				musicOffButton.SetActive (false);
			}
		}
		// Cached here so that Start can call openSkill, which writes to HC.
		if (!InMainMenu) {
			HC = Hero.GetComponent <HeroController>();
			HS = Hero.GetComponent <HeroStats>();
		}
	}

	void Start () {
		// Time.timeScale carries over between scene loads, so a scene loaded from the paused menu
		// would otherwise start frozen.
		Time.timeScale = 1;
		if (!InMainMenu) {
			
			// Only the presence of each key is checked, not its value; each key unlocks the
			// matching skill 1 to 4.
			if (PlayerPrefs.HasKey ("HeroSkill_1")) { openSkill (1); }
			if (PlayerPrefs.HasKey ("HeroSkill_2")) { openSkill (2); }
			if (PlayerPrefs.HasKey ("HeroSkill_3")) { openSkill (3); }
			if (PlayerPrefs.HasKey ("HeroSkill_4")) { openSkill (4); }
		}
	}

	void Update () {
		if (!InMainMenu) {
			if (!st) {
				strtTim += Time.deltaTime;
				// After a quarter second of scaled time, this hides the hero menu and map,
				// restores time scale and switches the skybox canvas to world space, and st limits
				// it to once per scene.
				if (strtTim >= 0.25f) {
					heroMenuObject.SetActive (false);
					if (mapObject != null) {
						mapObject.SetActive (false);
					}
					Time.timeScale = 1;
					if (skyboxCanvas != null) {
						skyboxCanvas.renderMode = RenderMode.WorldSpace;
					}
					st = true;
				}
			}
			// itemInd shows the indicator and zeroes the timer, and the indicator hides itself 2.5
			// seconds later. A new itemInd call before then restarts the countdown.
			if (itemIndicator.gameObject.activeSelf) {
				itemIndicTimer += Time.deltaTime;
				if (itemIndicTimer >= 2.5f) {
					itemIndicator.gameObject.SetActive (false);
					itemIndicTimer = 0;
				}
			}
		}

		if (InMainMenu) { return; }
		if (Input.GetKeyDown (KeyCode.Keypad6) || Input.GetKeyDown (KeyCode.JoystickButton7) || Input.GetKeyDown (KeyCode.Escape)) {
			openMenu();
		}
		if (Input.GetKeyDown (KeyCode.Keypad3) || Input.GetKeyDown (KeyCode.JoystickButton6) || Input.GetKeyDown (KeyCode.Tab)) {
			// Clearing om lets openMap run exactly one of its open or close branches for this
			// press.
			om = false;
			openMap();
		}
		if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.JoystickButton1) || Input.GetKeyDown(KeyCode.H)) {
			// Swapping sets is allowed only while unpaused, with control on and the control
			// overlay visible. sw stops the second branch from flipping isEquip_1 back after the
			// first branch has already flipped it in the same press.
			if (Time.timeScale == 1 && HC.ControlOn && ControlObject.activeSelf) {
				sw = false;
				if (HS.isEquip_1 && !sw) {
					switchEquip (false);
					HC.play (equipArmor);
					sw = true;
				}
				if (!HS.isEquip_1 && !sw) {
					switchEquip (true);
					HC.play (equipArmor);
					sw = true;
				}
			}
		}
	}

	/// <summary>
	/// Opening needs the menu hidden, time running, control on and ControlObject visible, and
	/// closing needs the reverse. The local flag a stops the close branch from firing right after
	/// the open branch in the same call, because opening makes the close conditions true.
	/// </summary>
	void openMenu () {
		bool a = false;
		if (!heroMenuObject.activeSelf && Time.timeScale == 1 && HC.ControlOn && ControlObject.activeSelf && !a) {
			heroMenuObject.SetActive (true);
			ControlObject.SetActive (false);
			Time.timeScale = 0;
			// Stats and equipment views are refreshed on every open so they reflect the current
			// hero state.
			HS.updateMenu();
			GetComponent <updEquip>().updateEquipment();
			HC.play (buttonClickSound);
			// Every sub-panel is hidden so none stays open from a previous visit to the menu.
			subMenu[0].SetActive (false);
			subMenu[1].SetActive (false);
			subMenu[2].SetActive (false);
			subMenu[3].SetActive (false);
			subMenu[4].SetActive (false);
			subMenu[5].SetActive (false);
			subMenu[6].SetActive (false);
			subMenu[7].SetActive (false);
			subMenu[8].SetActive (false);
			subMenu[9].SetActive (false);
			subMenu[10].SetActive (false);
			subMenu[11].SetActive (false);
			subMenu[12].SetActive (false);
			subMenu[13].SetActive (false);
			subMenu[14].SetActive (false);
			subMenu[15].SetActive (false);
			subMenu[16].SetActive (false);
			subMenu[17].SetActive (false);
			subMenu[18].SetActive (false);
			subMenu[19].SetActive (false);
			subMenu[20].SetActive (false);
			subMenu[21].SetActive (false);
			subMenu[22].SetActive (false);
			subMenu[23].SetActive (false);
			subMenu[24].SetActive (false);
			subMenu[25].SetActive (false);
			subMenu[26].SetActive (false);
			subMenu[27].SetActive (false);
			subMenu[28].SetActive (false);
			subMenu[29].SetActive (false);
			subMenu[30].SetActive (false);
			subMenu[31].SetActive (false);
			subMenu[32].SetActive (false);
			subMenu[33].SetActive (false);
			subMenu[34].SetActive (false);
			subMenu[35].SetActive (false);
			subMenu[36].SetActive (false);
			subMenu[37].SetActive (false);
			subMenu[38].SetActive (false);
			subMenu[39].SetActive (false);
			subMenu[40].SetActive (false);
			subMenu[41].SetActive (false);
			subMenu[42].SetActive (false);
			subMenu[43].SetActive (false);
			subMenu[44].SetActive (false);
			subMenu[45].SetActive (false);
			subMenu[46].SetActive (false);
			subMenu[47].SetActive (false);
			subMenu[48].SetActive (false);
			subMenu[49].SetActive (false);
			subMenu[50].SetActive (false);
			subMenu[51].SetActive (false);
			subMenu[52].SetActive (false);
			subMenu[53].SetActive (false);
			subMenu[54].SetActive (false);
			subMenu[55].SetActive (false);
			subMenu[56].SetActive (false);
			subMenu[57].SetActive (false);
			subMenu[58].SetActive (false);
			subMenu[59].SetActive (false);
			subMenu[60].SetActive (false);
			subMenu[61].SetActive (false);
			subMenu[62].SetActive (false);
			subMenu[63].SetActive (false);
			subMenu[64].SetActive (false);
			subMenu[65].SetActive (false);
			subMenu[66].SetActive (false);
			subMenu[67].SetActive (false);
			subMenu[68].SetActive (false);
			subMenu[69].SetActive (false);

			a = true;
		}
		if (heroMenuObject.activeSelf && Time.timeScale == 0 && HC.ControlOn && !ControlObject.activeSelf && !a) {
			heroMenuObject.SetActive (false);
			ControlObject.SetActive (true);
			Time.timeScale = 1;
			HC.play (buttonClickSound);
			HC.cancelMoveSneak();
			a = true;
		}
	}

	/// <summary>
	/// Set once a branch of openMap has run, so one call never both opens and closes the map.
	/// Update clears it before each call.
	/// </summary>
	bool om;

	/// <summary>
	/// Follows the same toggle pattern as openMenu but does nothing when the scene has no map
	/// object. The map sound plays on both open and close.
	/// </summary>
	void openMap () {
		if (mapObject != null) {
			if (!mapObject.activeSelf && Time.timeScale == 1 && HC.ControlOn && ControlObject.activeSelf && !om) {
				mapObject.SetActive (true);
				ControlObject.SetActive (false);
				Time.timeScale = 0;
				HC.play (mapOpen);
				om = true;
			}
			if (mapObject.activeSelf && Time.timeScale == 0 && HC.ControlOn && !ControlObject.activeSelf && !om) {
				mapObject.SetActive (false);
				ControlObject.SetActive (true);
				Time.timeScale = 1;
				HC.cancelMoveSneak();
				HC.play (mapOpen);
				om = true;
			}
		}
	}

	/// <summary>
	/// Hides the menu, the map and the controls together, leaving time scale unchanged.
	/// </summary>
	public void offMenus () {
		heroMenuObject.SetActive (false);
		ControlObject.SetActive (false);
		if (mapObject != null) {
			mapObject.SetActive (false);
		}
	}

	/// <summary>
	/// A value of 0 also freezes the scaled-time timers in Update, such as the startup delay and
	/// the item indicator countdown.
	/// </summary>
	public void time (float t) {
		Time.timeScale = t;
	}

	public void loadScen (int sce) {
		SceneManager.LoadScene (sce);
	}
	/// <summary>
	/// Loads the build index saved under sceneNumber, falling back to build index 1 when nothing
	/// was saved.
	/// </summary>
	public void loadLastScene () {
		if (PlayerPrefs.HasKey ("sceneNumber")) {
			SceneManager.LoadScene (PlayerPrefs.GetInt ("sceneNumber"));
		} else {
			SceneManager.LoadScene (1);
		}
	}

	public void q () {
		Application.Quit ();
	}

	/// <summary>
	/// Guard for the equipment-swap key in Update, reset to false before each press.
	/// </summary>
	bool sw;

	/// <summary>
	/// true activates set 1 and false activates set 2. Items of the outgoing set are taken off
	/// before those of the incoming set are put on, and empty slots are skipped. Both sets' labels
	/// are recolored to mark the active one, and any attack in progress is stopped.
	/// </summary>
	public void switchEquip (bool first) {
		if (first) {
			HS.isEquip_1 = true;
			equip_1.gameObject.SetActive (true);
			equip_2.gameObject.SetActive (false);
			if (HS.Weapon_2 != null) {HS.Weapon_2.GetComponent <Equipment>().takeOff ();}
			if (HS.Runes_2 != null) {HS.Runes_2.GetComponent <Equipment>().takeOff ();}
			if (HS.Helmet_2 != null) {HS.Helmet_2.GetComponent <Equipment>().takeOff ();}
			if (HS.Armor_2 != null) {HS.Armor_2.GetComponent <Equipment>().takeOff ();}
			if (HS.Boots_2 != null) {HS.Boots_2.GetComponent <Equipment>().takeOff ();}
			if (HS.Weapon_1 != null) {HS.Weapon_1.GetComponent <Equipment>().putOn ();}
			if (HS.Runes_1 != null) {HS.Runes_1.GetComponent <Equipment>().putOn ();}
			if (HS.Helmet_1 != null) {HS.Helmet_1.GetComponent <Equipment>().putOn ();}
			if (HS.Armor_1 != null) {HS.Armor_1.GetComponent <Equipment>().putOn ();}
			if (HS.Boots_1 != null) {HS.Boots_1.GetComponent <Equipment>().putOn ();}
			eq_1_TEXT.GetComponent <Text>().color = activeEquipText;
			eq_1_text_1.GetComponent <Text>().color = activeEquipText;
			eq_1_text_2.GetComponent <Text>().color = activeEquipText;
			eq_1_text_3.GetComponent <Text>().color = activeEquipText;
			eq_1_text_4.GetComponent <Text>().color = activeEquipText;
			eq_1_text_5.GetComponent <Text>().color = activeEquipText;
			eq_2_TEXT.GetComponent <Text>().color = disabledEquipText;
			eq_2_text_1.GetComponent <Text>().color = disabledEquipText;
			eq_2_text_2.GetComponent <Text>().color = disabledEquipText;
			eq_2_text_3.GetComponent <Text>().color = disabledEquipText;
			eq_2_text_4.GetComponent <Text>().color = disabledEquipText;
			eq_2_text_5.GetComponent <Text>().color = disabledEquipText;
		}
		if (!first) {
			HS.isEquip_1 = false;
			equip_1.gameObject.SetActive (false);
			equip_2.gameObject.SetActive (true);
			if (HS.Weapon_1 != null) {HS.Weapon_1.GetComponent <Equipment>().takeOff ();}
			if (HS.Runes_1 != null) {HS.Runes_1.GetComponent <Equipment>().takeOff ();}
			if (HS.Helmet_1 != null) {HS.Helmet_1.GetComponent <Equipment>().takeOff ();}
			if (HS.Armor_1 != null) {HS.Armor_1.GetComponent <Equipment>().takeOff ();}
			if (HS.Boots_1 != null) {HS.Boots_1.GetComponent <Equipment>().takeOff ();}
			if (HS.Weapon_2 != null) {HS.Weapon_2.GetComponent <Equipment>().putOn ();}
			if (HS.Runes_2 != null) {HS.Runes_2.GetComponent <Equipment>().putOn ();}
			if (HS.Helmet_2 != null) {HS.Helmet_2.GetComponent <Equipment>().putOn ();}
			if (HS.Armor_2 != null) {HS.Armor_2.GetComponent <Equipment>().putOn ();}
			if (HS.Boots_2 != null) {HS.Boots_2.GetComponent <Equipment>().putOn ();}
			eq_1_TEXT.GetComponent <Text>().color = disabledEquipText;
			eq_1_text_1.GetComponent <Text>().color = disabledEquipText;
			eq_1_text_2.GetComponent <Text>().color = disabledEquipText;
			eq_1_text_3.GetComponent <Text>().color = disabledEquipText;
			eq_1_text_4.GetComponent <Text>().color = disabledEquipText;
			eq_1_text_5.GetComponent <Text>().color = disabledEquipText;
			eq_2_TEXT.GetComponent <Text>().color = activeEquipText;
			eq_2_text_1.GetComponent <Text>().color = activeEquipText;
			eq_2_text_2.GetComponent <Text>().color = activeEquipText;
			eq_2_text_3.GetComponent <Text>().color = activeEquipText;
			eq_2_text_4.GetComponent <Text>().color = activeEquipText;
			eq_2_text_5.GetComponent <Text>().color = activeEquipText;
		}
		HC.AttackStop();
	}

	/// <summary>
	/// size sets the width while the height stays 42. For example, itemInd(120) shows a 120 by 42
	/// box for 2.5 seconds of scaled time.
	/// </summary>
	public void itemInd(float size) {
		itemIndicator.rectTransform.sizeDelta = new Vector2 (size, 42f);
		itemIndicTimer = 0;
		itemIndicator.gameObject.SetActive (true);
	}

	public void StaminaLow () {
		// The copy is parented to the spawn anchor's parent and then moved onto the anchor's
		// position, so it appears at the anchor as a sibling of it.
		GameObject sl = Instantiate (staminaLowObj, staminaLowObj.transform.position, Quaternion.identity, staminaLowSpawnParent.transform.parent); 
		sl.GetComponent <RectTransform> ().position = new Vector2(staminaLowSpawnParent.transform.position.x, staminaLowSpawnParent.transform.position.y);
		// Played through this object's AudioSource, so it is silent while interface sound is
		// muted.
		GetComponent <AudioSource>().PlayOneShot (staminaLowSound);
	}

	/// <summary>
	/// true unmutes interface sound and stores 1 under Sound, while false mutes it and stores 0.
	/// Awake reads this value on the next scene load.
	/// </summary>
	public void SoundChange (bool t) {
		if (t) {
			GetComponent <AudioSource>().mute = false;
			PlayerPrefs.SetInt ("Sound", 1);
		} else {
			GetComponent <AudioSource>().mute = true;
			PlayerPrefs.SetInt ("Sound", 0);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Works like SoundChange but for the camera's music source and the Music key.
	/// </summary>
	public void MusicChange (bool t) {
		if (t) {
			cam.GetComponent <AudioSource>().mute = false;
			PlayerPrefs.SetInt ("Music", 1);
		} else {
			cam.GetComponent <AudioSource>().mute = true;
			PlayerPrefs.SetInt ("Music", 0);
		}
	}

	/// <summary>
	/// Values 1 to 4 unlock kick down, double jump, frost resistance and high jump respectively:
	/// each sets the flag on HC, enables the skill button and writes its label. The label is
	/// Cyrillic for Russian, Belarusian or Ukrainian system languages and English otherwise, and
	/// any other value does nothing.
	/// </summary>
	public void openSkill (int numb){
		if (numb == 1) {
			HC.kickDownSkill = true;
			KickDownSkill_Button.interactable = true;
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian) {
				KickDownSkill_Text.text = "Удар с прыжка";
			} else {
				KickDownSkill_Text.text = "Kick down";
			}
		}
		if (numb == 2) {
			HC.DoubleJumpSkill = true;
			DoubleJumpSkill_Button.interactable = true;
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian) {
				DoubleJumpSkill_Text.text = "Двойной прыжок";
			} else {
				DoubleJumpSkill_Text.text = "Double jump";
			}
		}
		if (numb == 3) {
			HC.FrostResistanceSkill = true;
			FrostResistanceSkill_Button.interactable = true;
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian) {
				FrostResistanceSkill_Text.text = "Сопротивление холоду";
			} else {
				FrostResistanceSkill_Text.text = "Frost resistance";
			}
		}
		if (numb == 4) {
			HC.HighJumpSkill = true;
			HighJumpSkill_Button.interactable = true;
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian) {
				HighJumpSkill_Text.text = "Высокий прыжок";
			} else {
				HighJumpSkill_Text.text = "High jump";
			}
		}
	}

	/// <summary>
	/// Each link handler opens a fixed external page.
	/// </summary>
	public void moreGames () {
		Application.OpenURL ("https://store.example/developer/games-studio");
	}
	public void privPolic () {
	}

	public void youtube () {
		Application.OpenURL ("https://video.example/channel/games-studio");
	}

	public void vk () {
		Application.OpenURL ("https://social.example/games-studio");
	}

	/// <summary>
	/// Stores Rated as 1 before opening the store page.
	/// </summary>
	public void REVIEV () {
		PlayerPrefs.SetInt ("Rated", 1);
		Application.OpenURL ("https://store.example/apps/details?id=com.gamesstudio.game");
	}
}
