/*
 * Holds one consumable or counted item in the inventory UI. It unlocks its slot and applies its
 * effect to the hero's HeroStats when used. It keeps the use button and count text in step with
 * the stored number, and saves or restores its unlock state and count through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemScript : MonoBehaviour
{
	public GameObject hero;
	public string itemName;
	public enum ItemType {healRune, staminaRune, dmgRune, armorRune, antiPoison, antiBurning, Unused};
	public ItemType itemType;
	public Button ButtonInEnquipment;
	public Image Icon;
	public Image LockIcon;
	public Button UseButton;
	public bool isOpen;
	public int number;
	public int maxNumber;
	public Text TextOfNumber;
	public string nameRU;
	public float textSizeRU;
	public string nameENG;
	public float textSizeENG;
	public float buff_1;
	public float buff_2;
	public float buffTime;
	public AudioClip itemUseSound;
	private HeroStats HS;
	
	void Start()
	{
		// USE and upd read HS, so both depend on Start having run first.
		HS = hero.GetComponent<HeroStats>();
		loadItem();
	}
	
	public void open()
	{
		ButtonInEnquipment.interactable = true;
			Icon.gameObject.SetActive(true);
			LockIcon.gameObject.SetActive(false);
			TextOfNumber.gameObject.SetActive(true);
		isOpen = true;
	}
	/// <summary>
	/// Each matching type applies its effect, removes one from number and refreshes the UI. The
	/// rune buffs pass codes 1, 2 and 3 to HeroStats.Buff, and the Unused type does nothing.
	/// </summary>
	public void USE()
	{
		if(itemType == ItemType.healRune)
		{
			HS.healthChange(buff_1);
			number--;
			upd();
		}
		if(itemType == ItemType.staminaRune)
		{
			HS.Buff(1, buff_1, buff_2, buffTime);
			number--;
			upd();
		}
		if(itemType == ItemType.dmgRune)
		{
			HS.Buff(2, buff_1, buff_2, buffTime);
			number--;
			upd();
		}
		if(itemType == ItemType.armorRune)
		{
			HS.Buff(3, buff_1, buff_2, buffTime);
			number--;
			upd();
		}
		if(itemType == ItemType.antiPoison || itemType == ItemType.antiBurning)
		{
			HS.DebuffOff(true);
			number--;
			upd();
		}
	}
	public void upd()
	{
		if(UseButton != null)
		{
		if(number > 0)
		{
			UseButton.interactable = true;
		}
		else
		{
			UseButton.interactable = false;
		}
		
		TextOfNumber.text = "" + number + "/" + maxNumber;
		// After the count check, the button is also disabled when using the item would have no
		// effect: healing at full health, or curing a status the hero does not have.
		if(itemType == ItemType.healRune && HS.health >= HS.maxHealth)
		{
			UseButton.interactable = false;
		}
		if(itemType == ItemType.antiPoison && !HS.poison)
		{
			UseButton.interactable = false;
		}
		if(itemType == ItemType.antiBurning && !HS.burning)
		{
			UseButton.interactable = false;
		}
		} else
		{
			TextOfNumber.text = "" + number + "";
		}
	}
	
	public void saveItem()
	{
		if(isOpen)
		{
			PlayerPrefs.SetInt(itemName, 1);
			PlayerPrefs.SetInt(itemName + "Number", number);
		}
	}
	
	public void loadItem()
	{
		if(PlayerPrefs.HasKey("NG+") && itemType == ItemType.healRune)
		{
			// Heal runes gain NG+ minus one extra capacity; e.g. NG+ stored as 3 raises maxNumber
			// by 2.
			maxNumber += (PlayerPrefs.GetInt("NG+") - 1);
		}
		
		if(PlayerPrefs.HasKey(itemName))
		{
			open();
			number = PlayerPrefs.GetInt(itemName + "Number");
		}
	}
}
