/*
 * Holds an enemy's health and its per-source damage multipliers, and turns hero weapon hits, spell
 * missiles and the kick-down skill into health loss, floating damage numbers, hit effects and
 * calls to whatever enemy controller components sit on the same object. Start scales health and
 * experience for NG+ and the multipliers for difficulty, then copies the multipliers into the
 * start* fields; the armor debuff, resetResists and GeldarSwitch all work against that copy.
 * OnTriggerEnter2D picks damage, missileDamage or kickDownDmg from the collider's tag and the
 * hero's state, and those paths end in instHealthBar and EnemyAgr. Update runs the stun, bleed and
 * armor-reduction timers and clears dmgCd, so one weapon swing lands once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every multiplier field is a percentage: a hit worth dmg deals dmg / 100 * multiplier, so 100 is
/// neutral, 130 takes 30% more and 65 takes 35% less. health is not clamped anywhere in this class
/// and can fall below zero; the health &gt; 0 checks at the top of each damage path and in Update
/// are what stop further damage, debuff ticks and effects once it does.
/// </summary>
public class EnemyStats : MonoBehaviour {

    /// <summary>
    /// Percent multipliers set in the Inspector, one per damage source. The //0 to //10 marks
    /// beside them are only an ordering; the integer codes passed to damage and missileDamage
    /// follow their own mapping, for example missile code 5 reads OTHER_damage and melee code 1
    /// reads SWORD_damage. Start rescales them for difficulty, debuff type 3 raises them, and
    /// resetResists puts them back to the start* copies.
    /// </summary>
    [Header("ПОЛУЧЕНИЕ УРОНА")]
    public float SWORD_damage = 100;//0
    public float HAMMER_damage = 100;//1
    public float DAGGER_damage = 100;//2
    public float SPEAR_damage = 100;//3
    public float FIRE_damage = 100;//4
    public float ICE_damage = 100;//5
    public float LIGHTNING_damage = 100;//6
    public float POISON_damage = 100;//7
    public float OTHER_damage = 100;//8
    public float BLOOD_damage = 100;//9
    public float LASER_damage = 100;//10

    /// <summary>
    /// Must be assigned before Start runs: Start reads HeroController and HeroStats from it, and
    /// almost every method uses those cached references or calls GetComponent on hero again without
    /// a null check.
    /// </summary>
    public GameObject hero;
    /// <summary>
    /// health is the live value every damage path subtracts from; maxHealth is copied from it once,
    /// after NG+ scaling, and is used as the health bar's maximum and as the base of the kick-down
    /// 20% threshold.
    /// </summary>
    public float health;
    public float maxHealth;
    /// <summary>
    /// Applied once when the NG+ key exists; from NG+ level 3 it is first multiplied by the level
    /// minus one, so 1.5 at level 4 becomes 4.5 before it scales health.
    /// </summary>
    public float health_NG_Multiplier;
    public string enemyKey;

    /// <summary>
    /// Anchor for damage numbers when no weapon position applies: bleed ticks, kick-down hits and
    /// missiles flagged with damagePosition; missile code 8 takes only its x.
    /// </summary>
    public Transform DamagePosition;

    /// <summary>
    /// When true, the plain weapon part of punch, sword, hammer, dagger and spear hits is skipped,
    /// as are the stun, bleed and armor procs and all kick-down damage, but rune damage on weapons
    /// and every missile still land. GeldarSwitch turns it on in phase 3.
    /// </summary>
    public bool ghost;
    /// <summary>
    /// Blocks only the hammer stun proc; every other effect of a hammer hit still applies.
    /// </summary>
    public bool dontStun;
    /// <summary>
    /// Blocks only the dagger bleed proc; rune and base dagger damage still apply.
    /// </summary>
    public bool totem;

    [Header("БЕСТИАРИЙ")]
    public int enemyID;
    /// <summary>
    /// Optional bestiary entries; enemySave and enemyLoad skip any of these three that are null,
    /// and each one that is set must carry an EnemyBestiary component.
    /// </summary>
    public Button bestiaryButton;
    /// <summary>
    /// Experience value, scaled once by Exp_NG_Multiplier under the same NG+ rule as health.
    /// </summary>
    public float giveExp;
    public float Exp_NG_Multiplier;
    public Text trophyText_1;
    public Text trophyText_2;

    /// <summary>
    /// Baseline copies of the multipliers taken at the end of Start and of GeldarSwitch, after
    /// difficulty scaling. The armor debuff computes its raised values from these rather than from
    /// the live fields, so repeated procs replace instead of compounding, and resetResists restores
    /// them.
    /// </summary>
    private float startSWORD; // 0
    private float startHAMMER; // 1
    private float startDAGGER; // 2
    private float startSPEAR; // 3
    private float startFIRE; // 4
    private float startICE; // 5
    private float startLIGHTNING; // 6
    private float startPOISON; // 7
    private float startOTHER; // 8
    private float startBLOOD; // 9
    private float startLASER; // 10

    [Header("ДЕБАФФЫ")]
    public GameObject CommonEnemy;
    public Transform HealthBarPosition;
    public Transform DebuffPosition;
    /// <summary>
    /// healthBar is the prefab; currentHealthBar holds the single instance made lazily by
    /// instHealthBar on the first hit and reused afterwards.
    /// </summary>
    public GameObject healthBar;
    public GameObject currentHealthBar;
    /// <summary>
    /// Debuff prefabs spawned at DebuffPosition by debuff; each instance gets a barEnemy whose
    /// enemy field points back at this object.
    /// </summary>
    public GameObject stunEffect;
    public GameObject bleedEffect;
    public GameObject minusArmorEffect;
    /// <summary>
    /// At most one of stun, bleeding and armorReduce is true at a time: every branch of debuff
    /// clears the other two, because all three share debuffTimer and debuffDuration.
    /// </summary>
    public bool stun;
    public bool bleeding;
    /// <summary>
    /// Per-tick bleed amount before resistance, computed by debuff type 2 from the hero's damage
    /// and weapon perk; each tick in Update scales it by BLOOD_damage.
    /// </summary>
    float bleedDamage;
    float bleedTimer;
    public bool armorReduce;
    /// <summary>
    /// Shared by all three debuffs; debuff resets it to zero and sets debuffDuration whenever a new
    /// debuff starts.
    /// </summary>
    float debuffTimer;
    float debuffDuration;

    HeroController heroCont;
    HeroStats heroStat;

    Transform weapPos;

    /// <summary>
    /// Set true at the end of every accepted damage call and cleared by Update once
    /// heroCont.attackAnim is 0.1 or lower; while true, OnTriggerEnter2D ignores Weapon colliders,
    /// so a swing whose collider enters more than once still lands one hit. Missiles and kick-down
    /// do not read it.
    /// </summary>
    public bool dmgCd;
    /// <summary>
    /// Guards the NG+ block shared by Start and ngPlusHealth so health and giveExp are scaled once,
    /// whichever of the two runs first.
    /// </summary>
    bool oneNG;

    //read and cleared by EliteWarCont
    public float percentToHeroDamage;
    public bool shock, lighting, burning, slow;
    public float shockTimer, shockDmginTime, lightingTimer, lightingDmgDelay, burningTimer, burningDmginTime, slowTimer;
    public System.Collections.Generic.List<float> shockList = new System.Collections.Generic.List<float>();
    public GameObject shockEffects, lightingEffect, burningEffect, slowEffect;
    public float EnemySpeed, originalSpeed;

    // Use this for initialization
    void Start() {
        // Cached once here; Update and every damage path dereference these without checks, so a
        // hero without HeroController or HeroStats fails on the first frame.
        heroCont = hero.GetComponent<HeroController>();
        heroStat = hero.GetComponent<HeroStats>();
        // Same block as ngPlusHealth. With the NG+ key present, a level below 3 multiplies health
        // by health_NG_Multiplier as set, while level 3 or more first multiplies that multiplier
        // by level minus one. Example: health 200, multiplier 1.5, NG+ 4 gives 4.5 and health 900;
        // NG+ 2 gives 300. Without the key health is untouched. maxHealth is captured afterwards
        // either way.
        if (!oneNG) {
            if (PlayerPrefs.HasKey("NG+")) {
                if (PlayerPrefs.GetInt("NG+") >= 3) {
                    health_NG_Multiplier *= PlayerPrefs.GetInt("NG+") - 1;
                    Exp_NG_Multiplier *= PlayerPrefs.GetInt("NG+") - 1;
                }
                health *= health_NG_Multiplier;
                giveExp *= Exp_NG_Multiplier;
            }
            maxHealth = health;
            oneNG = true;
        }
        //ОТРАБОТКА СЛОЖНОСТИ
        if (PlayerPrefs.GetInt("Diff") == 1) {
            // PlayerPrefs.GetInt returns 0 for a missing key, so only a stored Diff of 1 or 3
            // changes anything. Diff 1 raises every multiplier by 30%: SWORD_damage 100 becomes
            // 130, and 80 becomes 104.
            SWORD_damage = SWORD_damage / 100 * 130;
            HAMMER_damage = HAMMER_damage / 100 * 130;
            DAGGER_damage = DAGGER_damage / 100 * 130;
            SPEAR_damage = SPEAR_damage / 100 * 130;
            FIRE_damage = FIRE_damage / 100 * 130;
            ICE_damage = ICE_damage / 100 * 130;
            LIGHTNING_damage = LIGHTNING_damage / 100 * 130;
            POISON_damage = POISON_damage / 100 * 130;
            OTHER_damage = OTHER_damage / 100 * 130;
            BLOOD_damage = BLOOD_damage / 100 * 130;
            LASER_damage = LASER_damage / 100 * 130;
        }
        // Diff 3 cuts every multiplier to 65% of its value: 100 becomes 65, and 80 becomes 52.
        // Other Diff values leave the Inspector values as they are.
        if (PlayerPrefs.GetInt("Diff") == 3) {
            SWORD_damage = SWORD_damage / 100 * 65;
            HAMMER_damage = HAMMER_damage / 100 * 65;
            DAGGER_damage = DAGGER_damage / 100 * 65;
            SPEAR_damage = SPEAR_damage / 100 * 65;
            FIRE_damage = FIRE_damage / 100 * 65;
            ICE_damage = ICE_damage / 100 * 65;
            LIGHTNING_damage = LIGHTNING_damage / 100 * 65;
            POISON_damage = POISON_damage / 100 * 65;
            OTHER_damage = OTHER_damage / 100 * 65;
            BLOOD_damage = BLOOD_damage / 100 * 65;
            LASER_damage = LASER_damage / 100 * 65;
        }

        // The snapshot is taken after difficulty scaling, so the armor debuff and resetResists
        // work from the scaled values; any multiplier change made before this point becomes part
        // of the baseline.
        startSWORD = SWORD_damage;//0
        startHAMMER = HAMMER_damage;//1
        startDAGGER = DAGGER_damage;//2
        startSPEAR = SPEAR_damage;//3
        startFIRE = FIRE_damage;//4
        startICE = ICE_damage;//5
        startLIGHTNING = LIGHTNING_damage;//6
        startPOISON = POISON_damage;//7
        startOTHER = OTHER_damage;//8
        startBLOOD = BLOOD_damage;//9
        startLASER = LASER_damage;//10
    }

    // Update is called once per frame
    void Update() {
        // Runs every frame regardless of health, before the debuff checks, so the melee cooldown
        // opens as soon as the hero's attackAnim value drops to 0.1 or below.
        if (heroCont.attackAnim <= 0.1) {
            dmgCd = false;
        }
        // Debuff timers advance only while the enemy is alive; once health is zero or less the
        // flags stay as they were and no more bleed ticks occur.
        if (health > 0) {
            if (stun) {
                // Stun only counts down; nothing here changes health. Any stun behavior lives in
                // whatever reads the stun flag.
                debuffTimer += Time.deltaTime;
                if (debuffTimer >= debuffDuration) {
                    stun = false;
                    debuffTimer = 0;
                }
            }

            // Bleed advances two clocks: debuffTimer for total duration and bleedTimer for the
            // half-second tick interval.
            if (bleeding) {
                debuffTimer += Time.deltaTime;
                bleedTimer += Time.deltaTime;
                // Ticks once bleedTimer reaches 0.5 s and then resets it to zero rather than
                // subtracting 0.5, so the part of the frame past the threshold is dropped. With
                // bleedDamage 4 and a 3 s duration this gives about six ticks.
                if (bleedTimer >= 0.5f) {
                    // BLOOD_damage is read at each tick: bleedDamage 4 with BLOOD_damage 100
                    // removes 4, with 130 removes 5.2, shown rounded as -5.
                    float bldDamage = bleedDamage / 100 * BLOOD_damage;
                    health -= bldDamage;
                    // Bleed numbers appear at DamagePosition because there is no weapon position
                    // for a timed tick; like every floating number here, the text is parented
                    // under the parent of the world canvas's Obj_1.
                    Text bldDmgText = Instantiate(heroCont.DamageText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    bldDmgText.text = "-" + Mathf.RoundToInt(bldDamage);
                    // Refreshes the bar after each tick so the slider and any CommonEnemy stay in
                    // step with bleed damage.
                    instHealthBar();
                    bleedTimer = 0;
                }
                // Expiry is checked after the tick, so a tick due in the same frame still lands
                // before bleeding ends.
                if (debuffTimer >= debuffDuration) {
                    bleeding = false;
                    debuffTimer = 0;
                }
            }

            // Armor reduction only counts down here; its effect is the raised multipliers written
            // by debuff type 3.
            if (armorReduce) {
                debuffTimer += Time.deltaTime;
                if (debuffTimer >= debuffDuration) {
                    armorReduce = false;
                    // Expiry must restore the multipliers because debuff type 3 overwrote them;
                    // stun and bleed expiry need no reset because their debuff calls already reset
                    // resists when they began.
                    resetResists();
                    debuffTimer = 0;
                }
            }
        }
    }
    /// <summary>
    /// Routes a 2D trigger contact by tag. Weapon colliders, outside the dmgCd window, become a
    /// damage call whose code follows the hero's attack type: Punch 0, Sword 1, Hammer 2, Dagger 3,
    /// Spear 4. Missile colliders become a missileDamage or kickDownDmg call driven by their
    /// SpellDamage. Any collider carrying FireSwordSkill_2 is checked last regardless of tag. The
    /// tag checks are independent ifs, so one contact takes at most one of the two tag branches.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col) {
        //НАНЕСЕНИЕ УРОНА ОРУЖИЕМ || ДАМАГ С ЛУЧАЕМ
        if (col.tag == "Weapon" && !dmgCd) {
            //IMPACT
            if (heroCont.type == HeroController.AttackType.Punch) {
                // weapPos is stored before calling damage because damage reads it for the position
                // of numbers and the hit effect instead of taking a position argument.
                weapPos = col.transform;
                // The hero's raw damage is passed unscaled; damage applies difficulty or the
                // weapon multiplier itself.
                damage(heroStat.damage, 0);
            }
            //SWORD DMG
            if (heroCont.type == HeroController.AttackType.Sword) {
                // The sword takes its position from the collider's LinkToObjects Obj_1 rather than
                // the collider's own transform, so a sword collider without LinkToObjects fails
                // here.
                weapPos = col.GetComponent<LinkToObjects>().Obj_1.transform;
                damage(heroStat.damage, 1);
            }
            //HAMMER DMG
            if (heroCont.type == HeroController.AttackType.Hammer) {
                weapPos = col.transform;
                damage(heroStat.damage, 2);
            }
            //DAGGER DMG
            if (heroCont.type == HeroController.AttackType.Dagger) {
                weapPos = col.transform;
                damage(heroStat.damage, 3);
            }
            //SPEAR DMG
            if (heroCont.type == HeroController.AttackType.Spear) {
                weapPos = col.transform;
                damage(heroStat.damage, 4);
            }
        }
        //НАНЕСЕНИЕ УРОНА MISSILE
        if (col.tag == "Missile") {
            // dst decides whether missileDamage tells the spell to destroy itself; it is set only
            // for destroy or onlyEnemy missiles and only while this enemy is alive.
            bool dst = false;
            // GetComponent<SpellDamage> is looked up repeatedly; a collider tagged Missile must
            // carry SpellDamage or every check below fails.
            if (col.GetComponent<SpellDamage>().type == SpellDamage.MissileType.destroy || col.GetComponent<SpellDamage>().type == SpellDamage.MissileType.onlyEnemy) {
                if (health > 0) {
                    dst = true;
                }
            }
            //SPELL DAMAGE
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Pure && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                // Without damagePosition the missile's own transform becomes weapPos and numbers
                // appear where it hit; with it, weapPos is left as it was and missileDamage places
                // numbers at DamagePosition instead.
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    // Pure spells use code 0, which in missileDamage scales the raw damage by
                    // difficulty rather than by any multiplier field.
                    missileDamage(col.GetComponent<SpellDamage>().damage, 0, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 0, true, dst, col.GetComponent<SpellDamage>());
                }
                // The spell's DamageSound plays once per matching hit, after whichever
                // damagePosition branch ran.
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            // Each damageType check is a separate if; since a SpellDamage has one damageType, at
            // most one of them runs per contact, and each skips spells already marked destroyed
            // and dead enemies. Codes passed on: Pure 0, Fire 1, Ice 2 or 8, Lightning 3, Poison
            // 4, Earth 5, Blood 6, Laser 7.
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Fire && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 1, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 1, true, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Ice && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                // Ordinary ice spells follow the usual damagePosition choice with code 2.
                if (!col.GetComponent<SpellDamage>().SpearIce_1) {
                    if (!col.GetComponent<SpellDamage>().damagePosition) {
                        weapPos = col.transform;
                        missileDamage(col.GetComponent<SpellDamage>().damage, 2, false, dst, col.GetComponent<SpellDamage>());
                    }
                    if (col.GetComponent<SpellDamage>().damagePosition) {
                        missileDamage(col.GetComponent<SpellDamage>().damage, 2, true, dst, col.GetComponent<SpellDamage>());
                    }
                }
                // SpearIce_1 spells ignore damagePosition and use code 8, which places the number
                // at DamagePosition's x and the missile's y, so weapPos is set to the missile
                // first.
                if (col.GetComponent<SpellDamage>().SpearIce_1) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 8, false, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Lightning && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 3, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 3, true, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Poison && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 4, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 4, true, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Earth && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 5, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 5, true, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Blood && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 6, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 6, true, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Laser && !col.GetComponent<SpellDamage>().destroyed && health > 0) {
                if (!col.GetComponent<SpellDamage>().damagePosition) {
                    weapPos = col.transform;
                    missileDamage(col.GetComponent<SpellDamage>().damage, 7, false, dst, col.GetComponent<SpellDamage>());
                }
                if (col.GetComponent<SpellDamage>().damagePosition) {
                    missileDamage(col.GetComponent<SpellDamage>().damage, 7, true, dst, col.GetComponent<SpellDamage>());
                }
                hero.GetComponent<HeroController>().play(col.GetComponent<SpellDamage>().DamageSound);
            }
            //KICK DOWN SKILL
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.kickDown && health > 0) {
                // Kick-down ignores the spell's destroyed flag, dst and the spell's own damage
                // value; the amount comes from heroCont.kickDownDamage.
                kickDownDmg(heroCont.kickDownDamage);
            }
        }
        //ОГНЕННЫЙ СЛЕД
        if (col.GetComponent<FireSwordSkill_2>() && health > 0 && col.GetComponent<FireSwordSkill_2>().hamLight_1) {
            // Runs for any collider carrying FireSwordSkill_2 whose hamLight_1 is set, while this
            // enemy is alive, independent of the collider's tag.
            col.GetComponent<FireSwordSkill_2>().hamL_2();
        }
    }


    /// <summary>
    /// Applies one melee hit of code 0 to 4, only while the enemy is alive and heroCont.attack is
    /// true; otherwise nothing happens and dmgCd stays as it was. HeroStats.isEquip_1 picks the
    /// slot: true reads Weapon_1 and Runes_1, false Weapon_2 and Runes_2. A hit may subtract base
    /// weapon damage, one rune's elemental damage and start a debuff, shows a number for each part,
    /// then spawns one hit effect, refreshes the health bar, sets dmgCd and notifies controllers
    /// through EnemyAgr type 1.
    /// </summary>
    public void damage(float dmg, int dmgType) {
        if (health > 0 && heroCont.attack) {
            // effectObject is the hero's hit effect prefab; efScale starts at 3 and is raised by
            // crits and procs; ColorChoise 0 leaves the effect's colour untouched; hHitAnim stays
            // -1 for an unknown code and is passed to EnemyAgr as DM.
            GameObject effectObject = heroStat.dmgEffect;
            float efScale = 3;
            int ColorChoise = 0;
            int hHitAnim = -1;
            //КУЛАК
            if (dmgType == 0 && !ghost) {
                // Punch reads no multiplier field; difficulty is applied straight to dmg. dmg 40
                // deals 40 normally, 52 under Diff 1 and 26 under Diff 3. A ghost takes nothing,
                // and no number or sound is produced for it.
                float damageCalc = dmg;
                //СЛОЖНОСТЬ
                if (PlayerPrefs.GetInt("Diff") == 1) {
                    damageCalc = dmg / 100 * 130;
                }
                if (PlayerPrefs.GetInt("Diff") == 3) {
                    damageCalc = dmg / 100 * 65;
                }
                // Each weapon code sets its own hHitAnim value, which reaches enemy controllers as
                // the DM argument of DMG.
                hHitAnim = 13;
                health -= damageCalc;
                // Base numbers are placed at weapPos, the point stored by OnTriggerEnter2D just
                // before this call.
                Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                //ЗВУК УДАРА
                heroCont.play(heroCont.PunchDamage);
            }
            //МЕЧ
            if (dmgType == 1) {
                // Sword order: base hit or crit first, then the rune of the active slot; the sword
                // has no debuff proc.
                hHitAnim = 40;
                //МЕЧ 1
                if (hero.GetComponent<HeroStats>().isEquip_1) {
                    //ЗВУК УДАРА
                    if (!ghost) {
                        // Random.Range with int arguments excludes the upper bound, so the roll is
                        // 0 to 100. A crit happens when the roll is at or below perkChance:
                        // perkChance 20 crits on 21 of 101 outcomes, perkChance 0 still crits on a
                        // roll of 0, and 100 or more always crits.
                        int critChance = Random.Range(0, 101);
                        if (critChance > heroStat.Weapon_1.GetComponent<Equipment>().perkChance) {
                            // Normal sword hit: dmg 40 with SWORD_damage 130 deals 52.
                            float damageCalc = dmg / 100 * SWORD_damage;
                            health -= damageCalc;
                            Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                            currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        } else {
                            // Crit: perkDamage is a percent of dmg applied before the multiplier,
                            // so dmg 40, perkDamage 250 and SWORD_damage 100 deal 40 / 100 * 250 /
                            // 100 * 100 = 100. The hit effect grows to 5.5.
                            efScale = 5.5f;
                            //КРИТИЧЕСКИЙ УДАР
                            float damageCalc = (dmg / 100 * heroStat.Weapon_1.GetComponent<Equipment>().perkDamage) / 100 * SWORD_damage;
                            health -= damageCalc;
                            Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                            // Russian, Ukrainian and Belarusian system languages get "- N (КРИТ)"
                            // with a space after the minus; all others get "-N (CRIT)".
                            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                                currTextDmg.text = "- " + Mathf.RoundToInt(damageCalc) + " (КРИТ)";
                            } else {
                                currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc) + " (CRIT)";
                            }
                        }
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.SwordDamage);
                    }
                    //РУНЫ НА МЕЧ | ОГОНЬ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        // Rune damage ignores dmg and ghost: runes / 100 * runeMultiplier / 100 *
                        // FIRE_damage, evaluated left to right. runes 50, runeMultiplier 120 and
                        // FIRE_damage 100 give 60. The rune counts only if the slot holds one
                        // whose WeaponType is SwordRune, so a rune made for another weapon type
                        // does nothing on a sword hit.
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        // Rune numbers are offset by 2.5 in x and 1.75 in y from weapPos so they
                        // do not sit on top of the base number.
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        // Records which tint to apply to the hit effect after all damage parts; a
                        // slot holds one rune, so one rune check matches per hit.
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НА МЕЧ | ЛЕД
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА МЕЧ | МОЛНИЯ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА МЕЧ | ПАРАЗИТ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        // The sword's UniqueRune is scaled by POISON_damage, shown with PoisonText
                        // and tints with ColorChoise 4.
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * POISON_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.PoisonText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 4;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                }
                //МЕЧ 2
                if (!hero.GetComponent<HeroStats>().isEquip_1) {
                    //ЗВУК УДАРА
                    if (!ghost) {
                        // Second slot: the same roll, crit and rune logic, reading Weapon_2 and
                        // Runes_2.
                        int critChance = Random.Range(0, 101);
                        if (critChance > heroStat.Weapon_2.GetComponent<Equipment>().perkChance) {
                            float damageCalc = dmg / 100 * SWORD_damage;
                            health -= damageCalc;
                            Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                            currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        } else {
                            efScale = 5.5f;
                            //КРИТИЧЕСКИЙ УДАР
                            float damageCalc = (dmg / 100 * heroStat.Weapon_2.GetComponent<Equipment>().perkDamage) / 100 * SWORD_damage;
                            health -= damageCalc;
                            Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                                currTextDmg.text = "- " + Mathf.RoundToInt(damageCalc) + " (КРИТ)";
                            } else {
                                currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc) + " (CRIT)";
                            }
                        }
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.SwordDamage);
                    }
                    //РУНЫ НА МЕЧ | ОГОНЬ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НА МЕЧ | ЛЕД
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА МЕЧ | МОЛНИЯ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА МЕЧ | ПАРАЗИТ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SwordRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * POISON_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.PoisonText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 4;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                }
            }
            //МОЛОТ
            if (dmgType == 2) {
                // Hammer order: stun roll, then rune, then base hammer damage; efScale starts at
                // 4.5 for every hammer hit.
                hHitAnim = 70;
                efScale = 4.5f;
                //МОЛОТ 1
                if (hero.GetComponent<HeroStats>().isEquip_1) {
                    //РУНЫ НАМОЛОТ
                    int critChance = Random.Range(0, 101);
                    // Stun needs the roll at or below perkChance, a non-ghost and dontStun off. If
                    // the enemy is already stunned, debuff does nothing but the effect still grows
                    // to 9.
                    if (critChance <= heroStat.Weapon_1.GetComponent<Equipment>().perkChance && !ghost && !dontStun) {
                        // Starting a stun resets resists and cancels armor reduction, so the base
                        // hammer damage later in this same call uses the baseline HAMMER_damage.
                        debuff(0, heroStat.Weapon_1.GetComponent<Equipment>().perkDuration, 1);
                        efScale = 9;
                    }

                    //РУНЫ НА МОЛОТ | ОГОНЬ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        // Same rune formula as the sword, gated on HammerRune; runes 50,
                        // runeMultiplier 120, FIRE_damage 130 give 78.
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НА МОЛОТ | ЛЕД
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА МОЛОТ | МОЛНИЯ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА МОЛОТ | ЗЕМЛЯ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        // The hammer's UniqueRune is scaled by OTHER_damage, shown with EarthText
                        // and tints with ColorChoise 5.
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * OTHER_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.EarthText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 5;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.EarthDamage);
                    }
                } else {
                    //МОЛОТ 2
                    //РУНЫ НАМОЛОТ
                    int critChance = Random.Range(0, 101);
                    // Second slot: same stun rule reading Weapon_2's perkChance and perkDuration.
                    if (critChance <= heroStat.Weapon_2.GetComponent<Equipment>().perkChance && !ghost && !dontStun) {
                        efScale = 9;
                        debuff(0, heroStat.Weapon_2.GetComponent<Equipment>().perkDuration, 1);
                    }
                    //РУНЫ НА МОЛОТ | ОГОНЬ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НА МОЛОТ | ЛЕД
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА МОЛОТ | МОЛНИЯ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА МОЛОТ | ЗЕМЛЯ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.HammerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * OTHER_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.EarthText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 5;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.EarthDamage);
                    }
                }
                //ЗВУК УДАРА
                if (!ghost) {
                    // Base hammer damage comes last, so it sees any reset done by a stun this hit:
                    // with armor reduction having raised HAMMER_damage from 100 to 125, a stunning
                    // hit with dmg 40 deals 40, not 50.
                    float damageCalc = dmg / 100 * HAMMER_damage;
                    health -= damageCalc;
                    Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                    heroCont.play(heroCont.HammerDamage);
                }
            }
            //КИНЖАЛ
            if (dmgType == 3) {
                // Dagger: hHitAnim 29 and a smaller effect of 2.5; order is bleed roll, rune, then
                // base dagger damage.
                hHitAnim = 29;
                efScale = 2.5f;
                //КИНЖАЛ 1
                if (hero.GetComponent<HeroStats>().isEquip_1) {
                    //РУНЫ НАДАГГЕР
                    int critChance = Random.Range(0, 101);
                    // Bleed needs the roll at or below perkChance, a non-ghost and totem off.
                    // Unlike stun it refreshes a running bleed, restarting its duration and
                    // recomputing bleedDamage.
                    if (critChance <= heroStat.Weapon_1.GetComponent<Equipment>().perkChance && !ghost && !totem) {
                        efScale = 4.5f;
                        // Starting bleed resets resists, so any armor-reduction bonus is gone
                        // before the rune and base dagger damage of this same hit are computed.
                        debuff(0, heroStat.Weapon_1.GetComponent<Equipment>().perkDuration, 2);
                    }
                    //РУНЫ НА КИНЖАЛ | ОГОНЬ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НА ОПАСНЫЙ КИНЖАЛ | ЛЕД
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА ИЗЯЩНЫЙ КИНЖАЛ | МОЛНИЯ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА ТОТЕМИЧЕСКИЙ КИНЖАЛ | КРОВЬ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        // The dagger's UniqueRune is scaled by BLOOD_damage, shown with the plain
                        // DamageText and tints with ColorChoise 6.
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * BLOOD_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.DamageText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 6;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.BloodDamage);
                    }
                } else {
                    //КИНЖАЛ 2
                    //РУНЫ НАДАГГЕР
                    int critChance = Random.Range(0, 101);
                    if (critChance <= heroStat.Weapon_2.GetComponent<Equipment>().perkChance && !ghost && !totem) {
                        efScale = 4.5f;
                        debuff(0, heroStat.Weapon_2.GetComponent<Equipment>().perkDuration, 2);
                    }
                    //РУНЫ НА КИНЖАЛ | ОГОНЬ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НА ОПАСНЫЙ КИНЖАЛ | ЛЕД
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА ИЗЯЩНЫЙ КИНЖАЛ | МОЛНИЯ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА ТОТЕМИЧЕСКИЙ КИНЖАЛ | КРОВЬ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * BLOOD_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.DamageText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 6;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.BloodDamage);
                    }
                }
                //ЗВУК УДАРА
                if (!ghost) {
                    // Base dagger damage: dmg 40 with DAGGER_damage 65 deals 26.
                    float damageCalc = dmg / 100 * DAGGER_damage;
                    health -= damageCalc;
                    Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                    heroCont.play(heroCont.DaggerDamage);
                }
            }
            //КОПЬЕ
            if (dmgType == 4) {
                // Spear: hHitAnim 47, effect 3; order is armor proc, rune, then base spear damage.
                hHitAnim = 47;
                efScale = 3;
                //КОПЬЕ 1
                if (hero.GetComponent<HeroStats>().isEquip_1) {
                    //РУНЫ НАКОПЬЕ
                    int critChance = Random.Range(0, 101);
                    // The armor proc is blocked only by ghost; it passes the weapon's perkDamage
                    // as the percent increase.
                    if (critChance <= heroStat.Weapon_1.GetComponent<Equipment>().perkChance && !ghost) {
                        efScale = 5.5f;
                        // Because the proc runs before rune and base damage, the proccing hit
                        // already uses the raised multipliers: SPEAR start 100 with perkDamage 25
                        // gives 125, so dmg 40 deals 50.
                        debuff(heroStat.Weapon_1.GetComponent<Equipment>().perkDamage, heroStat.Weapon_1.GetComponent<Equipment>().perkDuration, 3);
                    }


                    //РУНЫ НА БАРТАГ | ОГОНЬ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НААРТАГ | ЛЕД
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА АРДЕРБ | МОЛНИЯ
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА КМЕНЕБЕТ | ЛАЗЕР
                    if (heroStat.Runes_1 != null && heroStat.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        // The spear's UniqueRune is scaled by LASER_damage, shown with LaserText
                        // and tints with ColorChoise 7.
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_1.GetComponent<Equipment>().runeMultiplier / 100 * LASER_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LaserText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 7;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LaserDamage);
                    }
                } else {
                    //КОПЬЕ 2
                    //РУНЫ НАКОПЬЕ
                    int critChance = Random.Range(0, 101);
                    if (critChance <= heroStat.Weapon_2.GetComponent<Equipment>().perkChance && !ghost) {
                        efScale = 5.5f;
                        debuff(heroStat.Weapon_2.GetComponent<Equipment>().perkDamage, heroStat.Weapon_2.GetComponent<Equipment>().perkDuration, 3);
                    }
                    //РУНЫ НА БАРТАГ | ОГОНЬ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.FireRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * FIRE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.BurningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 1;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.FireDamage);
                    }
                    //РУНЫ НААРТАГ | ЛЕД
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.IceRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * ICE_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 2;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.IceDamage);
                    }
                    //РУНЫ НА АРДЕРБ | МОЛНИЯ
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.LightningRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * LIGHTNING_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LightningText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 3;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LightningDamage);
                    }
                    //РУНЫ НА КМЕНЕБЕТ | ЛАЗЕР
                    if (heroStat.Runes_2 != null && heroStat.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.SpearRune && heroStat.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        float damageCalc = heroStat.runes / 100 * heroStat.Runes_2.GetComponent<Equipment>().runeMultiplier / 100 * LASER_damage;
                        health -= damageCalc;
                        Text currTextDmg = Instantiate(heroCont.LaserText, new Vector2(weapPos.position.x + 2.5f, weapPos.position.y + 1.75f), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                        ColorChoise = 7;
                        //ЗВУК УДАРА
                        heroCont.play(heroCont.LaserDamage);
                    }
                }
                //ЗВУК УДАРА
                if (!ghost) {
                    // Base spear damage, computed from SPEAR_damage as it stands after any armor
                    // proc earlier in this call.
                    float damageCalc = dmg / 100 * SPEAR_damage;
                    health -= damageCalc;
                    Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                    heroCont.play(heroCont.SpearDamage);
                }
            }

            //CreateEffectObject
            GameObject efDem = Instantiate(effectObject, weapPos.position, Quaternion.identity);
            // The effect is spawned at weapPos even when a ghost took no damage at all; x and y
            // share efScale and z is set to 0.
            efDem.transform.localScale = new Vector3(efScale, efScale, 0);
            //BaleeFlame
            if (ColorChoise == 1) {
                // Tints come from the hero's StatusBarScript, one colour per ColorChoise value 1
                // to 7; value 0 keeps the prefab's colour.
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().FireColor;
            }
            //Iceicle
            if (ColorChoise == 2) {
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().iceColor;
            }
            //Lightning
            if (ColorChoise == 3) {
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().LightningColor;
            }
            //Poison
            if (ColorChoise == 4) {
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().poisonColorDuration;
            }
            //Earth
            if (ColorChoise == 5) {
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().flameColorDuration;
            }
            //БАГРОВЫЙ ДАГ
            if (ColorChoise == 6) {
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().BloodColor;
            }
            //Laser
            if (ColorChoise == 7) {
                efDem.GetComponent<SpriteRenderer>().color = hero.GetComponent<StatusBarScript>().LaserColor;
            }
            //INSTANTIATE HP BAR
            instHealthBar();

            // Set after every accepted hit, including ghost hits that dealt nothing; Update clears
            // it when the attack animation value falls low enough.
            dmgCd = true;
            // Melee hits notify controllers with type 1 and the weapon's hHitAnim as DM.
            EnemyAgr(1, hHitAnim);
        }
    }

    /// <summary>
    /// Starts one of three mutually exclusive debuffs: 1 stun, 2 bleed, 3 armor reduction. Each
    /// active branch clears the other two flags, zeroes bleedTimer and debuffTimer and sets
    /// debuffDuration to time, so a new debuff replaces whatever was running, and plays TINKLE
    /// through the hero's HeroController. Any other debuffType value does nothing.
    /// </summary>
    public void debuff(float damage, float time, int debuffType) {
        // A running stun blocks a new one, so stun cannot be extended by another proc, unlike
        // bleed and armor reduction.
        if (debuffType == 1 && !stun) {
            // The stun marker is parented under the world canvas's Obj_1 parent and linked to this
            // enemy through barEnemy.
            GameObject stun_Obj = Instantiate(stunEffect, DebuffPosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            stun_Obj.GetComponent<barEnemy>().enemy = gameObject;
            // Clearing armorReduce here means Update will never run its expiry reset, which is why
            // resetResists follows below.
            armorReduce = false;
            bleeding = false;
            stun = true;
            bleedTimer = 0;
            debuffTimer = 0;
            // Duration comes from the weapon's perkDuration, counted by Update from zero.
            debuffDuration = time;
            resetResists();
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().TINKLE);
        }
        if (debuffType == 2) {
            // The bleed marker is spawned only when not already bleeding, so a refresh keeps the
            // existing one.
            if (!bleeding) {
                GameObject bleed_Obj = Instantiate(bleedEffect, DebuffPosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                bleed_Obj.GetComponent<barEnemy>().enemy = gameObject;
            }
            if (hero.GetComponent<HeroStats>().isEquip_1) {
                // bleedDamage is heroStat.damage / 100 * perkDamage of the active weapon: damage
                // 40 and perkDamage 10 give 4 per tick before BLOOD_damage.
                bleedDamage = (heroStat.damage / 100 * heroStat.Weapon_1.GetComponent<Equipment>().perkDamage);
            } else {
                bleedDamage = (heroStat.damage / 100 * heroStat.Weapon_2.GetComponent<Equipment>().perkDamage);
            }
            armorReduce = false;
            bleeding = true;
            stun = false;
            bleedTimer = 0;
            debuffTimer = 0;
            debuffDuration = time;
            resetResists();
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().TINKLE);
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().Bleeding);
        }
        if (debuffType == 3) {
            // The armor marker is spawned only when reduction is not already running, so a refresh
            // keeps the existing one.
            if (!armorReduce) {
                GameObject minusArmor_Obj = Instantiate(minusArmorEffect, DebuffPosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                minusArmor_Obj.GetComponent<barEnemy>().enemy = gameObject;
            }
            // The increase is a percent of the start values, not the current ones: start 100 with
            // damage 25 gives 125, and a second proc with 25 gives 125 again rather than 156.25. A
            // negative damage would lower the multipliers by the same rule.
            SWORD_damage = startSWORD + (startSWORD / 100 * damage);
            HAMMER_damage = startHAMMER + (startHAMMER / 100 * damage);
            DAGGER_damage = startDAGGER + (startDAGGER / 100 * damage);
            SPEAR_damage = startSPEAR + (startSPEAR / 100 * damage);
            FIRE_damage = startFIRE + (startFIRE / 100 * damage);
            ICE_damage = startICE + (startICE / 100 * damage);
            LIGHTNING_damage = startLIGHTNING + (startLIGHTNING / 100 * damage);
            POISON_damage = startPOISON + (startPOISON / 100 * damage);
            OTHER_damage = startOTHER + (startOTHER / 100 * damage);
            BLOOD_damage = startBLOOD + (startBLOOD / 100 * damage);
            LASER_damage = startLASER + (startLASER / 100 * damage);
            // No resetResists call is needed here because every multiplier was just rewritten from
            // its start value.
            armorReduce = true;
            bleeding = false;
            stun = false;
            bleedTimer = 0;
            debuffTimer = 0;
            // Duration restarts on each proc, so a stream of spear procs keeps the reduction
            // going.
            debuffDuration = time;
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().TINKLE);
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().minusArmor);
        }
    }

    /// <summary>
    /// Copies the start values back into all eleven multipliers; called when stun or bleed begins,
    /// when armor reduction expires, and from debuffOff.
    /// </summary>
    void resetResists() {
        SWORD_damage = startSWORD;
        HAMMER_damage = startHAMMER;
        DAGGER_damage = startDAGGER;
        SPEAR_damage = startSPEAR;
        FIRE_damage = startFIRE;
        ICE_damage = startICE;
        LIGHTNING_damage = startLIGHTNING;
        POISON_damage = startPOISON;
        OTHER_damage = startOTHER;
        BLOOD_damage = startBLOOD;
        LASER_damage = startLASER;
    }

    /// <summary>
    /// Applies one spell hit. dmgType codes: 0 raw dmg with difficulty scaling, 1 fire, 2 ice, 3
    /// lightning, 4 poison, 5 OTHER_damage with EarthText, 6 blood, 7 laser, 8 ice placed at
    /// DamagePosition's x and weapPos's y. dmgPos false places numbers at weapPos, which must
    /// already point at the missile; true uses DamagePosition. Unlike damage it ignores ghost,
    /// heroCont.attack and dmgCd, and leaves dmgCd unchanged.
    /// </summary>
    public void missileDamage(float dmg, int dmgType, bool dmgPos, bool DESTR, SpellDamage spellObj) {
        if (health > 0) {
            // DESTR comes from OnTriggerEnter2D's dst; the spell is told to destroy itself before
            // its damage is applied, using the dmg value the caller already read.
            if (DESTR) {
                spellObj.destr();
            }
            //FIRE
            if (dmgType == 0) {
                // Code 0 reads no multiplier: dmg 60 deals 60 normally, 78 under Diff 1 and 39
                // under Diff 3.
                float damageCalc = dmg;
                //СЛОЖНОСТЬ
                if (PlayerPrefs.GetInt("Diff") == 1) {
                    damageCalc = dmg / 100 * 130;
                }
                if (PlayerPrefs.GetInt("Diff") == 3) {
                    damageCalc = dmg / 100 * 65;
                }
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.DamageText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //FIRE
            if (dmgType == 1) {
                // Codes 1 to 7 scale by their field: dmg 60 with FIRE_damage 150 deals 90.
                float damageCalc = dmg / 100 * FIRE_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.BurningText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.BurningText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //ICE
            if (dmgType == 2) {
                float damageCalc = dmg / 100 * ICE_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.IceText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.IceText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //LIGHTNING
            if (dmgType == 3) {
                float damageCalc = dmg / 100 * LIGHTNING_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.LightningText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.LightningText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //POISON
            if (dmgType == 4) {
                float damageCalc = dmg / 100 * POISON_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.PoisonText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.PoisonText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //EARTH
            if (dmgType == 5) {
                float damageCalc = dmg / 100 * OTHER_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.EarthText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.EarthText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //BLOOD
            if (dmgType == 6) {
                // Blood spells have no dedicated text prefab here and use the plain DamageText.
                float damageCalc = dmg / 100 * BLOOD_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.DamageText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.DamageText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //LASER
            if (dmgType == 7) {
                float damageCalc = dmg / 100 * LASER_damage;
                health -= damageCalc;
                //DontPos
                if (!dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.LaserText, weapPos.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
                //DamagePos
                if (dmgPos) {
                    Text currTextDmg = Instantiate(heroCont.LaserText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                }
            }
            //ICE
            if (dmgType == 8) {
                // Code 8 uses ICE_damage like code 2; only the text position differs, mixing
                // DamagePosition's x with the missile's y.
                float damageCalc = dmg / 100 * ICE_damage;
                health -= damageCalc;
                Text currTextDmg = Instantiate(heroCont.IceText, new Vector2(DamagePosition.position.x, weapPos.position.y), Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
            }
            //INSTANTIATE HP BAR
            instHealthBar();
            // Spell hits notify controllers with type 2, which calls only AGR, so DM is irrelevant
            // here.
            EnemyAgr(2, 0);
        }
    }

    /// <summary>
    /// Deals kick-down damage with a flat bonus and its own difficulty rule, skipping ghosts and
    /// dead enemies. Normal: dmg + 20; Diff 1: dmg * 1.3 + 25; Diff 3: dmg * 0.65 + 15. With dmg 40
    /// that is 60, 77 or 41. No multiplier field is used, and dmgCd is neither read nor set.
    /// </summary>
    public void kickDownDmg(float dmg) {
        if (health > 0) {
            if (!ghost) {
                float damageCalc = dmg + 20;
                //СЛОЖНОСТЬ
                if (PlayerPrefs.GetInt("Diff") == 1) {
                    damageCalc = dmg / 100 * 130 + 25;
                }
                if (PlayerPrefs.GetInt("Diff") == 3) {
                    damageCalc = dmg / 100 * 65 + 15;
                }
                health -= damageCalc;
                // Placed at DamagePosition because there is no weapon transform for this skill.
                Text currTextDmg = Instantiate(heroCont.DamageText, DamagePosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                currTextDmg.text = "-" + Mathf.RoundToInt(damageCalc);
                heroCont.play(heroCont.PunchDamage);
                //INSTANTIATE HP BAR
                instHealthBar();
                // Only a heavy kick notifies controllers: the threshold is 20% of maxHealth, so
                // with maxHealth 300 a hit of 60 triggers EnemyAgr type 3 and 59 does not. With
                // maxHealth 0 every kick meets it.
                float perc = maxHealth / 100 * 20;
                if (damageCalc >= perc) {
                    EnemyAgr(3, 0);
                }
            }
        }
    }

    /////////////////////////////////////////
    /// ИНСТАНТ ХП БАРА //////////////
    /////////////////////////////////////////
    public void instHealthBar() {
        //Если у врага были подобъекты, то заменим хп барю
        if (CommonEnemy != null) {
            // Health flows one way: this enemy's value overwrites the other object's, so the last
            // one hit sets the shared value.
            CommonEnemy.GetComponent<EnemyStats>().health = health;
        }
        // The bar is created on the first hit, at HealthBarPosition under the world canvas's Obj_1
        // parent, and linked back through barEnemy; later calls reuse it.
        if (currentHealthBar == null) {
            currentHealthBar = Instantiate(healthBar, HealthBarPosition.position, Quaternion.identity, heroCont.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            currentHealthBar.GetComponent<barEnemy>().enemy = gameObject;
        }
        if (currentHealthBar != null) {
            // Max and value are written on every call; a negative health shows at the slider's
            // minimum because Slider clamps its value to its range.
            currentHealthBar.GetComponent<Slider>().maxValue = maxHealth;
            currentHealthBar.GetComponent<Slider>().value = health;
        }
    }




    /////////////////////////////////////////
    /// БЕСТИАРИЙ //////////////
    /////////////////////////////////////////
    public void enemySave() {
        // Writes 1 under each open entry's stateName; entries not open write nothing, so saving
        // never clears a flag already stored.
        if (bestiaryButton != null && bestiaryButton.GetComponent<EnemyBestiary>().IsOpen) {
            PlayerPrefs.SetInt(bestiaryButton.GetComponent<EnemyBestiary>().stateName, 1);
        }
        if (trophyText_1 != null && trophyText_1.GetComponent<EnemyBestiary>().IsOpen) {
            PlayerPrefs.SetInt(trophyText_1.GetComponent<EnemyBestiary>().stateName, 1);
        }
        if (trophyText_2 != null && trophyText_2.GetComponent<EnemyBestiary>().IsOpen) {
            PlayerPrefs.SetInt(trophyText_2.GetComponent<EnemyBestiary>().stateName, 1);
        }
    }
    /////////////////////////////////////////
    /// БЕСТИАРИЙ //////////////
    /////////////////////////////////////////
    public void enemyLoad() {
        // Asks each assigned bestiary entry to load its own state; unassigned ones are skipped.
        if (bestiaryButton != null) {
            bestiaryButton.GetComponent<EnemyBestiary>().loadBedstiary();
        }
        if (trophyText_1 != null) {
            trophyText_1.GetComponent<EnemyBestiary>().loadBedstiary();
        }
        if (trophyText_2 != null) {
            trophyText_2.GetComponent<EnemyBestiary>().loadBedstiary();
        }
    }

    /// <summary>
    /// Forwards a hit to controller components on this object by testing for each known type with
    /// GetComponent; every attached one in the list runs. type 1 (melee) mostly calls AGR and
    /// DMG(DM) with DM the weapon's hHitAnim, type 2 (spells) calls AGR only, type 3 (heavy
    /// kick-down) calls DMG(100). A component absent from a list is not notified for that type, and
    /// any other type value does nothing.
    /// </summary>
    private void EnemyAgr(int type, int DM) {
        //ВСЕ
        if (type == 1) {
            // Most controllers get AGR then DMG(DM); ChampCont, CrazyCont, ArtugisCont,
            // WildHungerCont, MoriatCont and MoriatRuneCont get only DMG, while GiantCont,
            // ReaperCont, iceFearCont, DissectedCont and EliteExecCont get only AGR.
            if (GetComponent<GhoulCont>()) {
                GetComponent<GhoulCont>().AGR();
                GetComponent<GhoulCont>().DMG(DM);
            }
            if (GetComponent<ToxicCont>()) {
                GetComponent<ToxicCont>().AGR();
                GetComponent<ToxicCont>().DMG(DM);
            }
            if (GetComponent<BerserkCont>()) {
                GetComponent<BerserkCont>().AGR();
                GetComponent<BerserkCont>().DMG(DM);
            }
            if (GetComponent<CitizenCont>()) {
                GetComponent<CitizenCont>().AGR();
                GetComponent<CitizenCont>().DMG(DM);
            }
            if (GetComponent<FireMageCont>()) {
                GetComponent<FireMageCont>().AGR();
                GetComponent<FireMageCont>().DMG(DM);
            }
            if (GetComponent<SmasherCont>()) {
                GetComponent<SmasherCont>().AGR();
                GetComponent<SmasherCont>().DMG(DM);
            }
            if (GetComponent<iceDogCont>()) {
                GetComponent<iceDogCont>().AGR();
                GetComponent<iceDogCont>().DMG(DM);
            }
            if (GetComponent<ChampCont>()) {
                GetComponent<ChampCont>().DMG(DM);
            }
            if (GetComponent<SlugCont>()) {
                GetComponent<SlugCont>().AGR();
                GetComponent<SlugCont>().DMG(DM);
            }
            if (GetComponent<HornetCon>()) {
                GetComponent<HornetCon>().AGR();
                GetComponent<HornetCon>().DMG(DM);
            }
            if (GetComponent<SwampGuardCont>()) {
                GetComponent<SwampGuardCont>().AGR();
                GetComponent<SwampGuardCont>().DMG(DM);
            }
            if (GetComponent<FireGolemCont>()) {
                GetComponent<FireGolemCont>().AGR();
                GetComponent<FireGolemCont>().DMG(DM);
            }
            if (GetComponent<lghSpiritCont>()) {
                GetComponent<lghSpiritCont>().AGR();
                GetComponent<lghSpiritCont>().DMG(DM);
            }
            if (GetComponent<GiantCont>()) {
                GetComponent<GiantCont>().AGR();
            }
            if (GetComponent<WarGolemCont>()) {
                GetComponent<WarGolemCont>().AGR();
                GetComponent<WarGolemCont>().DMG(DM);
            }
            // StoneGuardsCont sits on CommonEnemy, not on this object; GetComponent<EnemyStats>()
            // returns this component, so the call reaches the same CommonEnemy checked in the
            // condition.
            if (CommonEnemy != null && CommonEnemy.GetComponent<StoneGuardsCont>()) {
                GetComponent<EnemyStats>().CommonEnemy.GetComponent<StoneGuardsCont>().attack_3_stagger(DM);
            }
            if (GetComponent<FencerCont>()) {
                GetComponent<FencerCont>().AGR();
                GetComponent<FencerCont>().DMG(DM);
            }
            if (GetComponent<ArcherCont>()) {
                GetComponent<ArcherCont>().AGR();
                GetComponent<ArcherCont>().DMG(DM);
            }
            if (GetComponent<ArachnidCont>()) {
                GetComponent<ArachnidCont>().AGR();
                GetComponent<ArachnidCont>().DMG(DM);
            }
            // IllusionCont takes the hit through stagger with DM and is not sent AGR.
            if (GetComponent<IllusionCont>()) {
                GetComponent<IllusionCont>().stagger(DM);
            }
            if (GetComponent<ReaperCont>()) {
                GetComponent<ReaperCont>().AGR();
            }
            if (GetComponent<iceFearCont>()) {
                GetComponent<iceFearCont>().AGR();
            }
            if (GetComponent<DissectedCont>()) {
                GetComponent<DissectedCont>().AGR();
            }
            if (GetComponent<FrostbittenCont>()) {
                GetComponent<FrostbittenCont>().AGR();
                GetComponent<FrostbittenCont>().DMG(DM);
            }
            if (GetComponent<IceSpiritCont>()) {
                GetComponent<IceSpiritCont>().AGR();
                GetComponent<IceSpiritCont>().DMG(DM);
            }
            if (GetComponent<IceCreatureCont>()) {
                GetComponent<IceCreatureCont>().AGR();
                GetComponent<IceCreatureCont>().DMG(DM);
            }
            if (GetComponent<ExperCont>()) {
                GetComponent<ExperCont>().AGR();
                GetComponent<ExperCont>().DMG(DM);
            }
            // LghtTotemCont's DMG takes no argument, so DM is not passed on for it.
            if (GetComponent<LghtTotemCont>()) {
                GetComponent<LghtTotemCont>().AGR();
                GetComponent<LghtTotemCont>().DMG();
            }
            if (GetComponent<CrazyCont>()) {
                GetComponent<CrazyCont>().DMG(DM);
            }
            if (GetComponent<EliteWarCont>()) {
                GetComponent<EliteWarCont>().AGR();
                GetComponent<EliteWarCont>().DMG(DM);
            }
            if (GetComponent<EliteMageCont>()) {
                GetComponent<EliteMageCont>().AGR();
                GetComponent<EliteMageCont>().DMG(DM);
            }
            if (GetComponent<EliteExecCont>()) {
                GetComponent<EliteExecCont>().AGR();
            }
            if (GetComponent<ArtugisCont>()) {
                GetComponent<ArtugisCont>().DMG(DM);
            }
            if (GetComponent<WerewolfCont>()) {
                GetComponent<WerewolfCont>().AGR();
                GetComponent<WerewolfCont>().DMG(DM);
            }
            if (GetComponent<WildHungerCont>()) {
                GetComponent<WildHungerCont>().DMG(DM);
            }
            if (GetComponent<MoriatCont>()) {
                GetComponent<MoriatCont>().DMG(DM);
            }
            if (GetComponent<MoriatRuneCont>()) {
                GetComponent<MoriatRuneCont>().DMG(DM);
            }
        }
        //0
        if (type == 2) {
            // Spell hits only wake controllers: each listed component gets AGR and no DMG, so no
            // hit reaction value is sent.
            if (GetComponent<GhoulCont>()) {
                GetComponent<GhoulCont>().AGR();
            }
            if (GetComponent<ToxicCont>()) {
                GetComponent<ToxicCont>().AGR();
            }
            if (GetComponent<BerserkCont>()) {
                GetComponent<BerserkCont>().AGR();
            }
            if (GetComponent<CitizenCont>()) {
                GetComponent<CitizenCont>().AGR();
            }
            if (GetComponent<FireMageCont>()) {
                GetComponent<FireMageCont>().AGR();
            }
            if (GetComponent<SmasherCont>()) {
                GetComponent<SmasherCont>().AGR();
            }
            if (GetComponent<iceDogCont>()) {
                GetComponent<iceDogCont>().AGR();
            }
            if (GetComponent<SlugCont>()) {
                GetComponent<SlugCont>().AGR();
            }
            if (GetComponent<HornetCon>()) {
                GetComponent<HornetCon>().AGR();
            }
            if (GetComponent<SwampGuardCont>()) {
                GetComponent<SwampGuardCont>().AGR();
            }
            if (GetComponent<FireGolemCont>()) {
                GetComponent<FireGolemCont>().AGR();
            }
            if (GetComponent<GiantCont>()) {
                GetComponent<GiantCont>().AGR();
            }
            if (GetComponent<lghSpiritCont>()) {
                GetComponent<lghSpiritCont>().AGR();
            }
            if (GetComponent<WarGolemCont>()) {
                GetComponent<WarGolemCont>().AGR();
            }
            if (GetComponent<FencerCont>()) {
                GetComponent<FencerCont>().AGR();
            }
            if (GetComponent<ArcherCont>()) {
                GetComponent<ArcherCont>().AGR();
            }
            if (GetComponent<ArachnidCont>()) {
                GetComponent<ArachnidCont>().AGR();
            }
            if (GetComponent<ReaperCont>()) {
                GetComponent<ReaperCont>().AGR();
            }
            if (GetComponent<iceFearCont>()) {
                GetComponent<iceFearCont>().AGR();
            }
            if (GetComponent<DissectedCont>()) {
                GetComponent<DissectedCont>().AGR();
            }
            if (GetComponent<FrostbittenCont>()) {
                GetComponent<FrostbittenCont>().AGR();
            }
            if (GetComponent<IceSpiritCont>()) {
                GetComponent<IceSpiritCont>().AGR();
            }
            if (GetComponent<IceCreatureCont>()) {
                GetComponent<IceCreatureCont>().AGR();
            }
            if (GetComponent<ExperCont>()) {
                GetComponent<ExperCont>().AGR();
            }
            if (GetComponent<LghtTotemCont>()) {
                GetComponent<LghtTotemCont>().AGR();
            }
            if (GetComponent<EliteWarCont>()) {
                GetComponent<EliteWarCont>().AGR();
            }
            if (GetComponent<EliteMageCont>()) {
                GetComponent<EliteMageCont>().AGR();
            }
            if (GetComponent<EliteExecCont>()) {
                GetComponent<EliteExecCont>().AGR();
            }
            if (GetComponent<WerewolfCont>()) {
                GetComponent<WerewolfCont>().AGR();
            }
        }
        //STUN
        if (type == 3) {
            // Heavy kicks send a fixed DMG(100) whatever the actual damage, and no AGR call.
            if (GetComponent<GhoulCont>()) {
                GetComponent<GhoulCont>().DMG(100);
            }
            if (GetComponent<ToxicCont>()) {
                GetComponent<ToxicCont>().DMG(100);
            }
            if (GetComponent<BerserkCont>()) {
                GetComponent<BerserkCont>().DMG(100);
            }
            if (GetComponent<CitizenCont>()) {
                GetComponent<CitizenCont>().DMG(100);
            }
            if (GetComponent<FireMageCont>()) {
                GetComponent<FireMageCont>().DMG(100);
            }
            if (GetComponent<SmasherCont>()) {
                GetComponent<SmasherCont>().DMG(100);
            }
            if (GetComponent<iceDogCont>()) {
                GetComponent<iceDogCont>().DMG(100);
            }
            if (GetComponent<ChampCont>()) {
                GetComponent<ChampCont>().DMG(100);
            }
            if (GetComponent<SlugCont>()) {
                GetComponent<SlugCont>().DMG(100);
            }
            if (GetComponent<HornetCon>()) {
                GetComponent<HornetCon>().DMG(100);
            }
            if (GetComponent<SwampGuardCont>()) {
                GetComponent<SwampGuardCont>().DMG(100);
            }
            if (GetComponent<FireGolemCont>()) {
                GetComponent<FireGolemCont>().DMG(100);
            }
            if (GetComponent<lghSpiritCont>()) {
                GetComponent<lghSpiritCont>().DMG(100);
            }
            if (GetComponent<WarGolemCont>()) {
                GetComponent<WarGolemCont>().DMG(100);
            }
            if (GetComponent<FencerCont>()) {
                GetComponent<FencerCont>().DMG(100);
            }
            if (GetComponent<ArcherCont>()) {
                GetComponent<ArcherCont>().DMG(100);
            }
            if (GetComponent<ArachnidCont>()) {
                GetComponent<ArachnidCont>().DMG(100);
            }
            if (GetComponent<FrostbittenCont>()) {
                GetComponent<FrostbittenCont>().DMG(100);
            }
            if (GetComponent<IceSpiritCont>()) {
                GetComponent<IceSpiritCont>().DMG(100);
            }
            if (GetComponent<IceCreatureCont>()) {
                GetComponent<IceCreatureCont>().DMG(100);
            }
            if (GetComponent<ExperCont>()) {
                GetComponent<ExperCont>().DMG(100);
            }
            // LghtTotemCont again receives DMG with no argument.
            if (GetComponent<LghtTotemCont>()) {
                GetComponent<LghtTotemCont>().DMG();
            }
            if (GetComponent<CrazyCont>()) {
                GetComponent<CrazyCont>().DMG(100);
            }
            if (GetComponent<EliteWarCont>()) {
                GetComponent<EliteWarCont>().DMG(100);
            }
            if (GetComponent<EliteMageCont>()) {
                GetComponent<EliteMageCont>().DMG(100);
            }
            if (GetComponent<ArtugisCont>()) {
                GetComponent<ArtugisCont>().DMG(100);
            }
            if (GetComponent<WerewolfCont>()) {
                GetComponent<WerewolfCont>().DMG(100);
            }
            if (GetComponent<WildHungerCont>()) {
                GetComponent<WildHungerCont>().DMG(100);
            }
            if (GetComponent<MoriatCont>()) {
                GetComponent<MoriatCont>().DMG(100);
            }
            if (GetComponent<MoriatRuneCont>()) {
                GetComponent<MoriatRuneCont>().DMG(100);
            }
        }
    }

    /// <summary>
    /// Replaces the multiplier set for phase st: 2 sets everything to 100 except HAMMER_damage 110;
    /// 3 sets weapons to 100, elements to 150 and turns on ghost, after which only rune damage and
    /// spells hurt. Any other st keeps the current values. Difficulty scaling is then applied again
    /// and the start baseline re-captured, so later debuffs and resetResists work from the new
    /// phase.
    /// </summary>
    public void GeldarSwitch(int st) {
        //ФАЗА 2
        if (st == 2) {
            SWORD_damage = 100;
            HAMMER_damage = 110;
            DAGGER_damage = 100;
            SPEAR_damage = 100;
            FIRE_damage = 100;
            ICE_damage = 100;
            LIGHTNING_damage = 100;
            POISON_damage = 100;
            OTHER_damage = 100;
            BLOOD_damage = 100;
            LASER_damage = 100;
        }
        //ФАЗА 3
        if (st == 3) {
            SWORD_damage = 100;
            HAMMER_damage = 100;
            DAGGER_damage = 100;
            SPEAR_damage = 100;
            FIRE_damage = 150;
            ICE_damage = 150;
            LIGHTNING_damage = 150;
            POISON_damage = 150;
            OTHER_damage = 150;
            BLOOD_damage = 150;
            LASER_damage = 150;
            ghost = true;
        }
        //ОТРАБОТКА СЛОЖНОСТИ
        if (PlayerPrefs.GetInt("Diff") == 1) {
            // Scaling runs on whatever values are now in place: phase 2 under Diff 1 gives
            // HAMMER_damage 143; phase 3 under Diff 3 gives FIRE_damage 97.5. Called with any
            // other st, already-scaled values are scaled again, so 130 under Diff 1 becomes 169.
            SWORD_damage = SWORD_damage / 100 * 130;
            HAMMER_damage = HAMMER_damage / 100 * 130;
            DAGGER_damage = DAGGER_damage / 100 * 130;
            SPEAR_damage = SPEAR_damage / 100 * 130;
            FIRE_damage = FIRE_damage / 100 * 130;
            ICE_damage = ICE_damage / 100 * 130;
            LIGHTNING_damage = LIGHTNING_damage / 100 * 130;
            POISON_damage = POISON_damage / 100 * 130;
            OTHER_damage = OTHER_damage / 100 * 130;
            BLOOD_damage = BLOOD_damage / 100 * 130;
            LASER_damage = LASER_damage / 100 * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3) {
            SWORD_damage = SWORD_damage / 100 * 65;
            HAMMER_damage = HAMMER_damage / 100 * 65;
            DAGGER_damage = DAGGER_damage / 100 * 65;
            SPEAR_damage = SPEAR_damage / 100 * 65;
            FIRE_damage = FIRE_damage / 100 * 65;
            ICE_damage = ICE_damage / 100 * 65;
            LIGHTNING_damage = LIGHTNING_damage / 100 * 65;
            POISON_damage = POISON_damage / 100 * 65;
            OTHER_damage = OTHER_damage / 100 * 65;
            BLOOD_damage = BLOOD_damage / 100 * 65;
            LASER_damage = LASER_damage / 100 * 65;
        }

        // The new baseline also affects a running armor reduction: when it expires, resetResists
        // restores these phase values rather than the ones from Start.
        startSWORD = SWORD_damage;//0
        startHAMMER = HAMMER_damage;//1
        startDAGGER = DAGGER_damage;//2
        startSPEAR = SPEAR_damage;//3
        startFIRE = FIRE_damage;//4
        startICE = ICE_damage;//5
        startLIGHTNING = LIGHTNING_damage;//6
        startPOISON = POISON_damage;//7
        startOTHER = OTHER_damage;//8
        startBLOOD = BLOOD_damage;//9
        startLASER = LASER_damage;//10
    }

    /// <summary>
    /// Ends every debuff at once: clears the stun, bleed and armor flags, zeroes bleedTimer and
    /// debuffTimer, and restores the start multipliers.
    /// </summary>
    public void debuffOff() {
        bleedTimer = 0;
        bleeding = false;
        debuffTimer = 0;
        armorReduce = false;
        resetResists();
        debuffTimer = 0;
        stun = false;
    }

    /// <summary>
    /// Applies the NG+ scaling of health and giveExp outside Start, so a caller can scale them
    /// before Start runs; oneNG then makes Start skip its copy of this block. maxHealth is set from
    /// health even when no NG+ key exists.
    /// </summary>
    public void ngPlusHealth() {
        if (!oneNG) {
            if (PlayerPrefs.HasKey("NG+")) {
                if (PlayerPrefs.GetInt("NG+") >= 3) {
                    health_NG_Multiplier *= PlayerPrefs.GetInt("NG+") - 1;
                    Exp_NG_Multiplier *= PlayerPrefs.GetInt("NG+") - 1;
                }
                health *= health_NG_Multiplier;
                giveExp *= Exp_NG_Multiplier;
            }
            maxHealth = health;
            oneNG = true;
        }
    }
}
