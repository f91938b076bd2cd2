using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each equippable item carries its own stats, effects and UI links. HeroStats holds two parallel
/// sets of slots, suffixed _1 and _2. HS.equip_1_chose picks the set the menu is editing, and
/// HS.isEquip_1 picks the set whose stats are applied. WeaponType alone decides which HeroStats
/// slot the item occupies.
/// </summary>
public class Equipment : MonoBehaviour
{
	/// <summary>
	/// Must carry both HeroController and HeroStats. Start reads both from this object, and every
	/// other method uses them without a null check.
	/// </summary>
	public GameObject hero;
	public string equipName;
	/// <summary>
	/// Saved under the slot's key and compared against it on load, so it must be unique among items
	/// that share the same SlotName. SlotName is used only to build that key; the HeroStats slot
	/// comes from WeaponType.
	/// </summary>
	public int equipNumber; //каждой вещи свой номер 
	//какому удлу присвоить предмет: 0 - главное оружие, 1 - дополнительное оружие, 2 - руны, 3 - шлем, 4 - броня, 5 - ботинки
	public int SlotName; 
	//лсписок всех типов оружия
	public weapType WeaponType; 

	/// <summary>
	/// runeMagic is switched on without a null check whenever a rune finds its matching weapon and
	/// whenever a pistol is put on, so rune and pistol items need it assigned.
	/// </summary>
	[Header ("ДЛЯ РУН")]
	//множитель урона для рун соответсвующего оружия
	public float runeMultiplier;		
	//тип руны (какой урон она наносит)
	public runeType RuneType;			
	//цвет эффекта руны
	public GameObject runeMagic;		

	//для каждой вещи свой эффект атаки
	[Header ("ЭФФЕКТЫ АТАК")]
	//эффект от атаки для разных оружий
	public SpriteRenderer  slashObj;		
	//эффект атаки Огнем (FireBlade - меч, FireHammer - молот, FireSpear - копье, FireDagger - кинжал)
	public GameObject fireAttack;   	
	//эффект атаки Льдом (IceBlade - меч, IceHammer - молот, IceSpear - копье, IceDagger - кинжал)
	public GameObject iceAttack;		
	//эффект атаки Молнией (LightningBlade - меч, LightningHammer - молот, LightningSpear - копье, LightningDagger - кинжал)
	public GameObject LightningAttack;	
	//эффект от всяческих других рун 
	public GameObject otherAttack;		
	//для каждой вещи свой RGB цвет передачи урона
	public float otherColorR;			
	/// <summary>
	/// Together with otherColorR these form the UniqueRune slash color, in the 0 to 1 range of
	/// Color. The color is always read from the weapon item, never from the rune, whichever of the
	/// two was equipped second.
	/// </summary>
	public float otherColorG;			
	public float otherColorB;			

	[Header ("ОБЪЕКТЫ В СНАРЯЖЕНИИ")]
	//название оружия (рус. в нижнем ряду, анг. в верхнем ряду)
	public Text nameTextInEquip_1, nameTextInEquip_2;	
	/// <summary>
	/// Shown when the system language is Russian, Ukrainian or Belarusian, nameENG otherwise.
	/// Because the name is concatenated onto "", a null name becomes an empty label.
	/// </summary>
	public string nameRU; //в игре на русском
	public float textSizeRU;
	public string nameENG;
	public float textSizeENG;

	//иконка оружия
	public Image iconInEquip_1, iconInEquip_2;	
	//спрайт с иконкой					 
	public Sprite iconInSlot, SlotIcon;			
	//кнопка снаряжения
	public Button ButtonInEnquipment;				//кнопка снаряжения
	//спираль иконки
	public Image Icon, LockIcon;			


	/// <summary>
	/// Set by open() and saved under the equipName key. On load only HasKey is checked, so any
	/// stored value unlocks the item.
	/// </summary>
	public bool isOpen; //выбрано
	/// <summary>
	/// These are independent flags, so one item can be equipped in both sets at once. Each flag
	/// decides whether saveEquip writes the matching set's key.
	/// </summary>
	public bool isEquip_1, isEquip_2; //экипировано

	//кнопки
	public Button PutOnButton_1, TakeOffButton_1; //надеть и снять
	public Button PutOnButton_2, TakeOffButton_2; //надеть и снять

	//объекты включаемые при экипировке
	public GameObject Object_1, Object_2, Object_3, Object_4, Object_5, Object_6;

