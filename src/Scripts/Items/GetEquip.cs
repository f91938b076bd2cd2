/*
 * Picks up a world drop when an object tagged "Hero" enters its 2D trigger, and passes the result
 * to the referenced Equipment or ItemScript object and to the hero's HeroStats, HeroController and
 * canvas. With equip set, the first pickup unlocks the equipment and shows its localized name. A
 * pickup of equipment that is already unlocked grants a small stat bonus with a floating text
 * instead. Without equip, the pickup adds to an ItemScript count, capped for usable items and
 * uncapped otherwise. A successful pickup hides the drop and sets one so it cannot be taken again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GetEquip : MonoBehaviour
{
	/// <summary>
	/// Object carrying the Equipment component when equip is true, or the ItemScript component when
	/// it is false; Get reads only the component that matches the flag.
	/// </summary>
	public GameObject itemScript;
	public bool equip;
	/// <summary>
	/// Set once the pickup has been taken; both branches check it, so a later call to Get does
	/// nothing.
	/// </summary>
	public bool one;
	/// <summary>
	/// Amount added per pickup, used only for items that have no UseButton; usable items add
	/// exactly one.
	/// </summary>
	public int Number = 1;

/// <summary>
/// Called from OnTriggerEnter2D with the hero object, and public, so it can also be called
/// directly; col must carry HeroStats and HeroController.
/// </summary>
public void Get(GameObject col)
{
	if(!one && equip)
	{
		// Equipment that is already unlocked becomes a stat bonus rather than a second unlock.
		if(itemScript.GetComponent<Equipment>().isOpen == true)
		{
			col.GetComponent<HeroStats>().play(col.GetComponent<HeroController>().plusStats);
			// Plain weapons (the enum's zero value plus hammer, dagger, spear and pistol) call
			// damageUpd(1f, 0) and spawn the damage text under the parent of the world canvas's
			// Obj_1.
			if(itemScript.GetComponent<Equipment>().WeaponType == 0 ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
			{
				col.GetComponent<HeroStats>().damageUpd(1f, 0);
				Instantiate(col.GetComponent<HeroController>().PlusDamageText, col.GetComponent<HeroStats>().centerHero.position, Quaternion.identity, col.GetComponent<HeroController>().worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
			}
			// Rune weapon variants call runesUpd(1f, 0) instead of the damage update, with their
			// own floating text.
			if(itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune)
			{
				col.GetComponent<HeroStats>().runesUpd(1f, 0);
				Instantiate(col.GetComponent<HeroController>().PlusRuneText, col.GetComponent<HeroStats>().centerHero.position, Quaternion.identity, col.GetComponent<HeroController>().worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
			}
			if(itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.armor ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.helmet ||
			   itemScript.GetComponent<Equipment>().WeaponType == Equipment.weapType.boots)
			{
				// Armor pieces split by equipNumber: numbers up to 8 go to armorUpd with the
				// physical text, higher numbers go to magUpd with the magic text; e.g. equipNumber
				// 8 takes the physical path and 9 the magic path.
				if(itemScript.GetComponent<Equipment>().equipNumber <= 8)
				{
				col.GetComponent<HeroStats>().armorUpd(2, 0, 0);
				Instantiate(col.GetComponent<HeroController>().PlusPhysArmText, col.GetComponent<HeroStats>().centerHero.position, Quaternion.identity, col.GetComponent<HeroController>().worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
				} else {
				col.GetComponent<HeroStats>().magUpd(2, 0, 0);
				Instantiate(col.GetComponent<HeroController>().PlusMagArmText, col.GetComponent<HeroStats>().centerHero.position, Quaternion.identity, col.GetComponent<HeroController>().worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
				}
			}
		}
		else
		{
			itemScript.GetComponent<Equipment>().open();
			col.GetComponent<HeroStats>().play(col.GetComponent<HeroController>().equipTake);
			// Russian, Ukrainian and Belarusian system languages get nameRU and textSizeRU; every
			// other language gets the English pair.
			if(Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian  && Application.systemLanguage != SystemLanguage.Belarusian)
			{
			itemScript.GetComponent<Equipment>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemIndicatorText.text = "" + itemScript.GetComponent<Equipment>().nameENG;
			itemScript.GetComponent<Equipment>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemInd(itemScript.GetComponent<Equipment>().textSizeENG);
			}
			else
			{
			itemScript.GetComponent<Equipment>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemIndicatorText.text = "" + itemScript.GetComponent<Equipment>().nameRU;
			itemScript.GetComponent<Equipment>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemInd(itemScript.GetComponent<Equipment>().textSizeRU);
			}
		}
		// Runs after both the bonus path and the unlock path, so any equip pickup disappears after
		// one contact.
		gameObject.SetActive(false);
		one = true;
	} // equip
	// The item path repeats the Hero tag check itself, because Get is public and can be called
	// with other objects.
	if(col.tag == "Hero" && !one && !equip)
				{
					// This full check runs before the add below, so filling the last slot does not
					// also play the full sound. A full stack leaves the drop active and one unset,
					// so the pickup can be retried later.
					if(itemScript.GetComponent<ItemScript>().UseButton != null && itemScript.GetComponent<ItemScript>().number >= itemScript.GetComponent<ItemScript>().maxNumber)
				{
					col.GetComponent<HeroStats>().play(col.GetComponent<HeroController>().lootFullItem);
				}
				
				// Usable items add exactly one, whatever Number is; e.g. number 2 with maxNumber 3
				// becomes 3, and the next pickup hits the full branch.
				if(itemScript.GetComponent<ItemScript>().UseButton != null && itemScript.GetComponent<ItemScript>().number < itemScript.GetComponent<ItemScript>().maxNumber)
				{
					itemScript.GetComponent<ItemScript>().open();
				itemScript.GetComponent<ItemScript>().number++;
				col.GetComponent<HeroStats>().play(col.GetComponent<HeroController>().equipTake);
				if(Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian  && Application.systemLanguage != SystemLanguage.Belarusian)
			{
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemIndicatorText.text = itemScript.GetComponent<ItemScript>().nameENG + "";
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemInd(itemScript.GetComponent<ItemScript>().textSizeENG);
			}
			else
			{
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemIndicatorText.text = itemScript.GetComponent<ItemScript>().nameRU + "";
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemInd(itemScript.GetComponent<ItemScript>().textSizeRU);
			}
				gameObject.SetActive(false);
				one = true;
				}
				// Items without a UseButton have no cap and add Number. The shown name gets Number
				// in parentheses, and the text size is raised by 30.
				if(itemScript.GetComponent<ItemScript>().UseButton == null)
				{
					itemScript.GetComponent<ItemScript>().open();
				itemScript.GetComponent<ItemScript>().number += Number;
				col.GetComponent<HeroStats>().play(col.GetComponent<HeroController>().equipTake);
				if(Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian  && Application.systemLanguage != SystemLanguage.Belarusian)
			{
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemIndicatorText.text = itemScript.GetComponent<ItemScript>().nameENG + " (" + Number + ")";
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemInd(itemScript.GetComponent<ItemScript>().textSizeENG + 30);
			}
			else
			{
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemIndicatorText.text = itemScript.GetComponent<ItemScript>().nameRU + " (" + Number + ")";
				itemScript.GetComponent<ItemScript>().hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().itemInd(itemScript.GetComponent<ItemScript>().textSizeRU + 30);
			}
				gameObject.SetActive(false);
				one = true;
				}
	}// Tag
}
	/// <summary>
	/// Only contact with a hero starts a pickup; other colliders are ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Hero")
		{
			Get(col.gameObject);
		}
	}
}
