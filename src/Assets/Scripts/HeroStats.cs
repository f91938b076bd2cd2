/*
 * Keeps the hero's level, experience, health, stamina, combat stats, play clock and kill count,
 * and copies each change into the UI texts, sliders and upgrade buttons. Most stats are held as a
 * base part (Main) and a bonus part (Plus), and armor and magic also have a penalty part (Minus).
 * The *Upd methods add to those parts, rebuild the total and refresh its text, and level-ups,
 * point spending, buffs and debuffs all change stats through them. Update drives the timers: the
 * level 2 help delay, the stamina recovery delay and refill, buff and debuff countdowns with
 * half-second damage ticks, the heartbeat and the play clock. Awake restores saved values from
 * PlayerPrefs, and Start then fetches HC and BAR from the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class HeroStats : MonoBehaviour
{
    #region Объекты
    public Transform centerHero;
    [Header("УРОВЕНЬ/ОПЫТ")]
    public int level;
    public Text levelCounterInGame;
    public Text levelCounterInMenu;
    public Text levelUpText;
    /// <summary>
    /// Experience toward the next level; giveExp carries any amount over maxExp into the next level
    /// instead of dropping it.
    /// </summary>
    public float exp = 0f;
    public float maxExp;
    public Image ExpCounterInGame;
    public Text ExpCounterInMenu;
    /// <summary>
    /// Unspent upgrade points, two per level; Increase spends one per valid call, and the six
    /// upButtons are enabled only while this is above zero.
    /// </summary>
    public int expPoint;
    public Text expPointTextInMenu;
    /// <summary>
    /// Indexed 0 to 5 in giveExp and Increase, so it must hold at least six buttons, one for each
    /// stat number Increase accepts.
    /// </summary>
    public Button[] upButtons;
    public GameObject Level_2_Help;
    /// <summary>
    /// Set when level 2 is reached; Update then counts lvl_2_hlp_Timer up to one second before
    /// showing Level_2_Help, and clears the flag so it fires once.
    /// </summary>
    bool lvl_2_hlp;
    float lvl_2_hlp_Timer;
    [Header("ЗДОРОВЬЕ/ВЫНОСЛИВОСТЬ")]
    public float health;
    public float maxHealth;
    /// <summary>
    /// maxHpUpd sets maxHealth to MainHealth + PlusHealth; only MainHealth is written by saveStats.
    /// </summary>
    public float MainHealth, PlusHealth;
    public Slider healthSlider;
    public Text healthText;
    public Text healthTextInMenu;
    public Text healthTextInItems;
    public GameObject redScreen;
    float heartTimer;
    public AudioClip heartBeat;

    public float stamina;
    public float maxStamina;
    public float MainStamina, PlusStamina;
    public Slider staminaSlider;
    public Text staminaText;
    public Text staminaTextInMenu;
    /// <summary>
    /// stmRes means a stamina spend has started the recovery delay, stmResTimer counts that delay,
    /// and stmRestoring means the delay has passed and Update is refilling.
    /// </summary>
    bool stmRes;
    float stmResTimer;
    bool stmRestoring;
    [Header("ХАРАКТЕРИСТИКИ")]
    public float damage;
    public float MainDamage, PlusDamage;
    public Text damageText;
    public float runes;
    public float MainRunes, PlusRunes;
    public Text runesText;
    /// <summary>
    /// Percentage of incoming damage left after armor: 100 at zero armor, falling toward 0 as armor
    /// grows; bleeding ticks scale by it, as poison and burning ticks scale by magResistance.
    /// </summary>
    public float armorResistance;
    public float armor;
    /// <summary>
    /// armorUpd sets armor to Main + Plus - Minus, floored at 0; Minus collects the burning penalty
    /// and is reset to 0 when burning ends.
    /// </summary>
    public float MainArmor, PlusArmor, MinusArmor;
    public Text armorText;
    public float magResistance;
    public float mag;
    public float MainMag, PlusMag, MinusMag;
    public Text magText;

    /// <summary>
    /// Play clock advanced by Update; saveTime writes these three alone, saveStats writes them with
    /// everything else.
    /// </summary>
    public int seconds, minutes, hours;
    float time;
    public Text timeTextInMenu;
    public int kills;
    public Text killsTextInMenu;
    [Header("БАФФЫ/ДЕБАФФЫ")]
    public bool buff;
    public bool buffArm, buffSmn;
    float buffTime;
    /// <summary>
    /// buff_1 changes meaning with the buff: stamina recovery multiplier for buff 1, damage bonus
    /// for buff 2, armor and magic bonus for buff 3. BuffOff subtracts the stored values, so they
    /// must stay unchanged while a buff is on.
    /// </summary>
    public float buff_1, buff_2;
    public float percentBloodPunch = 2f;
    public float percentBloodSpell = 8f;

    public bool poison;
    public bool bleeding;
    public GameObject bleedingEffect;
    public bool burning;
    public GameObject burnEffect;
    public float burningMinus;
    public bool Immunity;
    /// <summary>
    /// Length of the current debuff countdown; DebuffOff(true) also sets it to 20 for immunity.
    /// </summary>
    public float debuffTime;
    float debTimer;
    public float debDamage;
    public bool equip_1_chose = true;
    public bool isEquip_1 = true;
    [Header("СНАРЯЖЕНИЕ")]
    public GameObject openWeapon_1;
    public GameObject openWeapon_2;
    public GameObject openRune_1;
    public GameObject openRune_2;
    public GameObject openHelmet_1;
    public GameObject openHelmet_2;
    public GameObject openArmor_1;
    public GameObject openArmor_2;
    public GameObject openBoots_1;
    public GameObject openBoots_2;
    public GameObject openItem;
    [Header("СЛОТЫ СНАРЯЖЕНИЯ_1")]
    public GameObject Weapon_1;
    public GameObject Runes_1;
    public GameObject Helmet_1;
    public GameObject Armor_1;
    public GameObject Boots_1;
    [Header("СЛОТЫ СНАРЯЖЕНИЯ_2")]
    public GameObject Weapon_2;
    public GameObject Runes_2;
    public GameObject Helmet_2;
    public GameObject Armor_2;
    public GameObject Boots_2;
    [Header("ОБЪЕКТЫ")]
    public GameObject canvas;
    public GameObject nextRoomObjects;
    public GameObject OpenItems;
    public GameObject openEnemy;
    public GameObject openUpgRunes;
    public GameObject openCreateRunes;
    public bool strongRunes;
    public GameObject dmgEffect;
    HeroController HC;
    StatusBarScript BAR;
    #endregion

    /// <summary>
    /// Stats load in Awake so totals and texts are already set when Start runs on this and other
    /// components.
    /// </summary>
    void Awake()
    {
        loadStats();
    }
    void Start()
    {
        // HC and BAR come from this GameObject; the stamina, buff and debuff code in Update reads
        // both of them.
        HC = GetComponent<HeroController>();
        BAR = GetComponent<StatusBarScript>();

        canvas.GetComponent<CanvScript>().equipmentScripts.SetActive(true);
        canvas.GetComponent<CanvScript>().itemScripts.SetActive(true);
        
        // A missing IsEquip key reads as 0, so switchEquip(false) runs only when 1 was stored.
        if (PlayerPrefs.GetInt("IsEquip") == 1)
        {
            canvas.GetComponent<CanvScript>().switchEquip(false);
        }
        // Only the key's presence is checked, which matches saveStats writing it only while
        // strongRunes is true.
        if (PlayerPrefs.HasKey("StrongRunes"))
        {
            strongRunes = true;
        }
    }
    void Update()
    {
        #region Обучение для 2 уровня
        // Waits one second of game time after the level-up, then shows the help, makes the listed
        // HeroController and CanvScript calls and clears the flag.
        if (lvl_2_hlp)
        {
            lvl_2_hlp_Timer += Time.deltaTime;

            if (lvl_2_hlp_Timer >= 1)
            {
                Level_2_Help.SetActive(true);
                GetComponent<HeroController>().cancelMoveSneak();

                canvas.GetComponent<CanvScript>().offMenus();
                canvas.GetComponent<CanvScript>().time(0);

                GetComponent<HeroController>().play(GetComponent<HeroController>().helpSound);

                lvl_2_hlp = false;
            }
        }
        #endregion
        #region Восстановление выносливости
        // The recovery delay only advances while none of roll, kickDown, highJump or UseMagic is
        // set, and during an attack only once attackAnim is above 1.
        if (stmRes)
        {
            if (!HC.roll && !HC.kickDown && !HC.highJump && !HC.UseMagic)
            {
                if (HC.attack && HC.attackAnim > 1)
                {
                    // The delay is 0.55 s, or 0.7 s when stamina hit zero; under the stamina buff
                    // it is divided by buff_1, so buff_1 = 2 gives 0.275 s or 0.35 s.
                    float resTime = 0.55f;
                    if (stamina <= 0)
                    {
                        resTime = 0.7f;
                    }

                    stmResTimer += Time.deltaTime;
                    if (!buffSmn)
                    {
                        if (stmResTimer >= resTime)
                        {
                            stmRestoring = true;
                            stmResTimer = 0;
                            stmRes = false;
                        }
                    }
                    else
                    {
                        float resBuff = resTime / buff_1;
                        if (stmResTimer >= resBuff)
                        {
                            stmRestoring = true;
                            stmResTimer = 0;
                            stmRes = false;
                        }
                    }
                }
                // Same delay logic for the non-attacking case; it and the block above test
                // opposite values of HC.attack, so at most one runs per frame.
                if (!HC.attack)
                {
                    float resTime = 0.55f;
                    if (stamina <= 0)
                    {
                        resTime = 0.7f;
                    }

                    stmResTimer += Time.deltaTime;
                    if (!buffSmn)
                    {
                        if (stmResTimer >= resTime)
                        {
                            stmRestoring = true;
                            stmResTimer = 0;
                            stmRes = false;
                        }
                    }
                    else
                    {
                        float resBuff = resTime / buff_1;
                        if (stmResTimer >= resBuff)
                        {
                            stmRestoring = true;
                            stmResTimer = 0;
                            stmRes = false;
                        }
                    }
                }
            }
        }

        // Refills at maxStamina / 1.25 + 0.06 per second, so an empty bar fills in just under 1.25
        // s: maxStamina 100 gives 80.06 per second, times buff_1 under the stamina buff. Attacking
        // or casting pauses the refill without clearing stmRestoring.
        if (stmRestoring && stamina < maxStamina && !HC.attack && !HC.UseMagic)
        {
            if (!buffSmn)
            {
                staminaChange((maxStamina / 1.25f + 0.06f) * Time.deltaTime, false, 0);
            }
            else
            {
                float resTime = ((maxStamina / 1.25f + 0.06f) * Time.deltaTime) * buff_1;
                staminaChange(resTime, false, 0);
            }
        }
        #endregion
        #region Таймер баффов
        if (buff || buffSmn || buffArm)
        {
            // The fill drops by deltaTime / buffTime each frame, so a fill of 1 empties after
            // buffTime seconds, and BuffOff then removes the bonuses.
            BAR.buffDuration.fillAmount -= Time.deltaTime / buffTime;
            if (BAR.buffDuration.fillAmount <= 0)
            {
                BuffOff();
            }
        }
        #endregion
        #region Таймер дебаффов
        // Immunity shares this countdown, so when the fill runs out, immunity and any debuff are
        // cleared together.
        if (poison || bleeding || burning || Immunity)
        {
            BAR.barDuration.fillAmount -= Time.deltaTime / debuffTime;
            if (BAR.barDuration.fillAmount <= 0)
            {
                Immunity = false;
                DebuffOff(false);
            }
            debTimer += Time.deltaTime;
            // Damage ticks every half second; each tick takes debDamage percent of the matching
            // resistance, e.g. debDamage 10 with armor 100 (armorResistance about 52.6) makes a
            // bleeding tick cost about 5.26 health.
            if (debTimer >= 0.5)
            {
                if (poison == true)
                {
                    float poisonDamage = (debDamage / 100) * magResistance;
                    healthChange(-poisonDamage);
                    Text poisonDam = Instantiate(HC.PoisonText, centerHero.position, Quaternion.identity, HC.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    poisonDam.text = "-" + Mathf.RoundToInt(poisonDamage);
                    HC.play(HC.CyclePoison);
                }
                if (bleeding == true)
                {
                    float bleedingDamage = (debDamage / 100) * armorResistance;
                    healthChange(-bleedingDamage);
                    Text bleedingDam = Instantiate(HC.DamageText, centerHero.position, Quaternion.identity, HC.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    bleedingDam.text = "-" + Mathf.RoundToInt(bleedingDamage);
                    instBlood(0.5f);
                    HC.play(HC.CycleBleeding);
                }
                if (burning == true)
                {
                    float burnDamage = (debDamage / 100) * magResistance;
                    healthChange(-burnDamage);
                    Text burnDam = Instantiate(HC.BurningText, centerHero.position, Quaternion.identity, HC.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    burnDam.text = "-" + Mathf.RoundToInt(burnDamage);
                    HC.play(HC.CycleBurning);
                }
                // Death is checked once per tick after all debuff damage, and the Dead check keeps
                // dead from being called twice.
                if (health <= 0)
                {
                    if (!HC.Dead)
                    {
                        HC.dead(0);
                    }
                }
                debTimer = 0;
            }
        }
        #endregion
        #region Бой сердца
        // Plays the heartbeat every 0.75 s while healthChange keeps the red screen on, that is at
        // 20 percent health or less.
        if (redScreen.activeSelf)
        {
            heartTimer += Time.deltaTime;
            if(heartTimer >= 0.75)
            {
                HC.play(heartBeat);
                heartTimer = 0;
            }
        }
        #endregion
        #region Секунды/минуты/часы

        // Counts whole seconds and rolls them into minutes and hours; time resets to 0 rather than
        // subtracting 1, so a fraction over a second is not carried.
        time += Time.deltaTime;
        if (time >= 1)
        {
            seconds++;
            time = 0;
        }
        if (seconds >= 60)
        {
            minutes++;
            seconds = 0;
        }
        if (minutes >= 60)
        {
            hours++;
            minutes = 0;
        }
        #endregion
    }
    #region Опыт
    /// <summary>
    /// Adds experience and does at most one level-up per call, then calls itself with 0 while exp
    /// still reaches maxExp. Example from level 1 with exp 90 and maxExp 100: e = 250 gives 340, so
    /// exp becomes 240, level 2 and maxExp 224; the repeat gives exp 16, level 3 and maxExp 360.
    /// </summary>
    public void giveExp(float e)
    {
        exp += e;
        bool lvlUp = false;

        if (exp == maxExp)
        {
            exp = 0;
            lvlUp = true;
        }
        if (exp > maxExp)
        {
            float newExp = exp - maxExp;
            exp = newExp;
            lvlUp = true;
        }

        if (lvlUp)
        {
            level++;
            // Growth uses the level after incrementing: going from 1 to 2 adds 124, from 2 to 3
            // adds 136.
            maxExp += 100 + (level * 12);
            // Besides two points, each level adds 3 base health, 2 stamina, 1 damage, 0.5 runes
            // and 0.75 armor and magic; maxHpUpd and maxStmUpd also raise current health and
            // stamina by the same amount.
            expPoint += 2;

            //+СТАТЫ с ПРОКАЧКОЙ
            maxHpUpd(3, 0);
            maxStmUpd(2, 0);
            damageUpd(1, 0);
            runesUpd(0.5f, 0);
            armorUpd(0.75f, 0, 0);
            magUpd(0.75f, 0, 0);

            // The popup and sound are skipped while another level-up is still due, so a chained
            // level-up shows them only on its last step.
            if (exp < maxExp)
            {
                Text text = Instantiate(levelUpText, centerHero.position, Quaternion.identity, HC.worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                GetComponent<HeroController>().play(GetComponent<HeroController>().levelUp);
            }

            if (level == 2 && Level_2_Help != null)
            {
                lvl_2_hlp = true;
            }
        }

        // The UI refresh below runs on every call, including the repeated ones with 0.
        levelCounterInGame.text = "" + level;
        levelCounterInMenu.text = "" + level;
        //НА	ЧИСЛЕНИЕ ОПЫТА (ПРОКАЧКИ)
        expPointTextInMenu.text = "" + expPoint;
        ExpCounterInGame.fillAmount = exp / maxExp;
        ExpCounterInMenu.text = Mathf.RoundToInt(exp) + "/" + Mathf.RoundToInt(maxExp);
        // All six buttons are enabled together while points remain and disabled together at zero
        // or below.
        if (expPoint > 0)
        {
            upButtons[0].interactable = true;
            upButtons[1].interactable = true;
            upButtons[2].interactable = true;
            upButtons[3].interactable = true;
            upButtons[4].interactable = true;
            upButtons[5].interactable = true;
        }

        //ОТКЛЮЧЕНИЕ КНОПОК ПРОКАЧКИ
        if (expPoint <= 0)
        {
            upButtons[0].interactable = false;
            upButtons[1].interactable = false;
            upButtons[2].interactable = false;
            upButtons[3].interactable = false;
            upButtons[4].interactable = false;
            upButtons[5].interactable = false;
        }

        // Repeats the level-up for any leftover that still reaches the new maxExp.
        if (exp >= maxExp)
        {
            giveExp(0);
        }
    }
    #endregion
    #region Изменение здоровья
    /// <summary>
    /// Applies a signed change and refreshes the slider and texts. Values above maxHealth are
    /// clamped, but a negative result stays in health and is only displayed as 0, so callers can
    /// test health &lt;= 0.
    /// </summary>
    public void healthChange(float change)
    {
        health += change;

        if (health >= 0 && health <= maxHealth)
        {
            healthSlider.maxValue = maxHealth;
            healthSlider.value = health;
            healthText.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);
        }
        if (health < 0)
        {
            healthSlider.maxValue = maxHealth;
            healthSlider.value = 0;
            healthText.text = 0 + "/" + Mathf.RoundToInt(maxHealth);
        }
        if (health > maxHealth)
        {
            health = maxHealth;
            healthSlider.maxValue = maxHealth;
            healthSlider.value = maxHealth;
            healthText.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);
        }

        // Animator float Speed is 1 at 20 percent health or less or while bleeding, otherwise 0;
        // maxHealth 150 with health 30 is exactly 20 percent and counts as low.
        if (health * 100 / maxHealth <= 20 || bleeding)
        {
            GetComponent<Animator>().SetFloat("Speed", 1);
        }
        else
        {
            GetComponent<Animator>().SetFloat("Speed", 0);
        }

        // Same 20 percent threshold as above, but bleeding does not turn the red screen on.
        if (health * 100 / maxHealth <= 20)
        {
            redScreen.SetActive(true);
        }
        else
        {
            redScreen.SetActive(false);
        }

        healthTextInMenu.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);
        healthTextInItems.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);
    }
    #endregion
    #region Изменение выносливости
    /// <summary>
    /// Applies a signed change clamped to 0..maxStamina. With stopRestore it halts any refill and
    /// restarts the recovery delay in Update, preloading plusTime into the delay timer: plusTime
    /// 0.2 leaves 0.35 s of the normal 0.55 s wait, and a negative value lengthens it.
    /// </summary>
    public void staminaChange(float change, bool stopRestore, float plusTime)
    {
        stamina += change;
        staminaSlider.maxValue = maxStamina;
        staminaSlider.value = stamina;

        if (stamina >= 0 && stamina <= maxStamina)
        {
            staminaSlider.maxValue = maxStamina;
            staminaSlider.value = stamina;
        }
        if (stamina < 0)
        {
            stamina = 0;
            staminaSlider.maxValue = maxStamina;
            staminaSlider.value = 0;
        }
        if (stamina > maxStamina)
        {
            stamina = maxStamina;
            staminaSlider.maxValue = maxStamina;
            staminaSlider.value = maxStamina;
        }

        // Both stamina texts show maxStamina, not the current value.
        staminaText.text = "" + Mathf.RoundToInt(maxStamina);
        staminaTextInMenu.text = "" + Mathf.RoundToInt(maxStamina);

        if (stopRestore)
        {
            stmRestoring = false;
            stmResTimer = plusTime;
            stmRes = true;
        }
    }
    #endregion
    #region Изменение характеристик
    #region Здоровье
    /// <summary>
    /// Raises base and bonus health, rebuilds maxHealth and shifts current health by the same
    /// total, so the missing amount is unchanged: 40 of 100 with maxHpUpd(8, 0) becomes 48 of 108.
    /// mainHP is made non-negative so base health never drops, while plusHP may be negative to
    /// remove a bonus.
    /// </summary>
    public void maxHpUpd(float mainHP, float plusHP)
    {
        if (mainHP < 0)
        {
            mainHP = -mainHP;
        }
        MainHealth += mainHP;
        PlusHealth += plusHP;
        maxHealth = MainHealth + PlusHealth;
        health += mainHP + plusHP;
        healthChange(0);
    }
    #endregion
    #region Выносливость
    /// <summary>
    /// Same pattern as maxHpUpd for stamina, ending with staminaChange(0, false, 0) to clamp and
    /// refresh without touching the recovery state.
    /// </summary>
    public void maxStmUpd(float mainSTM, float plusSTM)
    {
        if (mainSTM < 0)
        {
            mainSTM = -mainSTM;
        }
        MainStamina += mainSTM;
        PlusStamina += plusSTM;
        maxStamina = MainStamina + PlusStamina;
        stamina += mainSTM + plusSTM;
        staminaChange(0, false, 0);
    }
    #endregion
    #region Урон
    /// <summary>
    /// Base and bonus stay separate so a buff can be removed by passing its negative bonus; the
    /// text shows the rounded total.
    /// </summary>
    public void damageUpd(float mainDmg, float plusDmg)
    {
        MainDamage += mainDmg;
        PlusDamage += plusDmg;
        damage = MainDamage + PlusDamage;
        damageText.text = "" + Mathf.RoundToInt(damage);
    }
    #endregion
    #region Руны
    /// <summary>
    /// Same split as damageUpd; Mathf.RoundToInt rounds halves to even, so a total of 2.5 runes
    /// shows as 2.
    /// </summary>
    public void runesUpd(float mainRun, float plusRun)
    {
        MainRunes += mainRun;
        PlusRunes += plusRun;
        runes = MainRunes + PlusRunes;
        runesText.text = "" + Mathf.RoundToInt(runes);
    }
    #endregion
    #region Броня
    /// <summary>
    /// Penalties are subtracted after the bonus, and the 0 floor keeps the resistance below from
    /// going over 100.
    /// </summary>
    public void armorUpd(float mainArm, float plusArm, float minArm)
    {
        MainArmor += mainArm;
        PlusArmor += plusArm;
        MinusArmor += minArm;
        armor = MainArmor + PlusArmor - MinusArmor;
        if (armor < 0)
        {
            armor = 0;
        }

        // Reduction is 0.009a / (1 + 0.009a), which only approaches 100 percent: armor 100 gives
        // 0.9 / 1.9, about 47 percent, so armorResistance is about 52.6 and the text reads
        // 100(47%).
        armorResistance = 100 - ((0.009f * armor) / (1 + (0.009f * armor)) * 100);

        armorText.text = Mathf.RoundToInt(armor) + "(" + Mathf.RoundToInt(100 - armorResistance) + "%)";
    }
    #endregion
    #region Магия
    /// <summary>
    /// Same curve and 0 floor as armorUpd; the result scales poison and burning ticks.
    /// </summary>
    public void magUpd(float mainMag, float plusMag, float minMag)
    {
        MainMag += mainMag;
        PlusMag += plusMag;
        MinusMag += minMag;
        mag = MainMag + PlusMag - MinusMag;
        if (mag < 0)
        {
            mag = 0;
        }

        magResistance = 100 - ((0.009f * mag) / (1 + (0.009f * mag)) * 100);

        magText.text = Mathf.RoundToInt(mag) + "(" + Mathf.RoundToInt(100 - magResistance) + "%)";
    }
    #endregion
    #endregion
    #region Количество убийств/Таймер
    /// <summary>
    /// Builds an hh : mm : ss string, padding values below 10 with a zero, e.g. 1 h 5 min 9 s gives
    /// 01 : 05 : 09; hours above 99 print more digits.
    /// </summary>
    public void updateMenu()
    {
        string sec;
        string min;
        string hou;
        if (seconds <= 9)
        {
            sec = "0" + seconds;
        }
        else sec = "" + seconds;
        if (minutes <= 9)
        {
            min = "0" + minutes;
        }
        else min = "" + minutes;
        if (hours <= 9)
        {
            hou = "0" + hours;
        }
        else hou = "" + hours;

        timeTextInMenu.text = hou + " : " + min + " : " + sec;
        killsTextInMenu.text = "" + kills;
    }
    #endregion
    #region Увеличение характеристик
    /// <summary>
    /// Spends one point on the chosen stat's base part: 1 health +8, 2 stamina +10, 3 damage +2.5,
    /// 4 runes +1, 5 armor +5, 6 magic +5. Any other number spends nothing but still refreshes the
    /// point text and buttons.
    /// </summary>
    public void Increase(int stat)
    {
        //Здоровье
        if (stat == 1)
        {
            maxHpUpd(8, 0);
            expPoint--;
        }

        //Выносливость
        if (stat == 2)
        {
            maxStmUpd(10, 0);
            expPoint--;
        }
        //Урон
        if (stat == 3)
        {
            damageUpd(2.5f, 0);
            expPoint--;
        }
        //Руны
        if (stat == 4)
        {
            runesUpd(1, 0);
            expPoint--;
        }
        //Броня
        if (stat == 5)
        {
            armorUpd(5, 0, 0);
            expPoint--;
        }
        //Магия
        if (stat == 6)
        {
            magUpd(5, 0, 0);
            expPoint--;
        }

        //НАЧИСЛЕНИЕ
        expPointTextInMenu.text = "" + expPoint;

        // Same button pass as in giveExp, so the buttons turn off once the last point is spent.
        if (expPoint > 0)
        {
            upButtons[0].interactable = true;
            upButtons[1].interactable = true;
            upButtons[2].interactable = true;
            upButtons[3].interactable = true;
            upButtons[4].interactable = true;
            upButtons[5].interactable = true;
        }

        //ОТКЛЮЧЕНИЕ
        if (expPoint <= 0)
        {
            upButtons[0].interactable = false;
            upButtons[1].interactable = false;
            upButtons[2].interactable = false;
            upButtons[3].interactable = false;
            upButtons[4].interactable = false;
            upButtons[5].interactable = false;
        }
    }
    #endregion
    #region Баффы/Дебаффы
    #region Бафф
    /// <summary>
    /// Starts one of three buffs; each branch first calls BuffOff, so only one buff's bonuses apply
    /// at a time. Buff 1 only sets buff_1 for faster stamina recovery in Update, buff 2 adds b1 to
    /// damage and b2 to runes, buff 3 adds b1 to both armor and magic; TIME sets the countdown.
    /// </summary>
    public void Buff(int buffNumber, float b1, float b2, float TIME)
    {
        if (buffNumber == 1)
        {
            BuffOff();
            BAR.buffSmnActive(1);
            buff_1 = b1;
            buffTime = TIME;
            buffSmn = true;
        }
        if (buffNumber == 2)
        {
            BuffOff();
            BAR.buffSmnActive(2);
            buff_1 = b1;
            buff_2 = b2;
            damageUpd(0, b1);
            runesUpd(0, b2);
            buffTime = TIME;
            buff = true;
        }
        if (buffNumber == 3)
        {
            BuffOff();
            BAR.buffSmnActive(3);
            buff_1 = b1;
            armorUpd(0, b1, 0);
            magUpd(0, b1, 0);
            buffTime = TIME;
            buffArm = true;
        }
    }
    #endregion
    #region Отмена Бафа
    /// <summary>
    /// Undoes whichever buff is flagged by subtracting the stored amounts from the Plus parts, then
    /// clears them; the buff display is hidden even when no buff was active.
    /// </summary>
    public void BuffOff()
    {
        if (buffSmn)
        {
            buffTime = 0;
            buff_1 = 0;
            buffSmn = false;
        }
        if (buff)
        {
            damageUpd(0, -buff_1);
            runesUpd(0, -buff_2);
            buffTime = 0;
            buff_1 = 0;
            buff_2 = 0;
            buff = false;
        }
        if (buffArm)
        {
            armorUpd(0, -buff_1, 0);
            magUpd(0, -buff_1, 0);
            buffTime = 0;
            buff_1 = 0;
            buffArm = false;
        }
        BAR.buffObject.SetActive(false);
        BAR.BUFFTextInObj();
    }
    #endregion
    #region Дебафф
    /// <summary>
    /// Starts poison (2), bleeding (3) or burning (4) unless immunity is on; each first calls
    /// DebuffOff(false), so at most one runs. DAMAGE is the per-tick value before resistance and
    /// TIME the countdown read by Update.
    /// </summary>
    public void debuff(int debuffNumber, float TIME, float DAMAGE)
    {
        if (!Immunity)
        {
            //Яд
            if (debuffNumber == 2)
            {
                DebuffOff(false);
                BAR.poisonBarActive();
                debuffTime = TIME;
                debDamage = DAMAGE;
                poison = true;
            }
            //Кровотечение
            if (debuffNumber == 3)
            {
                DebuffOff(false);
                BAR.bleedBarActive();
                bleedingEffect.SetActive(true);
                GetComponent<Animator>().SetFloat("Speed", 1);
                debuffTime = TIME;
                debDamage = DAMAGE;
                bleeding = true;
                instBlood(1.75f);
                HC.play(HC.Bleeding);
            }
            //Огонь
            if (debuffNumber == 4)
            {
                DebuffOff(false);
                burnEffect.SetActive(true);
                BAR.burningBarActive();
                // Burning lowers armor and magic through the Minus parts, so its own ticks, scaled
                // by magResistance, grow while it lasts.
                armorUpd(0, 0, burningMinus);
                magUpd(0, 0, burningMinus);
                debuffTime = TIME;
                debDamage = DAMAGE;
                burning = true;
            }
        }
    }
    #endregion
    #region Отмена Дебаффа
    /// <summary>
    /// Clears every debuff and undoes its side effects. With withImmun it starts a 20 s immunity on
    /// the shared debuff countdown, which Update ends by calling DebuffOff(false); HC.IceDestroy
    /// runs on every call.
    /// </summary>
    public void DebuffOff(bool withImmun)
    {
        HC.IceDestroy();

        poison = false;
        if (bleeding)
        {
            bleeding = false;
            // Resets Speed the way healthChange would now that bleeding is off, with the same 20
            // percent threshold.
            float ProcentZdorovya = health * 100 / maxHealth;
            if (ProcentZdorovya <= 20)
            {
                GetComponent<Animator>().SetFloat("Speed", 1);
            }
            else GetComponent<Animator>().SetFloat("Speed", 0);
        }
        if (burning)
        {
            burnEffect.SetActive(false);
            // All penalties are reset to 0, not just burningMinus, before armor and magic are
            // recomputed.
            MinusArmor = 0;
            MinusMag = 0;
            armorUpd(0, 0, 0);
            magUpd(0, 0, 0);
            burning = false;
        }
        //Иммунитет
        if (withImmun)
        {
            Immunity = true;
            debuffTime = 20;
            BAR.ImmunBarActive();
        }
        else
        {
            BAR.barObject.SetActive(false);

            // The status label follows the device language: Russian text for Russian, Ukrainian or
            // Belarusian systems, English otherwise.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                BAR.textInItems.text = "Норма";
            }
            else BAR.textInItems.text = "Normal";
        }
    }
    #endregion
    #endregion
    #region Сохранение/загрузка HeroStats
    /// <summary>
    /// Writes level, experience, points, the base stat parts, clock and kills to PlayerPrefs; Plus
    /// and Minus parts are not stored. StrongRunes is only ever written as 1 and is not removed
    /// here.
    /// </summary>
    public void saveStats()
    {
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetFloat("maxExp", maxExp);
        PlayerPrefs.SetFloat("exp", exp);
        PlayerPrefs.SetInt("expPoint", expPoint);

        PlayerPrefs.SetFloat("MainHealth", MainHealth);
        PlayerPrefs.SetFloat("MainStamina", MainStamina);
        PlayerPrefs.SetFloat("MainDamage", MainDamage);
        PlayerPrefs.SetFloat("MainRunes", MainRunes);
        PlayerPrefs.SetFloat("MainArmor", MainArmor);
        PlayerPrefs.SetFloat("MainMag", MainMag);

        PlayerPrefs.SetInt("seconds", seconds);
        PlayerPrefs.SetInt("minutes", minutes);
        PlayerPrefs.SetInt("hours", hours);
        PlayerPrefs.SetInt("kills", kills);

        if (strongRunes)
        {
            PlayerPrefs.SetInt("StrongRunes", 1);
        }
    }
    /// <summary>
    /// Writes only the clock keys and leaves the rest of the save as it was.
    /// </summary>
    public void saveTime()
    {
        PlayerPrefs.SetInt("seconds", seconds);
        PlayerPrefs.SetInt("minutes", minutes);
        PlayerPrefs.SetInt("hours", hours);
    }
    /// <summary>
    /// Reads each key only if present, so fields keep their Inspector values when a key is missing.
    /// After each base value the matching Upd method runs with zeros to rebuild totals, resistances
    /// and texts, and health and stamina are then filled to their new maximums.
    /// </summary>
    void loadStats()
    {
        if (PlayerPrefs.HasKey("level"))
        {
            level = PlayerPrefs.GetInt("level");
        }
        if (PlayerPrefs.HasKey("maxExp"))
        {
            maxExp = PlayerPrefs.GetFloat("maxExp");
        }
        if (PlayerPrefs.HasKey("exp"))
        {
            exp = PlayerPrefs.GetFloat("exp");
        }
        if (PlayerPrefs.HasKey("expPoint"))
        {
            expPoint = PlayerPrefs.GetInt("expPoint");
        }
        // Refreshes level and experience UI from the loaded values, and levels up if the loaded
        // exp already reaches maxExp.
        giveExp(0);


        if (PlayerPrefs.HasKey("MainHealth"))
        {
            MainHealth = PlayerPrefs.GetFloat("MainHealth");
        }
        // With zeros maxHpUpd only rebuilds maxHealth; health is then set to full and displayed.
        maxHpUpd(0, 0);
        health = maxHealth;
        healthChange(0);
        if (PlayerPrefs.HasKey("MainStamina"))
        {
            MainStamina = PlayerPrefs.GetFloat("MainStamina");
        }
        maxStmUpd(0, 0);
        stamina = maxStamina;
        staminaChange(0, false, 0);
        if (PlayerPrefs.HasKey("MainDamage"))
        {
            MainDamage = PlayerPrefs.GetFloat("MainDamage");
        }
        damageUpd(0, 0);
        if (PlayerPrefs.HasKey("MainRunes"))
        {
            MainRunes = PlayerPrefs.GetFloat("MainRunes");
        }
        runesUpd(0, 0);
        if (PlayerPrefs.HasKey("MainArmor"))
        {
            MainArmor = PlayerPrefs.GetFloat("MainArmor");
        }
        armorUpd(0, 0, 0);
        if (PlayerPrefs.HasKey("MainMag"))
        {
            MainMag = PlayerPrefs.GetFloat("MainMag");
        }
        magUpd(0, 0, 0);

        if (PlayerPrefs.HasKey("seconds"))
        {
            seconds = PlayerPrefs.GetInt("seconds");
        }
        if (PlayerPrefs.HasKey("minutes"))
        {
            minutes = PlayerPrefs.GetInt("minutes");
        }
        if (PlayerPrefs.HasKey("hours"))
        {
            hours = PlayerPrefs.GetInt("hours");
        }
        if (PlayerPrefs.HasKey("kills"))
        {
            kills = PlayerPrefs.GetInt("kills");
        }
    }
    #endregion
    #region Прочее
    /// <summary>
    /// Spawns an unparented copy of bleedingEffect at the hero's center, scaled siz in x and y with
    /// z scale 0; bleeding ticks use 0.5 and the start of bleeding uses 1.75.
    /// </summary>
    public void instBlood(float siz)
    {
        GameObject b = Instantiate(bleedingEffect, centerHero.position, Quaternion.identity);
        b.transform.localScale = new Vector3(siz, siz, 0);
    }
    /// <summary>
    /// PlayOneShot on the canvas AudioSource lets clips overlap instead of replacing one another.
    /// </summary>
    public void play(AudioClip clip)
    {
        canvas.GetComponent<AudioSource>().PlayOneShot(clip);
    }
    public void equipNumberChose(bool numb)
    {
        equip_1_chose = numb;
    }

    public void strongRunesOpen()
    {
        strongRunes = true;
    }
    #endregion
}