	/// <summary>
	/// All six stats are passed to the HeroStats update methods in putOn and passed again with the
	/// opposite sign in takeOff.
	/// </summary>
	[Header ("СТАТЫ")]
	//основные статы
	public float health;		
	public float stamina;
	public float damage;
	public float runes;
	public float physArmor;
	public float magArmor;
	//если перк есть
	[Header ("ПЕРК")]
	public float perkDamage;		//дамаг от перков брони
	public float perkDuration;		//длительность перка
	public int perkChance;			//шанс перка

	//дополнительные статы
	[Header ("ПРОЧЕЕ")]
	public float attackSpeed; 		//скорость атаки
	public float attackCooldown; 	//кд между атаками
	public float staminaCost; 		//урон по выносливости взависимости от успешного удара или нет

	/// <summary>
	/// Needed only for helmets. putOn and takeOff swap both head sprites without a null check.
	/// </summary>
	public GameObject head_1, head_2; //если оружие это шлем, то меняется спрайт головы
	public Sprite head_1_default, head_1_helm, head_2_default, head_2_helm;

	/// <summary>
	/// Only upd() checks this, by disabling both put-on buttons. equip() itself does not look at
	/// the level.
	/// </summary>
	public int NeedLevel; 		//какой нужен уровень для надевания

	/// <summary>
	/// Cached in Start, so equip, unEquip or loadEquip called before Start throw on the null
	/// reference.
	/// </summary>
	private HeroController HC;	//для изменения дыстоя атаки
	private HeroStats HS;		//для изменения статов

	private void Start () 
	{
		HC = hero.GetComponent<HeroController>();
		HS = hero.GetComponent<HeroStats>();
		// Runs after both lookups because equip and putOn dereference them. Start order across
		// items is not fixed, which is why putOn pairs runes and weapons from either side.
		loadEquip();
	}

	/// <summary>
	/// Unlocks the item in the menu without writing anything. isOpen reaches PlayerPrefs only
	/// through saveEquip.
	/// </summary>
	public void open () //при открытии надевания
	{
		//разрешение сменить предмет и откудить спираль
		ButtonInEnquipment.interactable = true;
		Icon.gameObject.SetActive (true);
		LockIcon.gameObject.SetActive (false);
		isOpen = true; //выбрано
	}

	/// <summary>
	/// Both blocks test HS.equip_1_chose, one for each value, and work on that set's slots, label,
	/// icon and buttons. The item already in the slot is unequipped first because its unEquip
	/// writes the not-equipped text into the same label and nulls the same slot reference. Doing
	/// that later would wipe this item's name and reference. The slot reference is assigned before
	/// putOn so the rune pairing there sees this item. Stats are applied only when this set is the
	/// active one. Equipping an item that already sits in the slot unequips it first, so its stats
	/// are removed and re-added rather than counted twice.
	/// </summary>
	public void equip () //надеть вещь
	{
		//если выбрано то держать в одной руке
		if (HS.equip_1_chose)
		{
			//если надевается оружие и есть уже оружие
			if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
			{
				// Pistol counts as a weapon here, in the slot assignment, and in putOn and
				// takeOff, so it shares Weapon_1 with the melee types.
				if (HS.Weapon_1 != null)
				{//то снимают
					// The old weapon's takeOff switches off the glow of the rune in this set. Only
					// a matching new weapon turns it back on in putOn.
					HS.Weapon_1.GetComponent<Equipment>().unEquip();
				}
			}
			//если надеваются руны, а руны уже есть
			if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune) 
			{
				if (HS.Runes_1 != null)
				{
					HS.Runes_1.GetComponent<Equipment>().unEquip();
				}
			}
			//если шлем и есть шлем
			if (WeaponType == weapType.helmet && HS.Helmet_1 != null)
			{
				HS.Helmet_1.GetComponent<Equipment>().unEquip();
			}
			//если броня и броня есть
			if (WeaponType == weapType.armor && HS.Armor_1 != null)
			{
				HS.Armor_1.GetComponent<Equipment>().unEquip();
			}
			//если ботинки и ботинки есть
			if (WeaponType == weapType.boots && HS.Boots_1 != null)
			{
				HS.Boots_1.GetComponent<Equipment>().unEquip();
			}

			//на иконке в снаряжении пишут изученное оружие и иконку предмета
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) 
			{
				// This is written after the previous item's unEquip, which sets this same label to
				// the not-equipped text.
				nameTextInEquip_1.text = "" + nameRU;
			} 
			else 
			{
				nameTextInEquip_1.text = "" + nameENG;
			}
			iconInEquip_1.sprite = iconInSlot;

