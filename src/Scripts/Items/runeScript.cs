/*
 * Tracks the rune level of one piece of equipment and unlocks its skills as the level rises. On
 * Start it reads the Equipment on the same object and restores the saved level. That restore
 * unlocks the matching skill buttons and sets the equipment's runeMultiplier. It then writes each
 * skill's damage, duration, stamina cost and cooldown into whichever texts are assigned. saveRune
 * and loadRune use a PlayerPrefs key built from the equipment name, and both are skipped when t is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class runeScript : MonoBehaviour
{
	/// <summary>
	/// When true, the level is neither saved nor loaded, so it starts from its Inspector value on
	/// each run.
	/// </summary>
	public bool t;
	/// <summary>
	/// Values of 1, 2 and 3 unlock skills 1 to 3 cumulatively; zero or less unlocks nothing.
	/// </summary>
	public int runeLevel;
	public Text lvlTextEquip_1;
	public Text lvlTextEquip_2;
	/// <summary>
	/// At level 1 this multiplier is copied into Equipment.runeMultiplier, while the matching Text
	/// field is only what the panels display; levels 2 and 3 use the same pairing.
	/// </summary>
	public float lvl_1_DmgCount;
	public float lvl_1_DmgCountText;
	public float lvl_2_DmgCount;
	public float lvl_2_DmgCountText;
	public float lvl_3_DmgCount;
	public float lvl_3_DmgCountText;
	public Text DmgTextEquip_1;
	public Text DmgTextEquip_2;
	
	[Header("СКИЛЛ_1")]
	public Button Skill_1_ButtonCanvas;
	public Button Skill_1_ButtonEquip_1;
	public Image Skill_1_IconEquip_1;
	public Button Skill_1_ButtonEquip_2;
	public Image Skill_1_IconEquip_2;
	public Text Skill_1_DamageText;
	public float Skill_1_Damage;
	public Text Skill_1_DurationText;
	public float Skill_1_Duration;
	public Text Skill_1_StaminaCostText;
	public float Skill_1_StaminaCost;
	public Text Skill_1_CooldownText;
	public float Skill_1_Cooldown;
	public Image Skill_1_CooldownImage;
	
	[Header("СКИЛЛ_2")]
	public Button Skill_2_ButtonCanvas;
	public Button Skill_2_ButtonEquip_1;
	public Image Skill_2_IconEquip_1;
	public Button Skill_2_ButtonEquip_2;
	public Image Skill_2_IconEquip_2;
	public Text Skill_2_DamageText;
	public float Skill_2_Damage;
	public Text Skill_2_DurationText;
	public float Skill_2_Duration;
	public Text Skill_2_StaminaCostText;
	public float Skill_2_StaminaCost;
	public Text Skill_2_CooldownText;
	public float Skill_2_Cooldown;
	public Image Skill_2_CooldownImage;
	
	[Header("СКИЛЛ_3")]
	public Button Skill_3_ButtonCanvas;
	public Button Skill_3_ButtonEquip_1;
	public Image Skill_3_IconEquip_1;
	public Button Skill_3_ButtonEquip_2;
	public Image Skill_3_IconEquip_2;
	public Text Skill_3_DamageText;
	public float Skill_3_Damage;
	public Text Skill_3_DurationText;
	public float Skill_3_Duration;
	public Text Skill_3_StaminaCostText;
	public float Skill_3_StaminaCost;
	public Text Skill_3_CooldownText;
	public float Skill_3_Cooldown;
	public Image Skill_3_CooldownImage;
	
	private Equipment EQP;
	
	void Start ()
	{
		// EQP must be set before loadRune runs, because loadRune builds its key from EQP.equipName
		// and may call buttons, which writes EQP.runeMultiplier.
		EQP = GetComponent<Equipment>();
		loadRune();
		// Each stat text is optional; unassigned ones are skipped.
		if(Skill_1_DamageText != null)
		{
			Skill_1_DamageText.text = "" + Skill_1_Damage;
		}
		if(Skill_2_DamageText != null)
		{
			Skill_2_DamageText.text = "" + Skill_2_Damage;
		}
		if(Skill_3_DamageText != null)
		{
			Skill_3_DamageText.text = "" + Skill_3_Damage;
		}
		
		if(Skill_1_DurationText != null)
		{
			Skill_1_DurationText.text = "" + Skill_1_Duration;
		}
		if(Skill_2_DurationText != null)
		{
			Skill_2_DurationText.text = "" + Skill_2_Duration;
		}
		if(Skill_3_DurationText != null)
		{
			Skill_3_DurationText.text = "" + Skill_3_Duration;
		}
		
		if(Skill_1_StaminaCostText != null)
		{
			Skill_1_StaminaCostText.text = "" + Skill_1_StaminaCost;
		}
		if(Skill_2_StaminaCostText != null)
		{
			Skill_2_StaminaCostText.text = "" + Skill_2_StaminaCost;
		}
		if(Skill_3_StaminaCostText != null)
		{
			Skill_3_StaminaCostText.text = "" + Skill_3_StaminaCost;
		}
		
		if(Skill_1_CooldownText != null)
		{
			Skill_1_CooldownText.text = "" + Skill_1_Cooldown;
		}
		if(Skill_2_CooldownText != null)
		{
			Skill_2_CooldownText.text = "" + Skill_2_Cooldown;
		}
		if(Skill_3_CooldownText != null)
		{
			Skill_3_CooldownText.text = "" + Skill_3_Cooldown;
		}
}
	
	/// <summary>
	/// The level checks are not exclusive. At level 3 all three blocks run in order, so skills 1 to
	/// 3 are all unlocked, and the later blocks overwrite runeMultiplier and the damage texts,
	/// leaving the level-3 values. At level 2 the result holds the level-2 values.
	/// </summary>
	public void buttons()
	{
	 if(runeLevel >= 1)
		{
			Skill_1_ButtonCanvas.gameObject.SetActive(true);
			Skill_1_ButtonEquip_1.interactable = true;
			// A white tint shows the icon in its full sprite colours in both equipment panels.
			Skill_1_IconEquip_1.color = new Color(1, 1, 1);
			Skill_1_ButtonEquip_2.interactable = true;
			Skill_1_IconEquip_2.color = new Color(1, 1, 1);
			EQP.runeMultiplier = lvl_1_DmgCount;
			lvlTextEquip_1.text = "" + runeLevel;
			lvlTextEquip_2.text = "" + runeLevel;
			DmgTextEquip_1.text = "" + lvl_1_DmgCountText;
			DmgTextEquip_2.text = "" + lvl_1_DmgCountText;
		}
	 if(runeLevel >= 2)
		{
			Skill_2_ButtonCanvas.gameObject.SetActive(true);
			Skill_2_ButtonEquip_1.interactable = true;
			Skill_2_IconEquip_1.color = new Color(1, 1, 1);
			Skill_2_ButtonEquip_2.interactable = true;
			Skill_2_IconEquip_2.color = new Color(1, 1, 1);
			EQP.runeMultiplier = lvl_2_DmgCount;
			lvlTextEquip_1.text = "" + runeLevel;
			lvlTextEquip_2.text = "" + runeLevel;
			DmgTextEquip_1.text = "" + lvl_2_DmgCountText;
			DmgTextEquip_2.text = "" + lvl_2_DmgCountText;
		}
	 if(runeLevel >= 3)
		{
			Skill_3_ButtonCanvas.gameObject.SetActive(true);
			Skill_3_ButtonEquip_1.interactable = true;
			Skill_3_IconEquip_1.color = new Color(1, 1, 1);
			Skill_3_ButtonEquip_2.interactable = true;
			Skill_3_IconEquip_2.color = new Color(1, 1, 1);
			EQP.runeMultiplier = lvl_3_DmgCount;
			lvlTextEquip_1.text = "" + runeLevel;
			lvlTextEquip_2.text = "" + runeLevel;
			DmgTextEquip_1.text = "" + lvl_3_DmgCountText;
			DmgTextEquip_2.text = "" + lvl_3_DmgCountText;
		}
	}
	
	public void saveRune()
	{
		// Level 0 is never written, so equipment whose rune was never raised leaves no key, and
		// loadRune keeps the default.
		if(!t && runeLevel >= 1)
		{
			PlayerPrefs.SetInt(EQP.equipName + "runeLVL", runeLevel);
		}
	}
	
	void loadRune()
	{
		if(!t && PlayerPrefs.HasKey(EQP.equipName + "runeLVL"))
		{
			runeLevel = PlayerPrefs.GetInt(EQP.equipName + "runeLVL");
			buttons();
		}
	}
}
