/*
 * Runs the crafting panel for one rune. Create subtracts the required amount of each material
 * (three materials for a weak rune, four for a strong one), unlocks the rune and adds one to its
 * count. It then calls upd and asks the canvas's updEquip to refresh. upd rewrites each material
 * label as its base text, required amount and current stock, colors any short material, and
 * enables the create button only when every material suffices and the rune is below its maxNumber.
 */
using UnityEngine;
using UnityEngine.UI;
public class createScript : MonoBehaviour {

	public GameObject runeObj;

	public Button createButton;
	public Text number;
	/// <summary>
	/// Selects the three-material recipe. When false, a fourth material is required and the
	/// strong-rune unlock UI is used.
	/// </summary>
	public bool weakRune;

	public GameObject materScript_1;
	public Text materText_1;
	public int needMater_1;

	public GameObject materScript_2;
	public Text materText_2;
	public int needMater_2;

	public GameObject materScript_3;
	public Text materText_3;
	public int needMater_3;

	public GameObject materScript_4;
	public Text materText_4;
	public int needMater_4;

	/// <summary>
	/// Base label texts captured from the material Text components on the first upd call. o marks
	/// that capture so later calls do not append the amounts a second time.
	/// </summary>
	string text_1, text_2, text_3, text_4;

	bool o;

	public Color defaultColor, notEnoughColor;

	public GameObject canv;

	[Header("ДЛЯ СИЛЬНОЙ РУНЫ")]
	public Image Icon;
	public Button buttonChose;
	public Image lockIcon;

	/// <summary>
	/// Stock is not checked here; upd leaves the create button interactable only while every
	/// required material is in stock.
	/// </summary>
	public void Create () {
		if (weakRune) {
			materScript_1.GetComponent <ItemScript>().number -= needMater_1;
			materScript_2.GetComponent <ItemScript>().number -= needMater_2;
			materScript_3.GetComponent <ItemScript>().number -= needMater_3;
		}
		if (!weakRune) {
			materScript_1.GetComponent <ItemScript>().number -= needMater_1;
			materScript_2.GetComponent <ItemScript>().number -= needMater_2;
			materScript_3.GetComponent <ItemScript>().number -= needMater_3;
			materScript_4.GetComponent <ItemScript> ().number -= needMater_4;
		}
		runeObj.GetComponent <ItemScript> ().open ();
		runeObj.GetComponent <ItemScript> ().number++;
		upd ();
		canv.GetComponent <updEquip>().UpdCreateRunes ();
	}

	public void upd () {
		if (!o) {
			text_1 = materText_1.text;
			text_2 = materText_2.text;
			text_3 = materText_3.text;
			if (!weakRune) {
				text_4 = materText_4.text;
			}
			o = true;
		}
		// Shows count over maximum, for example 2/5.
		number.text = runeObj.GetComponent <ItemScript>().number + "/" + runeObj.GetComponent <ItemScript>().maxNumber;

		// Example: a base text T, needMater_1 of 3 and 5 in stock give "T 3 psc. (5)" in
		// defaultColor. After one Create the stock is 2, so the label reads "(2)" in
		// notEnoughColor and the button turns off.
		if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Belarusian && Application.systemLanguage != SystemLanguage.Ukrainian) {
			materText_1.text = text_1 + " " + needMater_1 + " psc. (" + materScript_1.GetComponent <ItemScript> ().number + ")";
			materText_2.text = text_2 + " " + needMater_2 + " psc. (" + materScript_2.GetComponent <ItemScript> ().number + ")";
			materText_3.text = text_3 + " " + needMater_3 + " psc. (" + materScript_3.GetComponent <ItemScript> ().number + ")";
			if (!weakRune) {
				materText_4.text = text_4 + " " + needMater_4 + " psc. (" + materScript_4.GetComponent <ItemScript> ().number + ")";
			}
		} else {
			materText_1.text = text_1 + " " + needMater_1 + " шт. (" + materScript_1.GetComponent <ItemScript> ().number + ")";
			materText_2.text = text_2 + " " + needMater_2 + " шт. (" + materScript_2.GetComponent <ItemScript> ().number + ")";
			materText_3.text = text_3 + " " + needMater_3 + " шт. (" + materScript_3.GetComponent <ItemScript> ().number + ")";
			if (!weakRune) {
				materText_4.text = text_4 + " " + needMater_4 + " шт. (" + materScript_4.GetComponent <ItemScript> ().number + ")";
			}
		}

		if (materScript_1.GetComponent <ItemScript> ().number < needMater_1) {
			materText_1.color = notEnoughColor;
		} else {
			materText_1.color = defaultColor;
		}
		if (materScript_2.GetComponent <ItemScript> ().number < needMater_2) {
			materText_2.color = notEnoughColor;
		} else {
			materText_2.color = defaultColor;
		}
		if (materScript_3.GetComponent <ItemScript> ().number < needMater_3) {
			materText_3.color = notEnoughColor;
		} else {
			materText_3.color = defaultColor;
		}

		if (weakRune) {
			if (materScript_1.GetComponent <ItemScript> ().number >= needMater_1 && 
				materScript_2.GetComponent <ItemScript>().number >= needMater_2 &&
				materScript_3.GetComponent <ItemScript>().number >= needMater_3) {
				createButton.interactable = true;
			} else {
				createButton.interactable = false;
			}
		}

		if (!weakRune) {
			// если сильные руны разблокированы
			if (runeObj.GetComponent <ItemScript> ().hero.GetComponent <HeroStats> ().strongRunes == true) {
				buttonChose.interactable = true;
				Icon.gameObject.SetActive (true);
				lockIcon.gameObject.SetActive (false);
				number.gameObject.SetActive (true);
			}

			if (materScript_4.GetComponent <ItemScript> ().number < needMater_4) {
				materText_4.color = notEnoughColor;
			} else {
				materText_4.color = defaultColor;
			}
			if (materScript_1.GetComponent <ItemScript> ().number >= needMater_1 && 
				materScript_2.GetComponent <ItemScript>().number >= needMater_2 &&
				materScript_3.GetComponent <ItemScript>().number >= needMater_3 &&
				materScript_4.GetComponent <ItemScript>().number >= needMater_4) {
				createButton.interactable = true;
			} else {
				createButton.interactable = false;
			}



		}
		// если макс кол-во достигнуто - выключаем кнопку
		if (runeObj.GetComponent <ItemScript>().number >= runeObj.GetComponent <ItemScript>().maxNumber) {
			// Checked last so it overrides the material result. With maxNumber 1 and one rune
			// already made, the button stays off even with full stock.
			createButton.interactable = false;
		}
	}
}
