/*
 * Turns skill presses into rune skills and plays each one out over several frames. Each frame
 * Update reads three skill inputs. It checks the active slot's rune object, that rune's runeLevel
 * and the slot weapon's Equipment type, then calls the matching Use method, which only raises a
 * private level flag and HC.UseMagic. The rest of Update advances HC.attackAnim for the raised
 * flag. At set points it plays sounds, spawns prefabs for some levels, starts the shared cooldown
 * of that skill slot and spends stamina. It clears everything once attackAnim reaches 2. Cooldowns
 * exist per slot (1, 2, 3) and are drawn on all sixteen runes' images at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Needs a HeroController, a HeroStats and an Animator on the same GameObject, looked up once in
/// Start. All sixteen rune GameObject fields must be assigned and carry a runeScript. The key
/// dispatch reads them on every skill press, and the cooldown code touches all of them every frame
/// a slot is cooling down, so one empty field throws there.
/// </summary>
public class HeroMagic : MonoBehaviour
{
	/// <summary>
	/// Fire sword group. In every group below, the private bools are "this level is playing" flags.
	/// A Use method raises one, and its Update block lowers it when HC.attackAnim reaches 2;
	/// OffMagic lowers them all at once.
	/// </summary>
	[Header("МЕЧ-ОГОНЬ")]
	public GameObject FireSwordRune;
	/// <summary>
	/// Level-1 fire sword prefab; Update spawns three copies at FireballSkill_1_Spawn, and each
	/// copy needs a SpellDamage component.
	/// </summary>
	public GameObject FireballSkill_1;
	public Transform FireballSkill_1_Spawn;
	private bool FireSword_1;
	/// <summary>
	/// This clip is the generic cast sound. Most levels of every weapon play it at their cast step,
	/// not only the fire sword levels.
	/// </summary>
	public AudioClip FireSword_1_Sound;
	/// <summary>
	/// Level-2 fire sword prefab, spawned at FireballSkill_2_Spawn; it must carry a
	/// FireSwordSkill_2 component that receives hero, level and damage.
	/// </summary>
	public GameObject FireballSkill_2;
	public Transform FireballSkill_2_Spawn;
	private bool FireSword_2;
	/// <summary>
	/// Spawned by the level-3 fire sword at FireballSkill_1_Spawn; it must carry a FireTyphoon
	/// component.
	/// </summary>
	public GameObject fireTyphoon;
	private bool FireSword_3;

	/// <summary>
	/// Ice sword levels spawn nothing in this class; their Update blocks only play sounds, start
	/// the slot cooldown and spend stamina.
	/// </summary>
	[Header("МЕЧ-ЛЁД")]
	public GameObject iceSwordRune;
	private bool IceSword_1;
	private bool IceSword_2;
	private bool IceSword_3;

	[Header("МЕЧ-МОЛНИЯ")]
	public GameObject lightningSwordRune;
	/// <summary>
	/// Spawned three times by the level-1 lightning sword at swordLight_1_spawn with
	/// Quaternion.identity. Each copy needs SpellDamage and a Rigidbody2D, since Update sets its
	/// velocity directly.
	/// </summary>
	public GameObject swordLight_1;
	public Transform swordLight_1_spawn;
	private bool LightningSword_1;
	/// <summary>
	/// Level-2 lightning sword prefab, configured through a FireSwordSkill_2 component like the
	/// fire sword's level 2 and spawned at FireballSkill_2_Spawn.
	/// </summary>
	public GameObject swordLightSkill_2;
	private bool LightningSword_2;
	/// <summary>
	/// Level-3 lightning sword prefab, configured through an iceDagSkill_1 component and spawned at
	/// FireballSkill_1_Spawn.
	/// </summary>
	public GameObject swordLight_3;
	private bool LightningSword_3;

	/// <summary>
	/// Poison sword levels spawn nothing here. Levels 1 and 3 have a single sound_1 step at
	/// attackAnim 0.75; level 2 has a slash at 0.55 and its cast step at 1.2.
	/// </summary>
	[Header("МЕЧ-ЯД")]
	public GameObject PoisSwordRune;
	private bool PoisSword_1;
	private bool PoisSword_2;
	private bool PoisSword_3;

	[Header("МОЛОТ-ОГОНЬ")]
	public GameObject fireHammerRune;
	/// <summary>
	/// Spawn point for the level-1 ice hammer prefab; no fire hammer level reads it in this class.
	/// </summary>
	public Transform hammerMissileSpawn;
	private bool FireHammer_1;
	private bool FireHammer_2;
	private bool FireHammer_3;

	[Header("МОЛОТ-ЛЁД")]
	public GameObject iceHammerRune;
	/// <summary>
	/// Level-1 ice hammer prefab. Its SpellDamage sits on the object referenced by its own
	/// LinkToObjects.Obj_1, not on the root, and Update writes there.
	/// </summary>
	public GameObject hamIce_1;
	private bool IceHammer_1;
	/// <summary>
	/// Level-2 ice hammer prefab, spawned at the camera's x/y; it uses the same Obj_1 layout as
	/// hamIce_1.
	/// </summary>
	public GameObject hamIce_2;
	/// <summary>
	/// Holds the last spawned level-2 ice hammer. While that object exists, Update snaps it to
	/// HS.centerHero every frame. Once Unity destroys it, the reference compares equal to null and
	/// the following stops.
	/// </summary>
	private GameObject currentHamIce_2;
	private bool IceHammer_2;
	/// <summary>
	/// Level-3 ice hammer prefab, spawned 17 units above the camera position and configured through
	/// iceDagSkill_1.
	/// </summary>
	public GameObject hamIce_3;
	private bool IceHammer_3;

	/// <summary>
	/// Lightning hammer levels spawn nothing here; levels 2 and 3 advance attackAnim at a fixed
	/// rate of 5 per second instead of HC.attackSpeed.
	/// </summary>
	[Header("МОЛОТ-МОЛНИЯ")]
	public GameObject lightningHammerRune;
	private bool LightningHammer_1;
	private bool LightningHammer_2;
	private bool LightningHammer_3;

	/// <summary>
	/// Earth hammer levels spawn nothing here; all three run the same 1.5 × attackSpeed timeline
	/// with one step at 0.75.
	/// </summary>
	[Header("МОЛОТ-ЗЕМЛЯ")]
	public GameObject earthHammerRune;
	private bool EarthHammer_1;
	private bool EarthHammer_2;
	private bool EarthHammer_3;

	/// <summary>
	/// Fire dagger levels spawn nothing here; levels 1 and 2 follow the dagger swing schedule, and
	/// level 3 runs at the fixed rate of 5.
	/// </summary>
	[Header("КИНЖАЛ-ОГОНЬ")]
	public GameObject fireDaggerRune;
	private bool FireDagger_1;
	private bool FireDagger_2;
	private bool FireDagger_3;

	[Header("КИНЖАЛ-ЛЁД")]
	public GameObject iceDaggerRune;
	private bool iceDagger_1;
	/// <summary>
	/// Spawn point shared by the lightning dagger levels 1 and 2, not read by any ice dagger level
	/// in this class.
	/// </summary>
	public Transform iceDaggerSkill_1_Spawn;
	private bool iceDagger_2;
	private bool iceDagger_3;

	[Header("КИНЖАЛ-МОЛНИЯ")]
	public GameObject lightningDaggerRune;
	/// <summary>
	/// Level-1 lightning dagger prefab holding four damage children in its LinkToObjects Obj_1 to
	/// Obj_4, each with its own SpellDamage.
	/// </summary>
	public GameObject dagLight_1;
	private bool LightningDagger_1;
	/// <summary>
	/// Level-2 lightning dagger prefab; four copies are spawned, each needing iceDagSkill_2 and a
	/// Rigidbody2D.
	/// </summary>
	public GameObject dagLight_2;
	private bool LightningDagger_2;
	/// <summary>
	/// Level-3 lightning dagger prefab with six SpellDamage children in its LinkToObjects Obj_1 to
	/// Obj_6.
	/// </summary>
	public GameObject dagLight_3;
	/// <summary>
	/// Holds the last spawned level-3 lightning dagger. Update keeps that object on HS.centerHero
	/// every frame until it is destroyed.
	/// </summary>
	private GameObject currentDagLight_3;
	private bool LightningDagger_3;

	/// <summary>
	/// Blood dagger levels spawn nothing here. Level 1 plays the dagger slash; levels 2 and 3 only
	/// start the cooldown and spend stamina.
	/// </summary>
	[Header("КИНЖАЛ-КРОВЬ")]
	public GameObject bloodDaggerRune;
	private bool bloodDagger_1;
	private bool bloodDagger_2;
	private bool bloodDagger_3;

	[Header("КОПЬЁ-ОГОНЬ")]
	public GameObject fireSpearRune;
	public GameObject spearFire_1;
	private bool fireSpear_1;
	/// <summary>
	/// Level-2 fire spear prefab, placed 12 units ahead of spearLight_1_spawn in the facing
	/// direction; it needs SpellDamage.
	/// </summary>
	public GameObject spearFire_2;
	private bool fireSpear_2;
	/// <summary>
	/// Level-3 fire spear prefab, dropped 17 units above the camera. It is configured through the
	/// fireSpear_3 component type, which shares its name with this class's bool field.
	/// </summary>
	public GameObject spearFire_3;
	private bool fireSpear_3;

	[Header("КОПЬЁ-ЛЁД")]
	public GameObject iceSpearRune;
	private bool iceSpear_1;
	private bool iceSpear_2;
	private bool iceSpear_3;

	[Header("КОПЬЁ-МОЛНИЯ")]
	public GameObject lightningSpearRune;
	/// <summary>
	/// Level-1 lightning spear prefab, spawned at spearLight_1_spawn with the hero's rotation.
	/// Damage settings go on its root SpellDamage and on its LinkToObjects Obj_1 to Obj_3.
	/// </summary>
	public GameObject spearLight_1;
	/// <summary>
	/// Also the spawn anchor for the level-2 fire spear.
	/// </summary>
	public Transform spearLight_1_spawn;
	/// <summary>
	/// Non-null while the level-1 lightning spear's three follow-up sounds are pending. Update
	/// nulls it after the third sound, so it does not track the spawned object's lifetime.
	/// </summary>
	private GameObject currentSpearLight_1;
	/// <summary>
	/// Played once at the level-1 cast and three more times afterwards. Level 2 also plays it at
	/// its cast and at each of its three repeats.
	/// </summary>
	public AudioClip spearLight_1_Sound;
	/// <summary>
	/// Step index (0, 1, 2) of the level-1 repeat-sound sequence; set to 0 at each cast and again
	/// after the last step.
	/// </summary>
	private int spearLightSound;
	private bool lightningSpear_1;
	public GameObject spearLight_2;
	private GameObject currentSpearLight_2;
	/// <summary>
	/// Number of level-2 repeat sounds played so far, from 0 to 3, and back to 0 when the sequence
	/// ends. A new cast does not reset it, so a second cast before the first sequence ends
	/// continues the same count.
	/// </summary>
	private int spearLight_2_Sound;
	private bool lightningSpear_2;
	/// <summary>
	/// Level-3 lightning spear prefab, spawned at HS.centerHero and then kept there every frame
	/// through currentSpearLight_3.
	/// </summary>
	public GameObject spearLight_3;
	private GameObject currentSpearLight_3;
	private bool lightningSpear_3;

	/// <summary>
	/// Laser spear levels spawn nothing here. Level 1 pays its cost and cooldown inside
	/// UseLaserSpear_1; levels 2 and 3 pay at attackAnim 0.75.
	/// </summary>
	[Header("КОПЬЁ-ЛАЗЕР")]
	public GameObject LaserSpearRune;
	private bool LaserSpear_1;
	private bool LaserSpear_2;
	private bool LaserSpear_3;

	/// <summary>
	/// Pistol levels are chosen by weapon type alone, with no rune check. Each level charges
	/// FireSwordRune's stamina cost for its slot.
	/// </summary>
	[Header("ПИСТОЛЕТ")]
	public GameObject pistolScript;
	private bool pistol_1;
	private bool pistol_2;
	private bool pistol_3;

	[Header("ПРОЧЕЕ")]
	private bool Skill_1_CD;
	private bool Skill_2_CD;
	private bool Skill_3_CD;
	/// <summary>
	/// Seconds since the level-1 lightning spear cast, driving its repeat sounds; skillTimer_2 does
	/// the same job for the 0.5-second level-2 repeats.
	/// </summary>
	private float skillTimer_1;
	private float skillTimer_2;
	private float skillTimer_3;
	private int skillNumber_3;
	/// <summary>
	/// Shared one-shot latches for the running timeline. Each marks a step (sound, spawn, cost) as
	/// done, so the step fires once per cast even though its threshold stays met on later frames.
	/// Every Update block clears the latches it used at attackAnim 2, and OffMagic clears all
	/// three.
	/// </summary>
	private bool sound_1;
	private bool sound_2;
	private bool sound_3;
	/// <summary>
	/// Cached in Start. HC supplies attackAnim, attackSpeed, facing and the state flags tested by
	/// every Use method. HS supplies the equipped slots, stamina, the runes multiplier and the
	/// spawn parent.
	/// </summary>
	private HeroController HC;
	private HeroStats HS;
	private Animator hAnim;
	/// <summary>
	/// Latest value of the "Skill_3" input axis; a trigger pushed past 0.5 counts as a level-3
	/// press.
	/// </summary>
	private float r2;

	void Start ()
	{
		// Start must run before the first Update, because Update dereferences HC and HS without
		// null checks.
		HC = GetComponent<HeroController>();
		HS = GetComponent<HeroStats>();
		hAnim = GetComponent<Animator>();
	}

	/// <summary>
	/// Runs in two parts. The skill-key dispatch runs only while HC.ControlOn. Everything after it
	/// (timelines, followers, cooldown drains) runs every frame, so a cast or cooldown already
	/// under way keeps advancing while control is off.
	/// </summary>
	void Update()
	{
		if(HC.ControlOn)
		{
			// Read before the key checks. Unlike GetKeyDown, the axis test below is true on every
			// frame the trigger stays past 0.5. Level 3 is therefore requested repeatedly, and the
			// Use method's UseMagic and Skill_3_CD gates let it start only once.
			r2 = Input.GetAxis("Skill_3");
			//ОДИН
			if (Input.GetKeyDown (KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4) || Input.GetKeyDown(KeyCode.Alpha1)) 
			{
				// Only the active slot is consulted: slot 1 when HS.isEquip_1 is set, otherwise
				// slot 2 with the same checks against Runes_2 and Weapon_2.
				if(HS.isEquip_1)
				{
					// Rune skills need both a rune and a weapon in the slot; the pistol check
					// further down needs only the weapon.
					if(HS.Runes_1 != null && HS.Weapon_1 != null)
					{
						//Меч - огонь
						if(FireSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							// A rune fires only if three things hold: its runeLevel reaches the
							// key's level, it is the exact object equipped in the slot, and the
							// slot weapon has the matching type. For example, FireSwordRune at
							// level 2 with a Sword1h answers keys 1 and 2; the same rune with a
							// Hammer matches none of these checks.
							if(HS.Runes_1 == FireSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseFireSword_1();
							}
						}
						//Меч - лёд
						if(iceSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							// These are independent ifs, so every rune is tested on each press.
							// Only the one whose object equals HS.Runes_1 can pass, and a second
							// match would still be refused by the UseMagic gate of its Use method.
							if(HS.Runes_1 == iceSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseIceSword_1();
							}
						}
						//Меч - молния
						if(lightningSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == lightningSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseLightningSword_1();
							}
						}
						//Меч - яд
						if(PoisSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == PoisSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UsePoisSword_1();
							}
						}
						//Молот - огонь
						if(fireHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							// Hammer runes pair with weapType.Hammer, dagger runes with Dagger and
							// spear runes with Spear. A rune placed in a slot with another weapon
							// type is silently ignored.
							if(HS.Runes_1 == fireHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseFireHammer_1();
							}
						}
						//Молот - лёд
						if(iceHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == iceHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseIceHammer_1();
							}
						}
						//Молот - молния
						if(lightningHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == lightningHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseLightningHammer_1();
							}
						}
						//Молот - земля
						if(earthHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == earthHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseEarthHammer_1();
							}
						}
						//Кинжал - огонь
						if(fireDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == fireDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseFireDagger_1();
							}
						}
						//Кинжал - лёд
						if(iceDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == iceDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseIceDagger_1();
							}
						}
						//Кинжал - молния
						if(lightningDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == lightningDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseLightningDagger_1();
							}
						}
						//Кинжал - кровь
						if(bloodDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == bloodDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseBloodDagger_1();
							}
						}
						//Копьё - огонь
						if(fireSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == fireSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseFireSpear_1();
							}
						}
						//Копьё - лёд
						if(iceSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == iceSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseIceSpear_1();
							}
						}
						//Копьё - молния
						if(lightningSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == lightningSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLightningSpear_1();
							}
						}
						//Копьё - лазер
						if(LaserSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_1 == LaserSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLaserSpear_1();
							}
						}
					}
					//!!!!ПИСТОЛЕТ
					if(HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
					{
						// Reached by weapon type alone. Every rune check above requires a sword,
						// hammer, dagger or spear, so a pistol slot can only ever start the pistol
						// skill.
						usePistol_1();
					}
				}
				else
				{
					// Slot-2 copy of the slot-1 branch. Any change to a rune rule has to be made
					// in both branches and for all three keys.
					if(HS.Runes_2 != null && HS.Weapon_2 != null)
					{
						//Меч - огонь
						if(FireSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == FireSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseFireSword_1();
							}
						}
						//Меч - лёд
						if(iceSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == iceSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseIceSword_1();
							}
						}
						//Меч - молния
						if(lightningSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == lightningSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseLightningSword_1();
							}
						}
						//Меч - яд
						if(PoisSwordRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == PoisSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UsePoisSword_1();
							}
						}
						//Молот - огонь
						if(fireHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == fireHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseFireHammer_1();
							}
						}
						//Молот - лёд
						if(iceHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == iceHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseIceHammer_1();
							}
						}
						//Молот - молния
						if(lightningHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == lightningHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseLightningHammer_1();
							}
						}
						//Молот - земля
						if(earthHammerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == earthHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseEarthHammer_1();
							}
						}
						//Кинжал - огонь
						if(fireDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == fireDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseFireDagger_1();
							}
						}
						//Кинжал - лёд
						if(iceDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == iceDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseIceDagger_1();
							}
						}
						//Кинжал - молния
						if(lightningDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == lightningDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseLightningDagger_1();
							}
						}
						//Кинжал - кровь
						if(bloodDaggerRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == bloodDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseBloodDagger_1();
							}
						}
						//Копьё - огонь
						if(fireSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == fireSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseFireSpear_1();
							}
						}
						//Копьё - лёд
						if(iceSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == iceSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseIceSpear_1();
							}
						}
						//Копьё - молния
						if(lightningSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == lightningSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLightningSpear_1();
							}
						}
						//Копьё - лазер
						if(LaserSpearRune.GetComponent<runeScript>().runeLevel >= 1)
						{
							if(HS.Runes_2 == LaserSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLaserSpear_1();
							}
						}
					}
					//!!!!ПИСТОЛЕТ
					if(HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
					{
						usePistol_1();
					}
				}
			}
			//-----------------------------------------------------------------------------------------------------
			//ДВА
			if (Input.GetKeyDown (KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5) || Input.GetKeyDown(KeyCode.Alpha2)) 
			{
				// Level-2 keys are Keypad8, JoystickButton5 and Alpha2. The structure is the same,
				// but runeLevel must be at least 2 and the level-2 Use methods are called.
				if(HS.isEquip_1)
				{
					if(HS.Runes_1 != null && HS.Weapon_1 != null)
					{
						//Меч - огонь
						if(FireSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == FireSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseFireSword_2();
							}
						}
						//Меч - лёд
						if(iceSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == iceSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseIceSword_2();
							}
						}
						//Меч - молния
						if(lightningSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == lightningSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseLightningSword_2();
							}
						}
						//Меч - яд
						if(PoisSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == PoisSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UsePoisSword_2();
							}
						}
						//Молот - огонь
						if(fireHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == fireHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseFireHammer_2();
							}
						}
						//Молот - лёд
						if(iceHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == iceHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseIceHammer_2();
							}
						}
						//Молот - молния
						if(lightningHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == lightningHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseLightningHammer_2();
							}
						}
						//Молот - земля
						if(earthHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == earthHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseEarthHammer_2();
							}
						}
						//Кинжал - огонь
						if(fireDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == fireDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseFireDagger_2();
							}
						}
						//Кинжал - лёд
						if(iceDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == iceDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseIceDagger_2();
							}
						}
						//Кинжал - молния
						if(lightningDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == lightningDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseLightningDagger_2();
							}
						}
						//Кинжал - кровь
						if(bloodDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == bloodDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseBloodDagger_2();
							}
						}
						//Копьё - огонь
						if(fireSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == fireSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseFireSpear_2();
							}
						}
						//Копьё - лёд
						if(iceSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == iceSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseIceSpear_2();
							}
						}
						//Копьё - молния
						if(lightningSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == lightningSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLightningSpear_2();
							}
						}
						//Копьё - лазер
						if(LaserSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_1 == LaserSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLaserSpear_2();
							}
						}
					}
					//!!!!ПИСТОЛЕТ
					if(HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
					{
						usePistol_2();
					}
				}
				else
				{
					if(HS.Runes_2 != null && HS.Weapon_2 != null)
					{
						//Меч - огонь
						if(FireSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == FireSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseFireSword_2();
							}
						}
						//Меч - лёд
						if(iceSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == iceSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseIceSword_2();
							}
						}
						//Меч - молния
						if(lightningSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == lightningSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseLightningSword_2();
							}
						}
						//Меч - яд
						if(PoisSwordRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == PoisSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UsePoisSword_2();
							}
						}
						//Молот - огонь
						if(fireHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == fireHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseFireHammer_2();
							}
						}
						//Молот - лёд
						if(iceHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == iceHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseIceHammer_2();
							}
						}
						//Молот - молния
						if(lightningHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == lightningHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseLightningHammer_2();
							}
						}
						//Молот - земля
						if(earthHammerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == earthHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseEarthHammer_2();
							}
						}
						//Кинжал - огонь
						if(fireDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == fireDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseFireDagger_2();
							}
						}
						//Кинжал - лёд
						if(iceDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == iceDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseIceDagger_2();
							}
						}
						//Кинжал - молния
						if(lightningDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == lightningDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseLightningDagger_2();
							}
						}
						//Кинжал - кровь
						if(bloodDaggerRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == bloodDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseBloodDagger_2();
							}
						}
						//Копьё - огонь
						if(fireSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == fireSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseFireSpear_2();
							}
						}
						//Копьё - лёд
						if(iceSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == iceSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseIceSpear_2();
							}
						}
						//Копьё - молния
						if(lightningSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == lightningSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLightningSpear_2();
							}
						}
						//Копьё - лазер
						if(LaserSpearRune.GetComponent<runeScript>().runeLevel >= 2)
						{
							if(HS.Runes_2 == LaserSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLaserSpear_2();
							}
						}
					}
					//!!!!ПИСТОЛЕТ
					if(HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
					{
						usePistol_2();
					}
				}
			}
			//-----------------------------------------------------------------------------------------------------
			//ТРИ
			if (Input.GetKeyDown (KeyCode.Keypad9) || r2 >= 0.5f || Input.GetKeyDown(KeyCode.Alpha3))
			{
				// Level 3 accepts Keypad9, Alpha3 or the analog trigger, and runeLevel must be at
				// least 3.
				if(HS.isEquip_1)
				{
					if(HS.Runes_1 != null && HS.Weapon_1 != null)
					{
						//Меч - огонь
						if(FireSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == FireSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseFireSword_3();
							}
						}
						//Меч - лёд
						if(iceSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == iceSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseIceSword_3();
							}
						}
						//Меч - молния
						if(lightningSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == lightningSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseLightningSword_3();
							}
						}
						//Меч - яд
						if(PoisSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == PoisSwordRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UsePoisSword_3();
							}
						}
						//Молот - огонь
						if(fireHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == fireHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseFireHammer_3();
							}
						}
						//Молот - лёд
						if(iceHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == iceHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseIceHammer_3();
							}
						}
						//Молот - молния
						if(lightningHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == lightningHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseLightningHammer_3();
							}
						}
						//Молот - земля
						if(earthHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == earthHammerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseEarthHammer_3();
							}
						}
						//Кинжал - огонь
						if(fireDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == fireDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseFireDagger_3();
							}
						}
						//Кинжал - лёд
						if(iceDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == iceDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseIceDagger_3();
							}
						}
						//Кинжал - молния
						if(lightningDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == lightningDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseLightningDagger_3();
							}
						}
						//Кинжал - кровь
						if(bloodDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == bloodDaggerRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseBloodDagger_3();
							}
						}
						//Копьё - огонь
						if(fireSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == fireSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseFireSpear_3();
							}
						}
						//Копьё - лёд
						if(iceSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == iceSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseIceSpear_3();
							}
						}
						//Копьё - молния
						if(lightningSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == lightningSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLightningSpear_3();
							}
						}
						//Копьё - лазер
						if(LaserSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_1 == LaserSpearRune && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLaserSpear_3();
							}
						}
					}
					//!!!!ПИСТОЛЕТ
					if(HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
					{
						usePistol_3();
					}
				}
				else
				{
					if(HS.Runes_2 != null && HS.Weapon_2 != null)
					{
						//Меч - огонь
						if(FireSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == FireSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseFireSword_3();
							}
						}
						//Меч - лёд
						if(iceSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == iceSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseIceSword_3();
							}
						}
						//Меч - молния
						if(lightningSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == lightningSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UseLightningSword_3();
							}
						}
						//Меч - яд
						if(PoisSwordRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == PoisSwordRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Sword1h)
							{
								UsePoisSword_3();
							}
						}
						//Молот - огонь
						if(fireHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == fireHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseFireHammer_3();
							}
						}
						//Молот - лёд
						if(iceHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == iceHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseIceHammer_3();
							}
						}
						//Молот - молния
						if(lightningHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == lightningHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseLightningHammer_3();
							}
						}
						//Молот - земля
						if(earthHammerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == earthHammerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Hammer)
							{
								UseEarthHammer_3();
							}
						}
						//Кинжал - огонь
						if(fireDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == fireDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseFireDagger_3();
							}
						}
						//Кинжал - лёд
						if(iceDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == iceDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseIceDagger_3();
							}
						}
						//Кинжал - молния
						if(lightningDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == lightningDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseLightningDagger_3();
							}
						}
						//Кинжал - кровь
						if(bloodDaggerRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == bloodDaggerRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger)
							{
								UseBloodDagger_3();
							}
						}
						//Копьё - огонь
						if(fireSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == fireSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseFireSpear_3();
							}
						}
						//Копьё - лёд
						if(iceSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == iceSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseIceSpear_3();
							}
						}
						//Копьё - молния
						if(lightningSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == lightningSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLightningSpear_3();
							}
						}
						//Копьё - лазер
						if(LaserSpearRune.GetComponent<runeScript>().runeLevel >= 3)
						{
							if(HS.Runes_2 == LaserSpearRune && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Spear)
							{
								UseLaserSpear_3();
							}
						}
					}
					//!!!!ПИСТОЛЕТ
					if(HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.pistol)
					{
						usePistol_3();
					}
				}
			}
		}

//================================================================================================================
//МЕЧИ
		//Меч - огонь - 1 ур
		if(FireSword_1)
		{
			// Every block rewrites JumpType and AttackType on each frame it runs; here the
			// Animator receives AttackType 2 for the whole cast, and 0 again when the timeline
			// ends.
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 2);

			if(!HS.bleeding)
			{
				// attackAnim acts as a timeline scaled by attackSpeed. Starting from 0 at
				// attackSpeed 1, it reaches 0.7 after 0.7 s, 0.8 after 0.8 s and the end value 2
				// after 2 s. At attackSpeed 2 every step comes twice as fast.
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				// Bleeding slows the same timeline by a factor of 1.5; at attackSpeed 1 the end at
				// 2 comes after 3 s instead of 2 s.
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

				//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				// The swing sound at 0.7 comes one step before the spawn at 0.8, and each is
				// guarded by its own latch.
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			// Three fireballs are spawned at the same point. Their parent is the room container
			// reached through the parent of HS.nextRoomObjects' LinkToObjects.Obj_1, so they sit
			// under that room's hierarchy rather than the hero's.
			if (HC.attackAnim >= 0.8f && !sound_2) 
			{
				//спавн
				GameObject newFireballSkill = Instantiate (FireballSkill_1, FireballSkill_1_Spawn.position, FireballSkill_1_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				GameObject newFireballSkill_1 = Instantiate (FireballSkill_1, FireballSkill_1_Spawn.position, FireballSkill_1_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				GameObject newFireballSkill_2 = Instantiate (FireballSkill_1, FireballSkill_1_Spawn.position, FireballSkill_1_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newFireballSkill.GetComponent<SpellDamage>().hero = gameObject;
				newFireballSkill_1.GetComponent<SpellDamage>().hero = gameObject;
				newFireballSkill_2.GetComponent<SpellDamage>().hero = gameObject;
				// Damage is HS.runes times the fire sword rune's Skill_1_Damage, read once at
				// spawn. With runes 3 and Skill_1_Damage 10, each fireball carries 30.
				newFireballSkill.GetComponent<SpellDamage>().damage = HS.runes * FireSwordRune.GetComponent<runeScript>().Skill_1_Damage;
				newFireballSkill_1.GetComponent<SpellDamage>().damage = HS.runes * FireSwordRune.GetComponent<runeScript>().Skill_1_Damage;
				newFireballSkill_2.GetComponent<SpellDamage>().damage = HS.runes * FireSwordRune.GetComponent<runeScript>().Skill_1_Damage;
				newFireballSkill.GetComponent<SpellDamage>().SkillLevel = 1;
				newFireballSkill_1.GetComponent<SpellDamage>().SkillLevel = 1;
				newFireballSkill_2.GetComponent<SpellDamage>().SkillLevel = 1;
				if (!HC.RotateLeft)
				{
					// Facing right, the first fireball is pulled back 2 units and the other two 5
					// units; with spawn x = 10 they sit at 8, 5 and 5. This line reads
					// newFireballSkill_1's x before the next line moves it, so swapping the two
					// lines would put the first fireball at 3.
					newFireballSkill.transform.position = new Vector2 (newFireballSkill_1.transform.position.x - 2 , newFireballSkill_1.transform.position.y);
					newFireballSkill_1.transform.position = new Vector2 (newFireballSkill_1.transform.position.x - 5 , newFireballSkill_1.transform.position.y);
					newFireballSkill_2.transform.position = new Vector2 (newFireballSkill_2.transform.position.x - 5 , newFireballSkill_2.transform.position.y);
					// The two rear fireballs tilt +7 and −7 degrees around z, so they fan out from
					// the middle one.
					newFireballSkill_1.transform.rotation = Quaternion.Euler(0, 0, 7);
					newFireballSkill_2.transform.rotation = Quaternion.Euler(0, 0, -7);
				}
				else 
				{
					// Facing left mirrors the offsets (+2, +5) and turns the two tilted fireballs
					// 180 degrees around y; the middle fireball keeps its spawn rotation.
					newFireballSkill.transform.position = new Vector2 (newFireballSkill_1.transform.position.x + 2 , newFireballSkill_1.transform.position.y);
					newFireballSkill_1.transform.position = new Vector2 (newFireballSkill_1.transform.position.x + 5 , newFireballSkill_1.transform.position.y);
					newFireballSkill_2.transform.position = new Vector2 (newFireballSkill_2.transform.position.x + 5 , newFireballSkill_2.transform.position.y);
					newFireballSkill_1.transform.rotation = Quaternion.Euler(0, 180, 7);
					newFireballSkill_2.transform.rotation = Quaternion.Euler(0, 180, -7);
				}
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-FireSwordRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				// The cooldown, stamina charge and sound all happen in the same frame as the
				// spawn, and sound_2 latches them together.
				sound_2 = true;
			}

			// End of the timeline. attackAnim goes back to 0 for the next attack, and the latches
			// are cleared so the next cast of any skill starts fresh.
			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				FireSword_1 = false;
				// Clearing UseMagic is what lets the next Use call pass its gate. Without this
				// line, no skill could start again until OffMagic runs.
				HC.UseMagic = false;
			}

		}

		//Меч - огонь - 2 ур
		if(FireSword_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// The Animator receives AttackType 6. The slash plays at 0.55 and the spawn comes at
			// 1.2, so at attackSpeed 1 the projectile appears 1.2 s after the key and the hero
			// stays locked until 2 s.
			hAnim.SetFloat("AttackType", 6);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.55f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 1.2f && !sound_2) 
			{
				//спавн
				GameObject newFireballSkill_2 = Instantiate (FireballSkill_2, FireballSkill_2_Spawn.position, FireballSkill_2_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// The level-2 prefab is configured through FireSwordSkill_2 rather than
				// SpellDamage: hero, level 2, and damage of HS.runes × Skill_2_Damage.
				newFireballSkill_2.GetComponent<FireSwordSkill_2>().hero = gameObject;
				newFireballSkill_2.GetComponent<FireSwordSkill_2>().level = 2;
				newFireballSkill_2.GetComponent<FireSwordSkill_2>().damage = HS.runes * FireSwordRune.GetComponent<runeScript>().Skill_2_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-FireSwordRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				FireSword_2 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - огонь - 3 ур
		if(FireSword_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Same 0.7 / 0.8 / 2 schedule as level 1, but the spawn is a single fireTyphoon.
			hAnim.SetFloat("AttackType", 2);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.8f && !sound_2) 
			{
				//спавн
				GameObject newFireballSkill_3 = Instantiate (fireTyphoon, FireballSkill_1_Spawn.position, FireballSkill_1_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// The typhoon receives hero, level 3 and HS.runes × Skill_3_Damage through its
				// FireTyphoon component, and this level starts the slot-3 cooldown.
				newFireballSkill_3.GetComponent<FireTyphoon> ().hero = gameObject;
				newFireballSkill_3.GetComponent<FireTyphoon> ().level = 3;
				newFireballSkill_3.GetComponent<FireTyphoon>().damage = HS.runes * FireSwordRune.GetComponent<runeScript>().Skill_3_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-FireSwordRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				FireSword_3 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - лёд - 1 ур
		if(IceSword_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 2);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			// No projectile here. At 0.8 the cast sound, the slot-1 cooldown and the ice sword
			// stamina cost happen together, on the same schedule as the fire sword's level 1.
			if (HC.attackAnim >= 0.8f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceSwordRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				IceSword_1 = false;
				HC.UseMagic = false;
			}

		}

		//Меч - лёд - 2 ур
		if(IceSword_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 6);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.55f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			// Level 2 starts the slot-2 cooldown and charges Skill_2_StaminaCost at 1.2, after a
			// slash at 0.55.
			if (HC.attackAnim >= 1.2f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceSwordRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				IceSword_2 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - лёд - 3 ур
		if(IceSword_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 2);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			// Level 3 charges Skill_3_StaminaCost and starts the slot-3 cooldown at 0.8.
			if (HC.attackAnim >= 0.8f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceSwordRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				IceSword_3 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - молния - 1 ур
		if(LightningSword_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 2);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			// Three bolts leave at 0.6, 0.75 and 0.9, each with its own latch. Only the first also
			// plays the cast sound, starts the cooldown and spends stamina, so one cast costs once
			// but throws three bolts.
			if (HC.attackAnim >= 0.6f && !sound_1) 
			{
				//спавн
				GameObject newsword_lightning_1 = Instantiate (swordLight_1, swordLight_1_spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newsword_lightning_1.GetComponent<SpellDamage> ().hero = gameObject;
				newsword_lightning_1.GetComponent<SpellDamage> ().SkillLevel = 1;
				newsword_lightning_1.GetComponent<SpellDamage> ().damage = HS.runes * lightningSwordRune.GetComponent<runeScript>().Skill_1_Damage;
				if (!HC.RotateLeft)
				{
					// Velocity is set directly on the Rigidbody2D. Facing right, the bolts leave
					// at (72, 53), (75, 30) and (90, 5), spreading from steep to almost flat.
					newsword_lightning_1.GetComponent<Rigidbody2D> ().velocity = new Vector2 (72, 53);
				}
				else 
				{
					// Facing left, only the x component flips; the spawn rotation stays
					// Quaternion.identity.
					newsword_lightning_1.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-72, 53);
				}
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningSwordRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//спавн
				GameObject newsword_lightning_2 = Instantiate (swordLight_1, swordLight_1_spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newsword_lightning_2.GetComponent<SpellDamage> ().hero = gameObject;
				newsword_lightning_2.GetComponent<SpellDamage> ().SkillLevel = 1;
				newsword_lightning_2.GetComponent<SpellDamage> ().damage = HS.runes * lightningSwordRune.GetComponent<runeScript>().Skill_1_Damage;
				if (!HC.RotateLeft)
				{
					newsword_lightning_2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (75, 30);
				}
				else 
				{
					newsword_lightning_2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-75, 30);
				}
				sound_2 = true;
			}

			// The third bolt at 0.9 uses sound_3, which only this block sets, so only this block
			// clears it at its end.
			if (HC.attackAnim >= 0.9f && !sound_3) 
			{
				//спавн
				GameObject newsword_lightning_3 = Instantiate (swordLight_1, swordLight_1_spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newsword_lightning_3.GetComponent<SpellDamage> ().hero = gameObject;
				newsword_lightning_3.GetComponent<SpellDamage> ().SkillLevel = 1;
				newsword_lightning_3.GetComponent<SpellDamage> ().damage = HS.runes * lightningSwordRune.GetComponent<runeScript>().Skill_1_Damage;
				if (!HC.RotateLeft)
				{
					newsword_lightning_3.GetComponent<Rigidbody2D> ().velocity = new Vector2 (90, 5);
				}
				else 
				{
					newsword_lightning_3.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-90, 5);
				}
				sound_3 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				sound_3 = false;
				LightningSword_1 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - молния - 2 ур
		if(LightningSword_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 6);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.55f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 1.2f && !sound_2) 
			{
				//спавн
				GameObject newFireballSkill_2 = Instantiate (swordLightSkill_2, FireballSkill_2_Spawn.position, FireballSkill_2_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Level 2 reuses the FireSwordSkill_2 component and FireballSkill_2_Spawn from the
				// fire sword, with the lightning rune's Skill_2_Damage.
				newFireballSkill_2.GetComponent<FireSwordSkill_2>().hero = gameObject;
				newFireballSkill_2.GetComponent<FireSwordSkill_2>().level = 2;
				newFireballSkill_2.GetComponent<FireSwordSkill_2>().damage = HS.runes * lightningSwordRune.GetComponent<runeScript>().Skill_2_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningSwordRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				LightningSword_2 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - молния - 3 ур
		if(LightningSword_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 2);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.8f && !sound_2) 
			{
				//спавн
				GameObject newslam = Instantiate (swordLight_3, FireballSkill_1_Spawn.position, FireballSkill_1_Spawn.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Level 3 is configured through iceDagSkill_1 (hero, level 3, damage HS.runes ×
				// Skill_3_Damage) and spawned at FireballSkill_1_Spawn with that point's rotation.
				newslam.GetComponent <iceDagSkill_1> ().hero = gameObject;
				newslam.GetComponent <iceDagSkill_1> ().level = 3;
				newslam.GetComponent <iceDagSkill_1> ().damage = HS.runes * lightningSwordRune.GetComponent<runeScript>().Skill_3_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningSwordRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				LightningSword_3 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - яд - 1 ур
		if(PoisSword_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// The Animator receives AttackType 7, and there is a single step at 0.75: sound,
			// slot-1 cooldown and stamina. Only sound_1 is used, so only sound_1 is cleared at the
			// end.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-PoisSwordRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				PoisSword_1 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - яд - 2 ур
		if(PoisSword_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 6);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.55f && !sound_1)
			{
				HC.play (HC.SwordSlash);
				sound_1 = true;
			}

			// Cost, sound and cooldown come at 1.2, after the slash at 0.55, as in the other
			// level-2 sword casts.
			if (HC.attackAnim >= 1.2f && !sound_2) 
			{
				
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-PoisSwordRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				PoisSword_2 = false;
				HC.UseMagic = false;
			}
		}

		//Меч - яд - 3 ур
		if(PoisSword_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Level 3 mirrors level 1 but charges Skill_3_StaminaCost and starts the slot-3
			// cooldown.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-PoisSwordRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				PoisSword_3 = false;
				HC.UseMagic = false;
			}
		}


//================================================================================================================
//МОЛОТЫ
		//Молот - огонь - 1 ур
		if(FireHammer_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Hammer level 1 sends AttackType 3, plays the hammer swing sound at 0.7 and runs its
			// cast step at 0.95.
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			// At attackSpeed 1, the gap between the swing sound (0.7) and the cast step (0.95) is
			// 0.25 s; bleeding stretches it to 0.375 s.
			if (HC.attackAnim >= 0.95f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireHammerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				FireHammer_1 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - огонь - 2 ур
		if(FireHammer_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				// This level runs at 1.5 × attackSpeed. At attackSpeed 1 the step at 0.75 comes
				// after 0.5 s and the end after about 1.33 s. While bleeding, the 1.5 divisor
				// cancels the 1.5 factor exactly, giving 0.75 s and 2 s.
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			// No sound is played at this level; there is only the cooldown and stamina step.
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireHammerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				FireHammer_2 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - огонь - 3 ур
		if(FireHammer_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Same 1.5 × attackSpeed timeline and AttackType 7 as level 2, with the cast sound
			// added at 0.75.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireHammerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				FireHammer_3 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - лёд - 1 ур
		if(IceHammer_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.95f && !sound_2) 
			{
				//спавн
				GameObject iceHammer_1_split = Instantiate (hamIce_1, hammerMissileSpawn.position, transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// The prefab's damage receiver is the child referenced by its LinkToObjects.Obj_1,
				// which gets hero, level 1 and HS.runes × Skill_1_Damage. The prefab takes the
				// hero's rotation, so it faces the same way.
				iceHammer_1_split.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().hero = gameObject;
				iceHammer_1_split.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().SkillLevel = 1;
				iceHammer_1_split.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().damage = HS.runes * iceHammerRune.GetComponent<runeScript>().Skill_1_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceHammerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				IceHammer_1 = false;
				HC.UseMagic = false;
			}

		}

		//Молот - лёд - 2 ур
		if(IceHammer_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			//спавн
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				// Spawned at the camera's x/y. The follower below runs later in this same Update,
				// so the object is moved onto HS.centerHero before the frame is drawn.
				GameObject newIceHammer_2 = Instantiate (hamIce_2, new Vector2 (HC.cam.transform.position.x, HC.cam.transform.position.y), transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newIceHammer_2.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().damage = HS.runes * iceHammerRune.GetComponent<runeScript>().Skill_2_Damage;
				newIceHammer_2.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().hero = gameObject;
				newIceHammer_2.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().SkillLevel = 2;
				// Keeping the reference lets the follower track this object. A newer cast replaces
				// the reference, and the older object is then no longer moved.
				currentHamIce_2 = newIceHammer_2;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceHammerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				IceHammer_2 = false;
				HC.UseMagic = false;
			}
		}

		// Runs every frame regardless of the skill flags, and stops on its own once the object is
		// destroyed, since a destroyed Unity object compares equal to null.
		if(currentHamIce_2 != null)
		{
			currentHamIce_2.transform.position = HS.centerHero.position;
		}


		//Молот - лёд - 3 ур
		if(IceHammer_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			//спавн
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				// Dropped from 17 units above the camera centre with no rotation, and configured
				// through iceDagSkill_1 with level 3.
				GameObject newIceHammer_3 = Instantiate (hamIce_3, new Vector2 (HC.cam.transform.position.x, HC.cam.transform.position.y + 17), Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newIceHammer_3.GetComponent <iceDagSkill_1> ().damage = HS.runes * iceHammerRune.GetComponent<runeScript>().Skill_3_Damage;
				newIceHammer_3.GetComponent <iceDagSkill_1> ().hero = gameObject;
				newIceHammer_3.GetComponent <iceDagSkill_1> ().level = 3;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceHammerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				IceHammer_3 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - молния - 1 ур
		if(LightningHammer_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			// Same 0.7 swing / 0.95 cast schedule as the other hammer level-1 blocks, charging the
			// lightning hammer rune.
			if (HC.attackAnim >= 0.95f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningHammerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				LightningHammer_1 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - молния - 2 ур
		if(LightningHammer_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				// Uses a fixed rate of 5 instead of attackSpeed: 0.75 is reached after 0.15 s and
				// the end after 0.4 s. While bleeding these become 0.225 s and 0.6 s.
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningHammerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				LightningHammer_2 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - молния - 3 ур
		if(LightningHammer_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Same fixed-rate-5 timeline as level 2, with the slot-3 cooldown.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				skillNumber_3 = 0;
				skillTimer_3 = 0;
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningHammerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				LightningHammer_3 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - земля - 1 ур
		if(EarthHammer_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// All three earth hammer levels share this 1.5 × attackSpeed timeline with AttackType
			// 7. They differ only in which slot cooldown starts and which stamina cost is charged.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-earthHammerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				EarthHammer_1 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - земля - 2 ур
		if(EarthHammer_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-earthHammerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				EarthHammer_2 = false;
				HC.UseMagic = false;
			}
		}

		//Молот - земля - 3 ур
		if(EarthHammer_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (HC.attackSpeed * 1.5f);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (HC.attackSpeed * 1.5f);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-earthHammerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				EarthHammer_3 = false;
				HC.UseMagic = false;
			}
		}

//================================================================================================================
//КИНЖАЛЫ
		//Кинжал - огонь - 1 ур
		if(FireDagger_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Dagger level 1 sends AttackType 4. The dagger slash plays at 0.7 and the cast step
			// follows only 0.05 later at 0.75, which is 0.05 s at attackSpeed 1.
			hAnim.SetFloat("AttackType", 4);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.DaggerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireDaggerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				FireDagger_1 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - огонь - 2 ур
		if(FireDagger_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Level 2 repeats level 1's AttackType 4 schedule but starts the slot-2 cooldown.
			hAnim.SetFloat("AttackType", 4);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.DaggerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireDaggerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				FireDagger_2 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - огонь - 3 ур
		if(FireDagger_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				// Fixed rate of 5, so the cast step lands 0.15 s after the key, or 0.225 s while
				// bleeding.
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireDaggerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				FireDagger_3 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - лёд - 1 ур
		if(iceDagger_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Ice dagger level 1 follows the fire dagger schedule and charges the ice dagger
			// rune's cost; nothing is spawned.
			hAnim.SetFloat("AttackType", 4);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.DaggerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceDaggerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				iceDagger_1 = false;
				HC.UseMagic = false;
			}

		}

		//Кинжал - лёд - 2 ур
		if(iceDagger_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				// Ice dagger levels 2 and 3 run at the fixed rate of 5, so the hero is released
				// after 0.4 s.
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceDaggerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				iceDagger_2 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - лёд - 3 ур
		if(iceDagger_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceDaggerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				iceDagger_3 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - молния - 1 ур
		if(LightningDagger_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 4);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.DaggerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//спавн
				GameObject dagger_lightning_1 = Instantiate (dagLight_1, iceDaggerSkill_1_Spawn.position, transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Each of the prefab's four children (Obj_1 to Obj_4) has its own SpellDamage.
				// Each gets hero, level 1 and the full HS.runes × Skill_1_Damage, so the damage is
				// not split between them.
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_1.GetComponent<SpellDamage> ().hero = gameObject;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_2.GetComponent<SpellDamage> ().hero = gameObject;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_3.GetComponent<SpellDamage> ().hero = gameObject;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_4.GetComponent<SpellDamage> ().hero = gameObject;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_1.GetComponent<SpellDamage> ().SkillLevel = 1;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_2.GetComponent<SpellDamage> ().SkillLevel = 1;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_3.GetComponent<SpellDamage> ().SkillLevel = 1;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_4.GetComponent<SpellDamage> ().SkillLevel = 1;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_1.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_1_Damage;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_2.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_1_Damage;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_3.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_1_Damage;
				dagger_lightning_1.GetComponent<LinkToObjects>().Obj_4.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_1_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningDaggerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				LightningDagger_1 = false;
				HC.UseMagic = false;
			}

		}

		//Кинжал - молния - 2 ур
		if(LightningDagger_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 4);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.DaggerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//спавн
				GameObject newLightningDagger_2 = Instantiate (dagLight_2, iceDaggerSkill_1_Spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Four copies are spawned at iceDaggerSkill_1_Spawn with no rotation. Each is
				// configured through iceDagSkill_2 with level 2 and the full level-2 damage.
				GameObject newLightningDagger_2_1 = Instantiate (dagLight_2, iceDaggerSkill_1_Spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				GameObject newLightningDagger_2_2 = Instantiate (dagLight_2, iceDaggerSkill_1_Spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				GameObject newLightningDagger_2_3 = Instantiate (dagLight_2, iceDaggerSkill_1_Spawn.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				newLightningDagger_2.GetComponent <iceDagSkill_2> ().hero = gameObject;
				newLightningDagger_2_1.GetComponent <iceDagSkill_2> ().hero = gameObject;
				newLightningDagger_2_2.GetComponent <iceDagSkill_2> ().hero = gameObject;
				newLightningDagger_2_3.GetComponent <iceDagSkill_2> ().hero = gameObject;
				newLightningDagger_2.GetComponent <iceDagSkill_2> ().level = 2;
				newLightningDagger_2_1.GetComponent <iceDagSkill_2> ().level = 2;
				newLightningDagger_2_2.GetComponent <iceDagSkill_2> ().level = 2;
				newLightningDagger_2_3.GetComponent <iceDagSkill_2> ().level = 2;
				newLightningDagger_2.GetComponent <iceDagSkill_2> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_2_Damage;
				newLightningDagger_2_1.GetComponent <iceDagSkill_2> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_2_Damage;
				newLightningDagger_2_2.GetComponent <iceDagSkill_2> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_2_Damage;
				newLightningDagger_2_3.GetComponent <iceDagSkill_2> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_2_Damage;

				if (!HC.RotateLeft)
				{
					// With spawn x = 10 facing right, the copies sit at 10.5, 10 (left at the
					// spawn), 10.5 (x − −0.5) and 9. They fly at (15, 0), (30, 16), (45, 32) and
					// (60, 48), each faster and steeper than the one before.
					newLightningDagger_2.transform.position = new Vector2(iceDaggerSkill_1_Spawn.position.x + 0.5f, iceDaggerSkill_1_Spawn.position.y);
					newLightningDagger_2_2.transform.position = new Vector2(iceDaggerSkill_1_Spawn.position.x - -0.5f, iceDaggerSkill_1_Spawn.position.y);
					newLightningDagger_2_3.transform.position = new Vector2(iceDaggerSkill_1_Spawn.position.x - 1, iceDaggerSkill_1_Spawn.position.y);
					newLightningDagger_2.GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
					newLightningDagger_2_1.GetComponent<Rigidbody2D>().velocity = new Vector2(30, 16);
					newLightningDagger_2_2.GetComponent<Rigidbody2D>().velocity = new Vector2(45, 32);
					newLightningDagger_2_3.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 48);
				}
				else 
				{
					// Facing left, the offsets become −0.5, 0, −0.5 and +1, and every x velocity
					// is negated; the y velocities are unchanged.
					newLightningDagger_2.transform.position = new Vector2(iceDaggerSkill_1_Spawn.position.x - 0.5f, iceDaggerSkill_1_Spawn.position.y);
					newLightningDagger_2_2.transform.position = new Vector2(iceDaggerSkill_1_Spawn.position.x + -0.5f, iceDaggerSkill_1_Spawn.position.y);
					newLightningDagger_2_3.transform.position = new Vector2(iceDaggerSkill_1_Spawn.position.x + 1, iceDaggerSkill_1_Spawn.position.y);
					newLightningDagger_2.GetComponent<Rigidbody2D>().velocity = new Vector2(-15, 0);
					newLightningDagger_2_1.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 16);
					newLightningDagger_2_2.GetComponent<Rigidbody2D>().velocity = new Vector2(-45, 32);
					newLightningDagger_2_3.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 48);
				}
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningDaggerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				LightningDagger_2 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - молния - 3 ур
		if(LightningDagger_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//спавн
				GameObject newLightningDagger_3 = Instantiate (dagLight_3, new Vector2(HC.cam.transform.position.x, HC.cam.transform.position.y), Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Spawned at the camera's x/y and then held on HS.centerHero by the follower
				// below. All six children get the same damage, hero and level 3.
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_1.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_3_Damage;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_2.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_3_Damage;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_3.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_3_Damage;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_4.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_3_Damage;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_5.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_3_Damage;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_6.GetComponent<SpellDamage> ().damage = HS.runes * lightningDaggerRune.GetComponent<runeScript>().Skill_3_Damage;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_1.GetComponent<SpellDamage> ().hero = gameObject;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_2.GetComponent<SpellDamage> ().hero = gameObject;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_3.GetComponent<SpellDamage> ().hero = gameObject;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_4.GetComponent<SpellDamage> ().hero = gameObject;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_5.GetComponent<SpellDamage> ().hero = gameObject;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_6.GetComponent<SpellDamage> ().hero = gameObject;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_1.GetComponent<SpellDamage> ().SkillLevel = 3;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_2.GetComponent<SpellDamage> ().SkillLevel = 3;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_3.GetComponent<SpellDamage> ().SkillLevel = 3;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_4.GetComponent<SpellDamage> ().SkillLevel = 3;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_5.GetComponent<SpellDamage> ().SkillLevel = 3;
				newLightningDagger_3.GetComponent<LinkToObjects>().Obj_6.GetComponent<SpellDamage> ().SkillLevel = 3;
				// Stored for the follower; only the latest level-3 object is tracked.
				currentDagLight_3 = newLightningDagger_3;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningDaggerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0); 
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				LightningDagger_3 = false;
				HC.UseMagic = false;
			}
		}

		// Same follow rule as the level-2 ice hammer: it runs every frame until the object is
		// destroyed.
		if(currentDagLight_3 != null)
		{
			currentDagLight_3.transform.position = HS.centerHero.position;
		}

		//Кинжал - кровь - 1 ур
		if(bloodDagger_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Blood dagger level 1 uses the dagger schedule (slash at 0.7, cast at 0.75) and
			// charges the blood dagger rune's cost.
			hAnim.SetFloat("AttackType", 4);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.DaggerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 0.75f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-bloodDaggerRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				bloodDagger_1 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - кровь - 2 ур
		if(bloodDagger_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			// Blood dagger levels 2 and 3 play no sound at all. They only start a cooldown and
			// charge stamina at 0.75 of a fixed-rate-5 timeline.
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-bloodDaggerRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				bloodDagger_2 = false;
				HC.UseMagic = false;
			}
		}

		//Кинжал - кровь - 3 ур
		if(bloodDagger_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * (5);
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * (5);
			}

			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-bloodDaggerRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				bloodDagger_3 = false;
				HC.UseMagic = false;
			}
		}

//================================================================================================================
//КОПЬЯ
				//Копьё - огонь - 1 ур
		if(fireSpear_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				// Spears use a fixed rate of 2 here, so attackSpeed has no effect. The swing sound
				// at 0.7 plays after 0.35 s and the cast ends after 1 s, or 1.5 s while bleeding.
				HC.attackAnim += Time.deltaTime * 2f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 2f;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			// Level 1 has no cast step in its timeline, because UseFireSpear_1 already paid the
			// stamina and started the cooldown when the cast began.
			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				fireSpear_1 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - огонь - 2 ур
		if(fireSpear_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * 2f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 2f;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			// Level 2 casts at 1.0, which is 0.5 s after the key at the fixed rate.
			if (HC.attackAnim >= 1f && !sound_2) 
			{
				//спавн
				GameObject newFireSpear_2 = Instantiate (spearFire_2, spearLight_1_spawn.position, transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				if (!HC.RotateLeft)
				{
					// The prefab is first spawned at spearLight_1_spawn with the hero's rotation,
					// then moved 12 units forward. With spawn x = 10 it ends at 22 facing right,
					// or −2 facing left.
					newFireSpear_2.transform.position = new Vector2(spearLight_1_spawn.position.x + 12, spearLight_1_spawn.position.y);
				}
				else 
				{
					newFireSpear_2.transform.position = new Vector2(spearLight_1_spawn.position.x - 12, spearLight_1_spawn.position.y);
				}
				
				//урон
				newFireSpear_2.GetComponent<SpellDamage>().hero = gameObject;
				// Damage settings are written after repositioning: hero, level 2 and HS.runes ×
				// the fire spear rune's Skill_2_Damage.
				newFireSpear_2.GetComponent<SpellDamage>().SkillLevel = 2;
				newFireSpear_2.GetComponent<SpellDamage>().damage = HS.runes * fireSpearRune.GetComponent<runeScript>().Skill_2_Damage;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireSpearRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				fireSpear_2 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - огонь - 3 ур
		if(fireSpear_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//спавн
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				GameObject spearFire_3New = Instantiate (spearFire_3, new Vector2 (HC.cam.transform.position.x, HC.cam.transform.position.y + 17), Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// The fireSpear_3 here is the component type, not this class's bool of the same
				// name. It carries damage, hero and level 3 for the spear dropped 17 units above
				// the camera.
				spearFire_3New.GetComponent<fireSpear_3> ().damage = HS.runes * fireSpearRune.GetComponent<runeScript>().Skill_3_Damage;
				spearFire_3New.GetComponent<fireSpear_3> ().hero = gameObject;
				spearFire_3New.GetComponent<fireSpear_3> ().level = 3;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-fireSpearRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				fireSpear_3 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - лёд - 1 ур
		if(iceSpear_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * 2f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 2f;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			// Level 1 plays HC.SpearDamage as its cast sound rather than the generic cast clip.
			if (HC.attackAnim >= 1f && !sound_2) 
			{
				//SFX
				HC.play (HC.SpearDamage);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceSpearRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				iceSpear_1 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - лёд - 2 ур
		if(iceSpear_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * 2f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 2f;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			// Level 2 casts at 1.0, like the fire spear's level 2, but spawns nothing.
			if (HC.attackAnim >= 1f && !sound_2) 
			{
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceSpearRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				iceSpear_2 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - лёд - 3 ур
		if(iceSpear_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Level 3 switches to AttackType 7 and the attackSpeed-based rate, with its single
			// step at 0.75.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-iceSpearRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				iceSpear_3 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - молния - 1 ур
		if(lightningSpear_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * 2f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 2f;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			if (HC.attackAnim >= 1f && !sound_2) 
			{
				//спавн
				GameObject spearLight_1_New = Instantiate (spearLight_1, spearLight_1_spawn.position, transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// The root object and its three LinkToObjects children each get their own
				// SpellDamage settings, and all four carry the full level-1 damage.
				spearLight_1_New.GetComponent<SpellDamage>().hero = gameObject;
				spearLight_1_New.GetComponent<SpellDamage>().SkillLevel = 1;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().hero = gameObject;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_2.GetComponent<SpellDamage> ().hero = gameObject;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_3.GetComponent<SpellDamage> ().hero = gameObject;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().SkillLevel = 1;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_2.GetComponent<SpellDamage> ().SkillLevel = 1;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_3.GetComponent<SpellDamage> ().SkillLevel = 1;
				spearLight_1_New.GetComponent<SpellDamage> ().damage = HS.runes * lightningSpearRune.GetComponent<runeScript>().Skill_1_Damage;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_1.GetComponent<SpellDamage> ().damage = HS.runes * lightningSpearRune.GetComponent<runeScript>().Skill_1_Damage;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_2.GetComponent<SpellDamage> ().damage = HS.runes * lightningSpearRune.GetComponent<runeScript>().Skill_1_Damage;
				spearLight_1_New.GetComponent<LinkToObjects> ().Obj_3.GetComponent<SpellDamage> ().damage = HS.runes * lightningSpearRune.GetComponent<runeScript>().Skill_1_Damage;
				// Starts the repeat-sound sequence: the timer and step go back to 0, and
				// currentSpearLight_1 marks the sequence as pending. The follower block below then
				// plays three more sounds.
				skillTimer_1 = 0;
				currentSpearLight_1 = spearLight_1_New;
				spearLightSound = 0;
				//SFX
				HC.play (spearLight_1_Sound);
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningSpearRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_2 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				sound_2 = false;
				lightningSpear_1 = false;
				HC.UseMagic = false;
			}
		}

		// Repeat sounds for level 1, counted from the cast, come at 0.75 s, 0.915 s and 1.082 s of
		// game time. Each check requires the previous step, so a long frame that jumps past two
		// thresholds plays one sound that frame and the next on the following frame.
		if(currentSpearLight_1 != null)
		{
			skillTimer_1 += Time.deltaTime;

			if(skillTimer_1 >= 0.75f && spearLightSound == 0)
			{
				HC.play (spearLight_1_Sound);
				spearLightSound = 1;
			}
			if(skillTimer_1 >= 0.915f && spearLightSound == 1)
			{
				HC.play (spearLight_1_Sound);
				spearLightSound = 2;
			}
			if(skillTimer_1 >= 1.082f && spearLightSound == 2)
			{
				HC.play (spearLight_1_Sound);
				spearLightSound = 0;
				// Clearing the reference ends the sequence; it does not destroy the spawned
				// object.
				currentSpearLight_1 = null;
			}
		}

		//Копьё - молния - 2 ур
		if(lightningSpear_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//спавн
				GameObject newSpearLight_2 = Instantiate (spearLight_2, HS.centerHero.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Spawned on HS.centerHero with no rotation. Unlike the level-3 object, it is not
				// moved afterwards.
				newSpearLight_2.GetComponent<SpellDamage> ().damage = HS.runes * lightningSpearRune.GetComponent<runeScript>().Skill_2_Damage;
				newSpearLight_2.GetComponent<SpellDamage> ().hero = gameObject;
				newSpearLight_2.GetComponent<SpellDamage> ().SkillLevel = 2;
				currentSpearLight_2 = newSpearLight_2;
				//SFX
				HC.play (FireSword_1_Sound);
				// Two clips play in the same frame: the generic cast sound and the lightning spear
				// sound.
				HC.play (spearLight_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningSpearRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				lightningSpear_2 = false;
				HC.UseMagic = false;
			}
		}

		if(currentSpearLight_2 != null)
		{
			// skillTimer_2 is not reset at the cast. It is reset after each repeat, though, and is
			// 0 when a sequence ends, so each sequence normally starts from 0.
			skillTimer_2 += Time.deltaTime;

			// Plays the lightning sound every 0.5 s, three times. With the cast at t = 0, the
			// repeats come at 0.5, 1.0 and 1.5 s; then the counter returns to 0 and the reference
			// is cleared.
			if(skillTimer_2 >= 0.5f && spearLight_2_Sound < 3)
			{
				HC.play (spearLight_1_Sound);
				spearLight_2_Sound++;
				skillTimer_2 = 0;

				if(spearLight_2_Sound >= 3)
				{
					spearLight_2_Sound = 0;
					currentSpearLight_2 = null;
				}
			}
		}

		//Копьё - молния - 3 ур
		if(lightningSpear_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				//спавн
				GameObject newSpearLight_3 = Instantiate (spearLight_3, HS.centerHero.position, Quaternion.identity, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
				// Spawned on HS.centerHero and kept there every frame through currentSpearLight_3
				// until it is destroyed.
				newSpearLight_3.GetComponent<SpellDamage> ().damage = HS.runes * lightningSpearRune.GetComponent<runeScript>().Skill_3_Damage;
				newSpearLight_3.GetComponent<SpellDamage> ().hero = gameObject;
				newSpearLight_3.GetComponent<SpellDamage> ().SkillLevel = 3;
				currentSpearLight_3 = newSpearLight_3;
				//SFX
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-lightningSpearRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				lightningSpear_3 = false;
				HC.UseMagic = false;
			}
		}

		// Unlike the level-1 and level-2 references, nothing here clears this one; it is followed
		// until the object itself is destroyed.
		if(currentSpearLight_3 != null)
		{
			currentSpearLight_3.transform.position = HS.centerHero.position;
		}

		//Копьё - лазер - 1 ур
		if(LaserSpear_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 3);

			if(!HS.bleeding)
			{
				// Fixed rate of 2, like the other spear level-1 casts. The cost and cooldown were
				// taken in UseLaserSpear_1, so this timeline only plays the swing sound.
				HC.attackAnim += Time.deltaTime * 2f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 2f;
			}

			//SFX
			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				HC.play (HC.HammerSlash);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				LaserSpear_1 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - лазер - 2 ур
		if(LaserSpear_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Laser spear levels 2 and 3 share the attackSpeed timeline with a single step at 0.75
			// and no spawn.
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-LaserSpearRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				LaserSpear_2 = false;
				HC.UseMagic = false;
			}
		}

		//Копьё - лазер - 3 ур
		if(LaserSpear_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 7);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			//SFX
			if(HC.attackAnim >= 0.75f && !sound_1)
			{
				HC.play (FireSword_1_Sound);
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-LaserSpearRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				LaserSpear_3 = false;
				HC.UseMagic = false;
			}
		}

//================================================================================================================
//===================
		//ПИСТОЛЕТ - 1 ур
		if(pistol_1)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// Pistol level 1 sends AttackType 9. At 0.7 it starts the slot-1 cooldown and charges
			// FireSwordRune's Skill_1_StaminaCost, with no sound or spawn in this class.
			hAnim.SetFloat("AttackType", 9);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				//кд
				SKILL_1_COOLDOWN();
				//трата стамины
				HS.staminaChange(-FireSwordRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				pistol_1 = false;
				HC.UseMagic = false;
			}
		}

		//ПИСТОЛЕТ - 2 ур
		if(pistol_2)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			hAnim.SetFloat("AttackType", 10);

			if(!HS.bleeding)
			{
				// Fixed rate of 4.5 with AttackType 10: the step at 1.0 comes after about 0.22 s
				// and the end after about 0.44 s.
				HC.attackAnim += Time.deltaTime * 4.5f;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * 4.5f;
			}

			if(HC.attackAnim >= 1f && !sound_1)
			{
				//кд
				SKILL_2_COOLDOWN();
				//трата стамины
				HS.staminaChange(-FireSwordRune.GetComponent<runeScript>().Skill_2_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				pistol_2 = false;
				HC.UseMagic = false;
			}
		}

		//ПИСТОЛЕТ - 3 ур
		if(pistol_3)
		{
			hAnim.SetFloat("JumpType", 0); //прыжек
			// AttackType 8 on the attackSpeed timeline; FireSwordRune's Skill_3_StaminaCost is
			// charged at 0.7.
			hAnim.SetFloat("AttackType", 8);

			if(!HS.bleeding)
			{
				HC.attackAnim += Time.deltaTime * HC.attackSpeed;
			}
			else
			{
				HC.attackAnim += Time.deltaTime / 1.5f * HC.attackSpeed;
			}

			if(HC.attackAnim >= 0.7f && !sound_1)
			{
				//кд
				SKILL_3_COOLDOWN();
				//трата стамины
				HS.staminaChange(-FireSwordRune.GetComponent<runeScript>().Skill_3_StaminaCost, true, 0);
				sound_1 = true;
			}

			if(HC.attackAnim >= 2)
			{
				HC.attackAnim = 0;
				hAnim.SetFloat ("AttackType", 0);
				sound_1 = false;
				pistol_3 = false;
				HC.UseMagic = false;
			}
		}

		//Таймер скилла 1
		if(Skill_1_CD)
		{
			//продвижение иконки
			FireSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			// All sixteen slot-1 images drain at the rate of FireSwordRune's Skill_1_Cooldown,
			// whichever rune was used. With a 4 s cooldown, each image loses 0.25 of fill per
			// second and goes from 1 to 0 in 4 s.
			iceSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			lightningSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			PoisSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			fireHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			iceHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			lightningHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			earthHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			fireDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			iceDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			lightningDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			bloodDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			fireSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			iceSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			lightningSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;
			LaserSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_1_Cooldown;



			//пора ли убрать иконку
			if(FireSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount <= 0)
			{
				// Only FireSwordRune's image is tested. The others lose the same amount each frame
				// and start from the same reset value, so they reach zero together.
				// Image.fillAmount clamps to 0..1, so the last frame lands exactly on 0; a
				// Skill_1_Cooldown of 0 empties the image on the first frame.
				FireSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				iceSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				lightningSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				PoisSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				fireHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				iceHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				lightningHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				earthHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				fireDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				iceDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				lightningDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				bloodDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				fireSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				iceSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				lightningSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				LaserSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.fillAmount = 1;
				// Each image is refilled to 1 before it is hidden, so it is ready for the next
				// SKILL_1_COOLDOWN, which only shows it again.
				FireSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				iceSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				lightningSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				PoisSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				fireHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				iceHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				lightningHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				earthHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				fireDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				iceDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				lightningDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				bloodDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				fireSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				iceSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				lightningSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				LaserSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(false);
				// Only from this point can the level-1 Use methods start a skill again.
				Skill_1_CD = false;
			}
		}

		//Таймер скилла 2
		if(Skill_2_CD)
		{
			//продвижение иконки
			FireSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			// Slot 2 repeats the slot-1 drain on Skill_2_CooldownImage, timed by FireSwordRune's
			// Skill_2_Cooldown.
			iceSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			lightningSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			PoisSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			fireHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			iceHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			lightningHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			earthHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			fireDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			iceDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			lightningDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			bloodDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			fireSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			iceSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			lightningSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;
			LaserSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_2_Cooldown;


			//пора ли убрать иконку
			if(FireSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount <= 0)
			{
				// Same end-of-cooldown reset for slot 2: refill, hide, then clear Skill_2_CD.
				FireSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				iceSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				lightningSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				PoisSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				fireHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				iceHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				lightningHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				earthHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				fireDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				iceDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				lightningDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				bloodDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				fireSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				iceSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				lightningSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				LaserSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.fillAmount = 1;
				FireSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				iceSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				lightningSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				PoisSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				fireHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				iceHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				lightningHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				earthHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				fireDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				iceDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				lightningDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				bloodDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				fireSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				iceSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				lightningSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				LaserSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(false);
				Skill_2_CD = false;
			}
		}

		//Таймер скилла 3
		if(Skill_3_CD)
		{
			//продвижение иконки
			FireSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			// Slot-3 drain, timed by FireSwordRune's Skill_3_Cooldown; a value of 10 s drains the
			// images by 0.1 per second.
			iceSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			lightningSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			PoisSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			fireHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			iceHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			lightningHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			earthHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			fireDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			iceDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			lightningDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			bloodDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			fireSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			iceSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			lightningSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;
			LaserSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount -= Time.deltaTime / FireSwordRune.GetComponent<runeScript>().Skill_3_Cooldown;


			//пора ли убрать иконку
			if(FireSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount <= 0)
			{
				// Slot-3 reset. Clearing Skill_3_CD is what lets the repeated trigger requests in
				// Update start a level-3 skill again.
				FireSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				iceSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				lightningSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				PoisSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				fireHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				iceHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				lightningHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				earthHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				fireDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				iceDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				lightningDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				bloodDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				fireSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				iceSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				lightningSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				LaserSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.fillAmount = 1;
				FireSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				iceSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				lightningSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				PoisSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				fireHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				iceHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				lightningHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				earthHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				fireDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				iceDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				lightningDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				bloodDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				fireSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				iceSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				lightningSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				LaserSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(false);
				Skill_3_CD = false;
			}
		}
	}

//УРОВНИ
	//ОДИН
	public void UseFireSword_1()
	{
		// Every Use method has the same three gates. First the slot's cooldown flag and HC's
		// attack state, then the movement and status flags (roll, HJcd, damageTaken, ice, Dead,
		// UseMagic, kickDown), then stamina. Passing all three raises the level flag, locks
		// HC.UseMagic and faces the hero. Cost and cooldown normally come later, at the timeline's
		// cast step.
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				// Any positive stamina passes, even if it is less than the skill's cost; the cost
				// itself is charged later through HS.staminaChange.
				if(HS.stamina > 0)
				{
					FireSword_1 = true;
					HC.UseMagic = true;
					// rot runs after the flags are set, so the cast faces whichever direction is
					// held at the moment of the press.
					rot();
				}
				else
				{
					// Only the stamina gate reports to the player; cooldown and state refusals
					// return silently.
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Gated by Skill_2_CD, so level 2 can start while slot 1 or slot 3 is cooling down.
	/// </summary>
	public void UseFireSword_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireSword_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Level-3 entry, also called on every frame the trigger is held. After the first success, the
	/// UseMagic gate and later Skill_3_CD turn the repeated calls into no-ops.
	/// </summary>
	public void UseFireSword_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireSword_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice sword level 1; its timeline spends iceSwordRune's Skill_1_StaminaCost at attackAnim 0.8.
	/// </summary>
	public void UseIceSword_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					IceSword_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice sword level 2; its cooldown and cost arrive at attackAnim 1.2.
	/// </summary>
	public void UseIceSword_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					IceSword_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice sword level 3; the slot-3 cooldown starts at attackAnim 0.8.
	/// </summary>
	public void UseIceSword_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					IceSword_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning sword level 1; one successful call yields three bolts in the timeline but one
	/// stamina charge.
	/// </summary>
	public void UseLightningSword_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningSword_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning sword level 2; its timeline spawns swordLightSkill_2 at attackAnim 1.2.
	/// </summary>
	public void UseLightningSword_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningSword_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning sword level 3; its timeline spawns swordLight_3 at attackAnim 0.8.
	/// </summary>
	public void UseLightningSword_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningSword_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Poison sword level 1; its timeline's only step is at 0.75.
	/// </summary>
	public void UsePoisSword_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					PoisSword_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Poison sword level 2; the cost is charged at 1.2, after the slash.
	/// </summary>
	public void UsePoisSword_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					PoisSword_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Poison sword level 3; single step at 0.75 with the slot-3 cooldown.
	/// </summary>
	public void UsePoisSword_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					PoisSword_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire hammer level 1; hammer timeline with the cast step at 0.95.
	/// </summary>
	public void UseFireHammer_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireHammer_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire hammer level 2; its timeline runs at 1.5 × attackSpeed and plays no sound.
	/// </summary>
	public void UseFireHammer_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireHammer_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire hammer level 3; same timeline as level 2, plus the cast sound.
	/// </summary>
	public void UseFireHammer_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireHammer_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice hammer level 1; its timeline spawns hamIce_1 at hammerMissileSpawn at 0.95.
	/// </summary>
	public void UseIceHammer_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					IceHammer_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice hammer level 2; the spawned object follows the hero after the cast.
	/// </summary>
	public void UseIceHammer_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					IceHammer_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice hammer level 3; its timeline drops hamIce_3 from above the camera.
	/// </summary>
	public void UseIceHammer_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					IceHammer_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning hammer level 1; hammer swing at 0.7 and cast step at 0.95.
	/// </summary>
	public void UseLightningHammer_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningHammer_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning hammer level 2; fixed-rate timeline, so UseMagic is released 0.4 s after the
	/// press.
	/// </summary>
	public void UseLightningHammer_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningHammer_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning hammer level 3; same fixed-rate timeline with the slot-3 cooldown.
	/// </summary>
	public void UseLightningHammer_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningHammer_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Earth hammer level 1; cast step at 0.75 of a 1.5 × attackSpeed timeline.
	/// </summary>
	public void UseEarthHammer_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					EarthHammer_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseEarthHammer_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					EarthHammer_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseEarthHammer_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					EarthHammer_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire dagger level 1; the slash and cast step come only 0.05 apart on the timeline.
	/// </summary>
	public void UseFireDagger_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireDagger_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseFireDagger_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireDagger_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire dagger level 3; fixed rate of 5, so the cast step comes after 0.15 s.
	/// </summary>
	public void UseFireDagger_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					FireDagger_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice dagger level 1; dagger swing schedule with no spawn.
	/// </summary>
	public void UseIceDagger_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					iceDagger_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseIceDagger_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					iceDagger_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseIceDagger_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					iceDagger_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning dagger level 1; its timeline spawns dagLight_1 with four damage children.
	/// </summary>
	public void UseLightningDagger_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningDagger_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning dagger level 2; its timeline spawns four dagLight_2 copies with fanned velocities.
	/// </summary>
	public void UseLightningDagger_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningDagger_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning dagger level 3; its timeline spawns dagLight_3, which then follows the hero.
	/// </summary>
	public void UseLightningDagger_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LightningDagger_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Blood dagger level 1; the dagger slash plays before the cost is charged.
	/// </summary>
	public void UseBloodDagger_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					bloodDagger_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseBloodDagger_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					bloodDagger_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseBloodDagger_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					bloodDagger_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Unlike most Use methods, this one charges the fire spear's Skill_1_StaminaCost and starts
	/// the slot-1 cooldown as soon as the gates pass, before any animation.
	/// </summary>
	public void UseFireSpear_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					fireSpear_1 = true;
					HS.staminaChange(-fireSpearRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0.0f);
					HC.UseMagic = true;
					// Because the cooldown starts here, a cast cut short by OffMagic still leaves
					// slot 1 on cooldown.
					SKILL_1_COOLDOWN();
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire spear level 2; its timeline places spearFire_2 12 units ahead at attackAnim 1.0.
	/// </summary>
	public void UseFireSpear_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					fireSpear_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Fire spear level 3; its timeline drops spearFire_3 from above the camera.
	/// </summary>
	public void UseFireSpear_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					fireSpear_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Ice spear level 1; cost and cooldown are charged in the timeline at 1.0, unlike the fire
	/// spear's level 1.
	/// </summary>
	public void UseIceSpear_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					iceSpear_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseIceSpear_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					iceSpear_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseIceSpear_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					iceSpear_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning spear level 1; its three repeat sounds keep playing after the timeline ends.
	/// </summary>
	public void UseLightningSpear_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					lightningSpear_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning spear level 2; its three repeat sounds follow at 0.5 s intervals.
	/// </summary>
	public void UseLightningSpear_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					lightningSpear_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Lightning spear level 3; the spawned object stays on the hero until it is destroyed.
	/// </summary>
	public void UseLightningSpear_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					lightningSpear_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Like UseFireSpear_1, this charges the laser spear's Skill_1_StaminaCost and starts the
	/// slot-1 cooldown at once.
	/// </summary>
	public void UseLaserSpear_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LaserSpear_1 = true;
					HS.staminaChange(-LaserSpearRune.GetComponent<runeScript>().Skill_1_StaminaCost, true, 0.0f);
					HC.UseMagic = true;
					SKILL_1_COOLDOWN();
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Laser spear level 2; its cost and cooldown come at attackAnim 0.75.
	/// </summary>
	public void UseLaserSpear_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LaserSpear_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	public void UseLaserSpear_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					LaserSpear_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Pistol level 1, reached from Update only when the active slot holds a pistol; its cost comes
	/// from FireSwordRune.
	/// </summary>
	public void usePistol_1()
	{
		if(!Skill_1_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					pistol_1 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Pistol level 2; it has the shortest timeline here, ending about 0.44 s after the press.
	/// </summary>
	public void usePistol_2()
	{
		if(!Skill_2_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					pistol_2 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	/// <summary>
	/// Pistol level 3; AttackType 8, with its cost charged at 0.7.
	/// </summary>
	public void usePistol_3()
	{
		if(!Skill_3_CD && !HC.attack && !HC.cooldownAttackBool)
		{
			if(!HC.roll && !HC.HJcd && !HC.damageTaken && !HC.ice && !HC.Dead && !HC.UseMagic && !HC.kickDown)
			{
				if(HS.stamina > 0)
				{
					pistol_3 = true;
					HC.UseMagic = true;
					rot();
				}
				else
				{
					HS.canvas.GetComponent<CanvScript>().StaminaLow();
				}
			}
		}
	}

	//ТАЙМЕРЫ
	private void SKILL_1_COOLDOWN()
	{
		// Raising the flag blocks every level-1 Use method until the drain in Update lowers it.
		// Calling this while slot 1 is already cooling down only shows the images again without
		// refilling them, so the current cooldown is not extended.
		Skill_1_CD = true;
		// All sixteen rune images are shown, not just the equipped rune's, matching the single
		// Skill_1_CD flag shared by the whole slot.
		FireSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		iceSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		lightningSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		PoisSwordRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);

		fireHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		iceHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		lightningHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		earthHammerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);

		fireDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		iceDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		lightningDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		bloodDaggerRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);

		fireSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		iceSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		lightningSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
		LaserSpearRune.GetComponent<runeScript>().Skill_1_CooldownImage.gameObject.SetActive(true);
	}

	private void SKILL_2_COOLDOWN()
	{
		// Slot-2 counterpart, with the same shared flag and sixteen images.
		Skill_2_CD = true;
		FireSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		iceSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		lightningSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		PoisSwordRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);

		fireHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		iceHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		lightningHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		earthHammerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);

		fireDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		iceDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		lightningDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		bloodDaggerRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);

		fireSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		iceSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		lightningSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
		LaserSpearRune.GetComponent<runeScript>().Skill_2_CooldownImage.gameObject.SetActive(true);
	}

	private void SKILL_3_COOLDOWN()
	{
		// Slot-3 counterpart; it is also what stops the repeated trigger requests from starting a
		// new level-3 cast.
		Skill_3_CD = true;
		FireSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		iceSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		lightningSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		PoisSwordRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);

		fireHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		iceHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		lightningHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		earthHammerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);

		fireDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		iceDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		lightningDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		bloodDaggerRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);

		fireSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		iceSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		lightningSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
		LaserSpearRune.GetComponent<runeScript>().Skill_3_CooldownImage.gameObject.SetActive(true);
	}

//=============================
//Авто-офф любой атаки
	public void OffMagic()
	{
		// Cancels whatever timeline is running: UseMagic and every level flag drop at once, so
		// Update stops advancing attackAnim for them. HC.attackAnim, the Animator's AttackType,
		// the slot cooldowns and the follower references are left as they are. Fetches
		// HeroController with GetComponent rather than HC, so it also works before Start has
		// cached HC.
		GetComponent<HeroController>().UseMagic = false;

		FireSword_1 = false;
		FireSword_2 = false;
		FireSword_3 = false;
		IceSword_1 = false;
		IceSword_2 = false;
		IceSword_3 = false;
		LightningSword_1 = false;
		LightningSword_2 = false;
		LightningSword_3 = false;
		PoisSword_1 = false;
		PoisSword_2 = false;
		PoisSword_3 = false;

		FireHammer_1 = false;
		FireHammer_2 = false;
		FireHammer_3 = false;
		IceHammer_1 = false;
		IceHammer_2 = false;
		IceHammer_3 = false;
		LightningHammer_1 = false;
		LightningHammer_2 = false;
		LightningHammer_3 = false;
		EarthHammer_1 = false;
		EarthHammer_2 = false;
		EarthHammer_3 = false;

		FireDagger_1 = false;
		FireDagger_2 = false;
		FireDagger_3 = false;
		iceDagger_1 = false;
		iceDagger_2 = false;
		iceDagger_3 = false;
		LightningDagger_1 = false;
		LightningDagger_2 = false;
		LightningDagger_3 = false;
		bloodDagger_1 = false;
		bloodDagger_2 = false;
		bloodDagger_3 = false;

		fireSpear_1 = false;
		fireSpear_2 = false;
		fireSpear_3 = false;
		iceSpear_1 = false;
		iceSpear_2 = false;
		iceSpear_3 = false;
		lightningSpear_1 = false;
		lightningSpear_2 = false;
		lightningSpear_3 = false;
		LaserSpear_1 = false;
		LaserSpear_2 = false;
		LaserSpear_3 = false;

		pistol_1 = false;
		pistol_2 = false;
		pistol_3 = false;

		//sound
		sound_1 = false;
		// Clearing the shared latches keeps the next cast from skipping its sound, spawn or cost
		// steps.
		sound_2 = false;
		sound_3 = false;
	}

	//rotation check
	private void rot()
	{
		// Faces the hero from the held direction: rightM gives rotation 0 and RotateLeft false.
		// The timelines read RotateLeft to mirror their offsets and velocities.
		if (HC.rightM)
		{
			transform.rotation = Quaternion.Euler(0,0,0);
			HC.RotateLeft = false;
		}
		// Checked after rightM, so if both are set the hero ends up facing left; with neither set,
		// the facing is left unchanged.
		if (HC.leftM)
		{
			transform.rotation = Quaternion.Euler(0,180,0);
			HC.RotateLeft = true;
		}
	}
}