			//если надевается оружие
			if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
				HS.Weapon_1 = gameObject;
			//если руна
			if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune) 
				HS.Runes_1 = gameObject;
			//если шлем
			if (WeaponType == weapType.helmet) 
				HS.Helmet_1 = gameObject;
			//если броня
			if (WeaponType == weapType.armor) 
				HS.Armor_1 = gameObject;
			//если ботинки
			if (WeaponType == weapType.boots) 
				HS.Boots_1 = gameObject;

			//при экипировке становится кнопка снятия предмета
			PutOnButton_1.gameObject.SetActive(false);
			// The slot reference is already set at this point, which putOn relies on to pair runes
			// with the weapon.
			TakeOffButton_1.gameObject.SetActive(true);

			//экипировано
			isEquip_1 = true;

			//весим статы если выбран этот слот
			if (HS.isEquip_1) 
				putOn();
		}

		//если не выбрано то надевается на вторую руку
		if (!HS.equip_1_chose)
		{
			//если надевается оружие и есть уже оружие
			if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
			{
				// This mirrors the set-1 block, using the _2 slots, labels and buttons.
				if (HS.Weapon_2 != null)
				{
					HS.Weapon_2.GetComponent<Equipment>().unEquip();
				}
			}
			//если надеваются руны, а руны уже есть
			if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune) 
			{
				if (HS.Runes_2 != null)
				{
					HS.Runes_2.GetComponent<Equipment>().unEquip();
				}
			}
			//если шлем и есть шлем
			if (WeaponType == weapType.helmet && HS.Helmet_2 != null)
			{
				HS.Helmet_2.GetComponent<Equipment>().unEquip();
			}
			//если броня и броня есть
			if (WeaponType == weapType.armor && HS.Armor_2 != null)
			{
				HS.Armor_2.GetComponent<Equipment>().unEquip();
			}
			//если ботинки и ботинки есть
			if (WeaponType == weapType.boots && HS.Boots_2 != null)
			{
				HS.Boots_2.GetComponent<Equipment>().unEquip();
			}
			//на иконке в снаряжении пишут изученное оружие и иконку предмета
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) 
			{
				nameTextInEquip_2.text = "" + nameRU;
			} 
			else 
			{
				nameTextInEquip_2.text = "" + nameENG;
			}
			iconInEquip_2.sprite = iconInSlot;

			//если надевается оружие
			if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
				HS.Weapon_2 = gameObject;
			//если руна
			if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune) 
				HS.Runes_2 = gameObject;
			//если шлем
			if (WeaponType == weapType.helmet) 
				HS.Helmet_2 = gameObject;
			//если броня
			if (WeaponType == weapType.armor) 
				HS.Armor_2 = gameObject;
			//если ботинки
			if (WeaponType == weapType.boots) 
				HS.Boots_2 = gameObject;

			//при экипировке становится кнопка снятия предмета
			PutOnButton_2.gameObject.SetActive(false);
			TakeOffButton_2.gameObject.SetActive(true);

			//экипировано
			isEquip_2 = true;

			//весим статы если выбран этот слот
			if (!HS.isEquip_1) 
				putOn();
		}


	}

	/// <summary>
	/// Clears the set named by HS.equip_1_chose, not necessarily the set the item sits in;
	/// isEquip_1 and isEquip_2 are not consulted. The slot is nulled before takeOff. That way
	/// takeOff of a rune still reaches the weapon, and takeOff of a weapon still reaches the rune.
	/// Stats are removed only when the cleared set is the active one, matching the condition in
	/// equip.
	/// </summary>
	public void unEquip () //снять вещь
	{
		//если выбрано
		if (HS.equip_1_chose)
		{
			//на иконке в снаряжении пишут не экипировано и иконку заглушки
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) 
			{
				nameTextInEquip_1.text = "Не экипировано";
			} 
			else 
			{
				nameTextInEquip_1.text = "Not equipped";
			}
			iconInEquip_1.sprite = SlotIcon;
				
			//если снимается оружие
			//null удаляет значение
			if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
				HS.Weapon_1 = null;
			//если руна
			if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune) 
				HS.Runes_1 = null;
			//если шлем
			if (WeaponType == weapType.helmet) 
				HS.Helmet_1 = null;
			//если броня
			if (WeaponType == weapType.armor) 
				HS.Armor_1 = null;
			//если ботинки
			if (WeaponType == weapType.boots) 
				HS.Boots_1 = null;

			//при снятии становится кнопка надевания предмета
			PutOnButton_1.gameObject.SetActive(true);
			TakeOffButton_1.gameObject.SetActive(false);

			//не экипировано
			isEquip_1 = false;

			//если выбран 1 слот то снимаем          
			if (HS.isEquip_1) 
				takeOff();
		}

		//если не выбрано
		if (!HS.equip_1_chose)
		{
			//на иконке в снаряжении пишут не экипировано и иконку заглушки
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) 
			{
				nameTextInEquip_2.text = "Не экипировано";
			} 
			else 
			{
				nameTextInEquip_2.text = "Not equipped";
			}
			iconInEquip_2.sprite = SlotIcon;
				
			//если снимается оружие
			//null удаляет значение
			if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
				HS.Weapon_2 = null;
			//если руна
			if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune) 
				HS.Runes_2 = null;
			//если шлем
			if (WeaponType == weapType.helmet) 
				HS.Helmet_2 = null;
			//если броня
			if (WeaponType == weapType.armor) 
				HS.Armor_2 = null;
			//если ботинки
			if (WeaponType == weapType.boots) 
				HS.Boots_2 = null;

			//при снятии становится кнопка надевания предмета
			PutOnButton_2.gameObject.SetActive(true);
			TakeOffButton_2.gameObject.SetActive(false);

			//не экипировано
			isEquip_2 = false;

			//если выбран 2 слот то снимаем          
			if (!HS.isEquip_1) 
				takeOff();
		}
	}		

	/// <summary>
	/// Applies this item's stats to HeroStats and sets the matching visuals. Current health and
	/// stamina keep the same share of the new maximum: each percentage is taken before the maximum
	/// changes and reapplied after. For example, health 50 of max 100 is 50%; if the max rises to
	/// 120, health becomes 60. maxHealth and maxStamina must be nonzero here, or the percentage
	/// turns infinite or NaN. takeOff must stay the exact mirror with negated values, or repeated
	/// equip and unequip drifts the totals. Rune visuals come from whichever side arrives second: a
	/// rune put on over a matching weapon, or a weapon put on over a matching rune. So the result
	/// does not depend on equip order. A rune whose weapon type does not match leaves the weapon's
	/// effects and its own runeMagic untouched.
	/// </summary>
	public void putOn () //добавление статов
	{
		//включается, если назначено
		if (Object_1 != null)
			Object_1.SetActive(true);	
		if (Object_2 != null)
			Object_2.SetActive(true);
		if (Object_3 != null)
			Object_3.SetActive(true);
		if (Object_4 != null)
			Object_4.SetActive(true);
		if (Object_5 != null)
			Object_5.SetActive(true);
		if (Object_6 != null)
			Object_6.SetActive(true);


		//высчитываем в процентном соотношении сколько хп осталось сейчас
		float hpProcent = 100f/HS.maxHealth*HS.health;
		//обновление статов
		//прибавление максимума хп
		HS.maxHpUpd(0, health);
		//перерасчет хп и преобразование из процентного состояния
		HS.health = (HS.maxHealth/100f)*hpProcent;
		//обновление
		HS.healthChange(0);

		//высчитываем в процентном соотношении сколько стамины осталось сейчас
		float staminaProcent = 100f/HS.maxStamina*HS.stamina;
		//обновление статов
		//прибавление максимума стамины
		HS.maxStmUpd(0, stamina);
		//перерасчет стамины и преобразование из процентного состояния
		HS.stamina = (HS.maxStamina/100f)*staminaProcent;
		//обновление
		HS.staminaChange(0, true, 0.4f);

		//изменение урона
		HS.damageUpd(0, damage);

		//изменение урона от рун
		HS.runesUpd(0, runes);

		//изменение  защиты
		HS.armorUpd(0, physArmor, 0);
		HS.magUpd(0, magArmor, 0);


		//если надевается оружие то меняются статы атаки и атачспид
		if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
		{
			// Only weapons overwrite attack speed, cooldown and attack type. Runes and armor leave
			// them as they are.
			HC.attackSpeed = attackSpeed;
			HC.cooldownAttack = attackCooldown;

			if (WeaponType == weapType.Sword) 
				HC.type = HeroController.AttackType.Sword;
			if (WeaponType == weapType.Hammer) 
				HC.type = HeroController.AttackType.Hammer;
			if (WeaponType == weapType.Dagger) 
				HC.type = HeroController.AttackType.Dagger;
			if (WeaponType == weapType.Spear) 
				HC.type = HeroController.AttackType.Spear;
			if (WeaponType == weapType.pistol) 
				HC.type = HeroController.AttackType.Pistol;
		}


			//если руны то назначаются эффекты атак
			if (HS.isEquip_1)
			{
				//если надевается меч и есть секция с рунами
				if (WeaponType == weapType.SwordRune && HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == weapType.Sword)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(true);
						// The other three effects are switched off so that only one stays active.
						// All four effect objects and slashObj must be assigned on sword, hammer
						// and dagger items, because none is null-checked here.
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						// UniqueRune takes the slash color from the weapon's otherColor fields,
						// not the rune's.
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(HS.Weapon_1.GetComponent<Equipment>().otherColorR,HS.Weapon_1.GetComponent<Equipment>().otherColorG,HS.Weapon_1.GetComponent<Equipment>().otherColorB);
					}
				}
				//если меч и есть руны в руне
				if (WeaponType == weapType.Sword && HS.Runes_1 != null && HS.Runes_1.GetComponent<Equipment>().WeaponType == weapType.SwordRune)
				{
					//включить магию носителя
					HS.Runes_1.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						fireAttack.SetActive(true);
						// This is the same effect switch, applied to this weapon because the
						// matching rune was already in the slot.
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						slashObj.color = new Color(otherColorR,otherColorG,otherColorB);
					}
				}

				//аналогично для последующих оружий
				//если надевается молот и есть секция с рунами
				if (WeaponType == weapType.HammerRune && HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == weapType.Hammer)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(HS.Weapon_1.GetComponent<Equipment>().otherColorR,HS.Weapon_1.GetComponent<Equipment>().otherColorG,HS.Weapon_1.GetComponent<Equipment>().otherColorB);
					}
				}
				//если молот и есть руны в руне
				if (WeaponType == weapType.Hammer && HS.Runes_1 != null && HS.Runes_1.GetComponent<Equipment>().WeaponType == weapType.HammerRune)
				{
					//включить магию носителя
					HS.Runes_1.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						slashObj.color = new Color(otherColorR,otherColorG,otherColorB);
					}
				}

				//если надевается кинжал и есть руны
				if (WeaponType == weapType.DaggerRune && HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == weapType.Dagger)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(HS.Weapon_1.GetComponent<Equipment>().otherColorR,HS.Weapon_1.GetComponent<Equipment>().otherColorG,HS.Weapon_1.GetComponent<Equipment>().otherColorB);
					}
				}
				//если кинжал и есть руны в руне
				if (WeaponType == weapType.Dagger && HS.Runes_1 != null && HS.Runes_1.GetComponent<Equipment>().WeaponType == weapType.DaggerRune)
				{
					//включить магию носителя
					HS.Runes_1.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетной руны,цвет разреза (HTML - #0055FF)
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						slashObj.color = new Color(otherColorR,otherColorG,otherColorB);
					}
				}

				//если надевается копье и есть руны
				if (WeaponType == weapType.SpearRune && HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == weapType.Spear)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(true);
						// Spear branches change only the effect objects. The slash color stays as
						// it was, which is white after a takeOff.
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
					}

					//если на анимацию что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны
						HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
					}
				}
				//если копье и есть руны в руне
				if (WeaponType == weapType.Spear && HS.Runes_1 != null && HS.Runes_1.GetComponent<Equipment>().WeaponType == weapType.SpearRune)
				{
					//включить магию носителя
					HS.Runes_1.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
					}

					//если снег
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
					}

					//если молния
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетной руны
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
					}

					//если на анимацию что-нибудь другое (например для смешивания рун)
					if (HS.Runes_1.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
					}
				}

				//если надевается пистолет
				if (WeaponType == weapType.pistol)
				{
					//включить магию носителя
					runeMagic.SetActive(true);
				}
			}

			//если не выбран то аналогия
			if (!HS.isEquip_1)
			{
				//если надевается меч и есть секция с рунами
				if (WeaponType == weapType.SwordRune && HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == weapType.Sword)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(true);
						// This is the set-2 mirror of the pairing above, taken when HS.isEquip_1
						// is false.
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(HS.Weapon_2.GetComponent<Equipment>().otherColorR,HS.Weapon_2.GetComponent<Equipment>().otherColorG,HS.Weapon_2.GetComponent<Equipment>().otherColorB);
					}
				}
				//если меч и есть руны в руне
				if (WeaponType == weapType.Sword && HS.Runes_2 != null && HS.Runes_2.GetComponent<Equipment>().WeaponType == weapType.SwordRune)
				{
					//включить магию носителя
					HS.Runes_2.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML- #00FFFF)
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						slashObj.color = new Color(otherColorR,otherColorG,otherColorB);
					}
				}

				//аналогично для последующих оружий
				//если надевается молот и есть секция с рунами
				if (WeaponType == weapType.HammerRune && HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == weapType.Hammer)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(HS.Weapon_2.GetComponent<Equipment>().otherColorR,HS.Weapon_2.GetComponent<Equipment>().otherColorG,HS.Weapon_2.GetComponent<Equipment>().otherColorB);
					}
				}
				//если молот и есть руны в руне
				if (WeaponType == weapType.Hammer && HS.Runes_2 != null && HS.Runes_2.GetComponent<Equipment>().WeaponType == weapType.HammerRune)
				{
					//включить магию носителя
					HS.Runes_2.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						slashObj.color = new Color(otherColorR,otherColorG,otherColorB);
					}
				}

				//если надевается кинжал и есть руны
				if (WeaponType == weapType.DaggerRune && HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == weapType.Dagger)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #0055FF)
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(HS.Weapon_2.GetComponent<Equipment>().otherColorR,HS.Weapon_2.GetComponent<Equipment>().otherColorG,HS.Weapon_2.GetComponent<Equipment>().otherColorB);
					}
				}
				//если кинжал и есть руны в руне
				if (WeaponType == weapType.Dagger && HS.Runes_2 != null && HS.Runes_2.GetComponent<Equipment>().WeaponType == weapType.DaggerRune)
				{
					//включить магию носителя
					HS.Runes_2.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #FF8500)
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(1,0.52f,0);
					}

					//если снег
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны,цвет разреза (HTML - #00FFFF)
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,1,1);
					}

					//если молния
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетной руны,цвет разреза (HTML - #0055FF)
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
						slashObj.color = new Color(0,0.33f,1);
					}

					//если на анимацию и цвет разреза что-нибудь другое (например для смешивания рун)
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны,цвет разреза
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						slashObj.color = new Color(otherColorR,otherColorG,otherColorB);
					}
				}

				//если надевается копье и есть руны
				if (WeaponType == weapType.SpearRune && HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == weapType.Spear)
				{
					//включить магию носителя
					runeMagic.SetActive(true);

					//если огонь
					if (RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
					}

					//если снег
					if (RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
					}

					//если молния
					if (RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетой руны
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
					}

					//если на анимацию что-нибудь другое (например для смешивания рун)
					if (RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны
						HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(true);
						HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
						HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
					}
				}
				//если копье и есть руны в руне
				if (WeaponType == weapType.Spear && HS.Runes_2 != null && HS.Runes_2.GetComponent<Equipment>().WeaponType == weapType.SpearRune)
				{
					//включить магию носителя
					HS.Runes_2.GetComponent<Equipment>().runeMagic.SetActive(true);

					//если огонь
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.FireRune)
					{
						//эффекты атаки надетой руны
						fireAttack.SetActive(true);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
					}

					//если снег
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.IceRune)
					{
						//эффекты атаки надетой руны
						iceAttack.SetActive(true);
						fireAttack.SetActive(false);
						LightningAttack.SetActive(false);
						otherAttack.SetActive(false);
					}

					//если молния
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.LightningRune)
					{
						//эффекты атаки надетной руны
						LightningAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						otherAttack.SetActive(false);
					}

					//если на анимацию что-нибудь другое (например для смешивания рун)
					if (HS.Runes_2.GetComponent<Equipment>().RuneType == runeType.UniqueRune)
					{
						//эффект атаки надетой руны
						otherAttack.SetActive(true);
						fireAttack.SetActive(false);
						iceAttack.SetActive(false);
						LightningAttack.SetActive(false);
					}
				}
				//если надевается пистолет
				if (WeaponType == weapType.pistol)
				{
					//включить магию носителя
					runeMagic.SetActive(true);
				}
			}

		//меняется иконка атаки на иконку оружия
		if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
			HS.canvas.GetComponent<CanvScript>().attackIcon.sprite = iconInSlot;

		//если шлем то меняются спрайты головы
		if (WeaponType == weapType.helmet) 
		{
			// Both head sprites are swapped, and neither renderer is null-checked.
			head_1.GetComponent<SpriteRenderer>().sprite = head_1_helm;
			head_2.GetComponent<SpriteRenderer>().sprite = head_2_helm;
		}
	}

	/// <summary>
	/// Undoes putOn with the same percentage scaling and negated stats. When called from unEquip,
	/// this item's slot reference has already been cleared.
	/// </summary>
	public void takeOff () //убрать статы
	{
		//если назначено то выключается
		if (Object_1 != null)
			Object_1.SetActive(false);	
		if (Object_2 != null)
			Object_2.SetActive(false);
		if (Object_3 != null)
			Object_3.SetActive(false);
		if (Object_4 != null)
			Object_4.SetActive(false);
		if (Object_5 != null)
			Object_5.SetActive(false);
		if (Object_6 != null)
			Object_6.SetActive(false);


		//высчитываем в процентном соотношении сколько хп осталось сейчас
		float hpProcent = 100f/HS.maxHealth*HS.health;
		//обновление статов
		//убирание максимума хп
		HS.maxHpUpd(0, -health);
		//перерасчет хп и преобразование из процентного состояния
		HS.health = (HS.maxHealth/100f)*hpProcent;
		//обновление
		HS.healthChange(0);

		//высчитываем в процентном соотношении сколько стамины осталось сейчас
		float staminaProcent = 100f/HS.maxStamina*HS.stamina;
		//обновление статов
		//убирание максимума стамины
		HS.maxStmUpd(0, -stamina);
		//перерасчет стамины и преобразование из процентного состояния
		HS.stamina = (HS.maxStamina/100f)*staminaProcent;
		//обновление
		HS.staminaChange(0, true, 0.4f);

		//изменение урона
		HS.damageUpd(0, -damage);

		//убирание урон от рун
		HS.runesUpd(0, -runes);

		//изменение  защиты
		HS.armorUpd(0, -physArmor, 0);
		HS.magUpd(0, -magArmor, 0);


		//если оружие то ставятся незначительные	статы
		if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
		{
			// These fixed values go with the Punch attack type whenever any weapon comes off.
			HC.attackSpeed = 6;
			HC.cooldownAttack = 0.2f;
			HC.type = HeroController.AttackType.Punch;

			// The effects are null-checked here, so a weapon without effect objects can still be
			// removed.
			if (fireAttack != null)
				fireAttack.SetActive(false);	
			if (iceAttack != null)
				iceAttack.SetActive(false);
			if (LightningAttack != null)
				LightningAttack.SetActive(false);
			if (otherAttack != null)
				otherAttack.SetActive(false);
			if (slashObj != null)
				slashObj.color = new Color(1,1,1);

			//для старых рун эффект если они были надеты
			if (HS.isEquip_1 && HS.Runes_1 != null)
				HS.Runes_1.GetComponent<Equipment>().runeMagic.SetActive(false);	
			// The rune stays equipped and only its glow goes off. A matching weapon put back on
			// turns it on again through putOn's weapon-side branch.
			if (!HS.isEquip_1 && HS.Runes_2 != null)
				HS.Runes_2.GetComponent<Equipment>().runeMagic.SetActive(false);	

			//если надевался пистолет
			if (WeaponType == weapType.pistol)
			{
				//отключить магию носителя
				runeMagic.SetActive(false);
			}
		}


		//если руна и выбраны
		if (WeaponType == weapType.SwordRune || WeaponType == weapType.HammerRune || WeaponType == weapType.DaggerRune || WeaponType == weapType.SpearRune)
		{
			//вырубить эффекты 1 надетой руны
			runeMagic.SetActive(false);

			//эффект атаки снять, или на отсутствие рун - если есть
			if (HS.isEquip_1 && HS.Weapon_1 != null)
			{
				// Removing a rune resets the active set's weapon to no effects and a white slash.
				if (HS.Weapon_1.GetComponent<Equipment>().fireAttack != null)
					HS.Weapon_1.GetComponent<Equipment>().fireAttack.SetActive(false);
				if (HS.Weapon_1.GetComponent<Equipment>().iceAttack != null)
					HS.Weapon_1.GetComponent<Equipment>().iceAttack.SetActive(false);
				if (HS.Weapon_1.GetComponent<Equipment>().LightningAttack != null)
					HS.Weapon_1.GetComponent<Equipment>().LightningAttack.SetActive(false);
				if (HS.Weapon_1.GetComponent<Equipment>().otherAttack != null)
					HS.Weapon_1.GetComponent<Equipment>().otherAttack.SetActive(false);
				if (HS.Weapon_1.GetComponent<Equipment>().slashObj != null)
					HS.Weapon_1.GetComponent<Equipment>().slashObj.color = new Color(1,1,1);
			}
			if (!HS.isEquip_1 && HS.Weapon_2 != null)
			{
				if (HS.Weapon_2.GetComponent<Equipment>().fireAttack != null)
					HS.Weapon_2.GetComponent<Equipment>().fireAttack.SetActive(false);
				if (HS.Weapon_2.GetComponent<Equipment>().iceAttack != null)
					HS.Weapon_2.GetComponent<Equipment>().iceAttack.SetActive(false);
				if (HS.Weapon_2.GetComponent<Equipment>().LightningAttack != null)
					HS.Weapon_2.GetComponent<Equipment>().LightningAttack.SetActive(false);
				if (HS.Weapon_2.GetComponent<Equipment>().otherAttack != null)
					HS.Weapon_2.GetComponent<Equipment>().otherAttack.SetActive(false);
				if (HS.Weapon_2.GetComponent<Equipment>().slashObj != null)
					HS.Weapon_2.GetComponent<Equipment>().slashObj.color = new Color(1,1,1);
			}
		}


		//если надевалось оружие то иконка атаки меняется на кулак
		if (WeaponType == weapType.Sword || WeaponType == weapType.Hammer || WeaponType == weapType.Dagger || WeaponType == weapType.Spear || WeaponType == weapType.pistol) 
		{ 
			// Restores the canvas's default attack icon, the counterpart of putOn setting
			// iconInSlot.
			HS.canvas.GetComponent<CanvScript>().attackIcon.sprite = HS.canvas.GetComponent<CanvScript>().defaultAttackIcon;
		}

		//если снимается шлем 
		if (WeaponType == weapType.helmet) 
		{
			//изменить спрайт головы обратно
			head_1.GetComponent<SpriteRenderer>().sprite = head_1_default;
			head_2.GetComponent<SpriteRenderer>().sprite = head_2_default;
		}
	}

	//проверка уровня для надевания
	public void upd ()
	{
		//если не достаточно уровня то выбор кнопок заблокировать
		if (HS.level < NeedLevel) 
		{
			// One level check gates both sets' put-on buttons together. Nothing else in this class
			// re-evaluates it after the level changes.
			PutOnButton_1.interactable = false;
			PutOnButton_2.interactable = false;
		} 
		else 
		{
			PutOnButton_1.interactable = true;
			PutOnButton_2.interactable = true;
		}

	}

	//сохраняются характеристики оружия
	public void saveEquip ()
	{
		//для главного экрана открытое и есть ли вещи в руках
		if (isOpen)
			PlayerPrefs.SetInt (equipName, 1);
		// The key is built by string concatenation from left to right, not by addition. SlotName 0
		// in set 1 gives "Equip01", and SlotName 3 in set 2 gives "Equip32". The stored value is
		// equipNumber, which loadEquip compares against.
		if (isEquip_1)
			PlayerPrefs.SetInt ("Equip" + SlotName + 1, equipNumber);
		if (isEquip_2)
			PlayerPrefs.SetInt ("Equip" + SlotName + 2, equipNumber);
	}

	/// <summary>
	/// Called from every item's Start. Each item checks both set keys against its own equipNumber.
	/// </summary>
	public void loadEquip ()
	{
		//для главного экрана открытое
		if (PlayerPrefs.HasKey (equipName))
			open();
		
		//если экипировать нужный ID
		if (PlayerPrefs.GetInt ("Equip" + SlotName + 1) == equipNumber) 
		{
			// HS.equipNumberChose is called first because equip() takes its target set from
			// HS.equip_1_chose.
			HS.equipNumberChose (true);
			equip ();
		}
		// Both checks can pass, in which case the item is equipped into both sets.
		if (PlayerPrefs.GetInt ("Equip" + SlotName + 2) == equipNumber) 
		{
			HS.equipNumberChose (false);
			equip ();
		}
	}

	//какая руна
	public enum runeType 
	{
		/// <summary>
		/// None matches no branch in putOn. Such a rune still switches on its runeMagic but changes
		/// no attack effect.
		/// </summary>
		None,
		FireRune,			//для любой из рун огонь (огненные, огонь)
		IceRune,			//для любой из рун холод (ледяные, холод)
		LightningRune,		//для любой из рун электрик (молния, электричество)
		UniqueRune			//свои анимации и рега
	}

	//список всех типов оружия
	public enum weapType
	{
		Sword,	//меч обычный
		/// <summary>
		/// This alias has the same value as Sword, so it compares equal to Sword, and Hammer
		/// continues from it as 1. Unity stores enum fields as integers, so inserting or reordering
		/// members changes what existing items load as.
		/// </summary>
		Sword1h = Sword,
		Hammer,	//молот обычный
		Dagger,	//кинжал обычный
		Spear,	//копье обычное
		SwordRune,	//меч с рунами
		HammerRune,	//молот с рунами
		DaggerRune,	//кинжал с рунами
		SpearRune,	//копье с рунами
		helmet,	//шлем
		armor,	//броня
		boots,	//ботинки
		pistol	//пистолет
	}
}
