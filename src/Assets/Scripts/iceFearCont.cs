/*
 * Drives a flying boss enemy. It waits until AGR is called, then alternates between a cooldown and
 * one of two timed attacks. During the cooldown it glides after the hero and rolls the next
 * attack, and each attack sets its animator flags from a shared attackTimer. Update advances the
 * timers and picks attacks, while FixedUpdate moves a separate moveObject transform and copies its
 * position onto the boss. The public missile methods spawn projectiles parented under the current
 * room. When EnemyStats health reaches zero, dead records the kill, unlocks bestiary entries,
 * grants experience and may drop one of two trophies, and oneDead then halts every other branch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class iceFearCont : MonoBehaviour
{
    //Проверка на игрока в радиусе
    public bool agr;
    /// <summary>
    /// Signed offsets from the boss to the hero (hero minus boss), refreshed only while in
    /// cooldown; a positive rangeToHero means the hero is to the right.
    /// </summary>
    public float rangeToHero;
    public float heightToHero;
    /// <summary>
    /// Read by FixedUpdate: the boss moves only while r or h is true.
    /// </summary>
    bool r;
    bool h;
    //Притягивание к герою
    public Transform moveObject;
    /// <summary>
    /// moveObjSpeed is the distance per second along moveObject.forward; moveObjSpeedRotation
    /// scales the Slerp fraction that turns moveObject toward the hero each step.
    /// </summary>
    public float moveObjSpeed;
    public float moveObjSpeedRotation;
    //Таймер атаки
    float attackTimer;
    //Слэш - 1
    public bool attack_1;
    public GameObject attack_1_missile;
    public Transform miss_1_SpawnR;
    public Transform miss_1_SpawnL;
    //Каст ракеты - 2
    public bool attack_2;
    public GameObject attack_2_missile;
    //Кулдаун
    float cooldownTimer;
    /// <summary>
    /// Redrawn between the Min and Max values each time an attack starts, using the values as
    /// scaled by difficulty in Start.
    /// </summary>
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;
    //Скрипт - дроп (Трофей)
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    //Скрипты трофеев
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    //Шанс дропа
    public int chanceToDrop;
    /// <summary>
    /// Cached in Start; it also supplies the hero, enemyKey, bestiary button and trophy texts used
    /// on death.
    /// </summary>
    EnemyStats enStats;
    //Комната
    GameObject room;
    //Проверка на смерть
    bool oneDead;
    //Зона боя
    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip missiles_1_Spawn;
    public AudioClip deadSound;

    void Start()
    {
        // EnemyStats.hero must already be assigned here, since room is read through the hero's
        // nextRoomObjects.
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // Puts moveObject on the boss so the first movement step, which copies moveObject's
        // position back, does not jump the boss elsewhere.
        moveObject.position = transform.position;
        // Difficulty 1 stretches cooldowns to 130% and difficulty 3 shrinks them to 50%; other
        // values leave them unchanged. For example, a Min of 2 becomes 2.6 or 1.
        if(PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 130;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 50;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 50;
        }
        // Float Random.Range can return either end of the range.
        cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        // Checked before the attack logic, so a killing blow stops attacks in the same frame.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }
        if (agr && !oneDead)
        {
            if (attack_1)
            {
                // Both attacks share attackTimer, and the cooldown branch sets only one attack
                // flag. Attack_1 turns its animator flag on between 0.1 and 0.6 s, returns to Idle
                // at 2.1 s and goes back to cooldown at 3.25 s.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.6f) 
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if(attackTimer >= 2.1f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.25f)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                }
            }
            if (attack_2)
            {
                // Attack_2 holds its animation until 4.5 s and returns to cooldown at 4.75 s;
                // Update never calls the MISSILE methods itself.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 4.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 4.75f)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }
        }
        if (cooldown && !oneDead)
        {
            // The offsets are recomputed only here, so outside cooldown they keep their last
            // values.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
            cooldownTimer += Time.deltaTime;
            GetComponent<Animator>().SetBool("Idle", true);

            // An attack starts only after the cooldown has elapsed and while the hero is within x
            // -23..23 and y between -26 and 7 of the boss. Otherwise the timer keeps counting, and
            // the attack fires on the first frame the hero is back in that window.
            if (cooldownTimer >= cooldownDuration && heightToHero < 7 && heightToHero > -26 && rangeToHero >= -23 && rangeToHero <= 23)
            {
                // Integer Random.Range excludes the maximum, so this yields 1 or 2 with equal
                // odds.
                int attackRND = UnityEngine.Random.Range(1, 3);
                if (attackRND == 1)
                {
                    attack_1 = true;
                }
                if (attackRND == 2)
                {
                    attack_2 = true;
                }
                cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Idle", false);
            }

            if (rangeToHero < -1 || rangeToHero > 1)
            {
                r = true;
            }
            else
            {
                h = false;
            }
            if (heightToHero < -14 || heightToHero > -16)
            {
                r = true;
            }
            else
            {
                h = false;
            }
        }
    }

    private void FixedUpdate()
    {
        // Movement happens only during cooldown, so the boss hovers in place while an attack
        // plays.
        if (!oneDead && agr)
        {
            if (cooldown)
            {
                if (r || h)
                {
                    // The boss is never placed on the hero directly. Instead, moveObject keeps
                    // flying at moveObjSpeed along its own forward axis and gradually curves
                    // toward the aim point.
                    moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;
                    // Forcing z to 0 keeps a tilted heading from carrying the boss out of the 2D
                    // play plane.
                    moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
                    // The aim point is 7 units above the hero's centerHero.
                    Vector3 lookPos = new Vector3(GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.x, GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.y + 7, GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.z);
                    moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(lookPos - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
                    // Only the position is copied, so the boss's own rotation is not changed by
                    // this movement.
                    transform.position = moveObject.position;
                }
            }
        }
    }


    void dead()
    {
        // Stores 1 under this enemy's key in PlayerPrefs to record the kill.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }
        // Clearing agr stops both the attack branch and the movement in FixedUpdate.
        agr = false;
        // Both sounds play through the hero's HeroController rather than on the boss.
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        enStats.hero.GetComponent<HeroStats>().kills++;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Belarusian and Ukrainian systems get stateText, and every other language gets
        // EngStateText; the same rule is repeated for each trophy text.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        // Kill count, bestiary unlock and experience are all applied to the hero before the drop
        // roll.
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);


        // The roll covers 0..100 (101 values). With chanceToDrop 30, a drop happens on 31 of them,
        // about 30.7%, and even a chance of 0 drops when the roll is 0.
        int rndDrop = UnityEngine.Random.Range(0, 101);
        if (chanceToDrop >= rndDrop)
        {
            // Picks trophy 0 or 1 with equal odds, and only the chosen trophy's bestiary text is
            // unlocked.
            int rndTrpohyDrop = UnityEngine.Random.Range(0, 2);
            if (rndTrpohyDrop == 0)
            {
                // The drop spawns at the boss's x,y with z 0, under the parent of the current
                // room.
                GameObject Obj_1 = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
                Obj_1.GetComponent<GetEquip>().itemScript = trophyScript_1;
                Obj_1.GetComponent<GetEquip>().Number = 2;
                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if (rndTrpohyDrop == 1)
            {
                GameObject Obj_2 = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
                Obj_2.GetComponent<GetEquip>().itemScript = trophyScript_2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }
        // oneDead is set last; from then on it blocks dead from running again and stops Update and
        // FixedUpdate.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Starts the fight once, and repeated calls do nothing. Because it enters in cooldown, the
    /// first attack waits a full cooldownDuration.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            cooldown = true;
        }
    }

    public void attack_1_MISSILES()
    {
        // Two copies of the first missile spawn at the right and left spawn points.
        GameObject msl_1 = Instantiate(attack_1_missile, miss_1_SpawnR.position, Quaternion.identity, room.transform.parent);
        GameObject msl_2 = Instantiate(attack_1_missile, miss_1_SpawnL.position, Quaternion.identity, room.transform.parent);
        // Each copy's LinkToObjects.Obj_1 receives the hero on both its EnemyDamage and its
        // iceFearMissile.
        msl_1.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        msl_2.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        msl_1.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;
        msl_2.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missiles_1_Spawn);
    }
    public void MISSILE_1()
    {
        // MISSILE_1 to MISSILE_4 each spawn one attack_2_missile on a diagonal 15 units from the
        // hero's centerHero. The offsets are (-15,-15), (+15,+15), (+15,-15) and (-15,+15) in that
        // order.
        GameObject msl_1 = Instantiate(attack_2_missile, new Vector2(enStats.hero.GetComponent<HeroStats>().centerHero.position.x - 15, enStats.hero.GetComponent<HeroStats>().centerHero.position.y - 15), Quaternion.identity, room.transform.parent);
        // Each missile is turned toward the hero at spawn, and its LOOKAT target keeps it facing
        // him afterwards.
        msl_1.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        // The euler component gets the hero and the room, and playSoundEvent gets the hero.
        msl_1.GetComponent<euler>().hero = enStats.hero;
        msl_1.GetComponent<euler>().room = room;
        msl_1.GetComponent<LOOKAT>().target = enStats.hero.GetComponent<HeroStats>().centerHero;
        msl_1.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missiles_1_Spawn);
    }
    public void MISSILE_2()
    {
        GameObject msl_2 = Instantiate(attack_2_missile, new Vector2(enStats.hero.GetComponent<HeroStats>().centerHero.position.x + 15, enStats.hero.GetComponent<HeroStats>().centerHero.position.y + 15), Quaternion.identity, room.transform.parent);
        msl_2.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        msl_2.GetComponent<euler>().hero = enStats.hero;
        msl_2.GetComponent<euler>().room = room;
        msl_2.GetComponent<LOOKAT>().target = enStats.hero.GetComponent<HeroStats>().centerHero;
        msl_2.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missiles_1_Spawn);
    }
    public void MISSILE_3()
    {
        GameObject msl_3 = Instantiate(attack_2_missile, new Vector2(enStats.hero.GetComponent<HeroStats>().centerHero.position.x + 15, enStats.hero.GetComponent<HeroStats>().centerHero.position.y - 15), Quaternion.identity, room.transform.parent);
        msl_3.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        msl_3.GetComponent<euler>().hero = enStats.hero;
        msl_3.GetComponent<euler>().room = room;
        msl_3.GetComponent<LOOKAT>().target = enStats.hero.GetComponent<HeroStats>().centerHero;
        msl_3.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missiles_1_Spawn);
    }
    public void MISSILE_4()
    {
        GameObject msl_4 = Instantiate(attack_2_missile, new Vector2(enStats.hero.GetComponent<HeroStats>().centerHero.position.x - 15, enStats.hero.GetComponent<HeroStats>().centerHero.position.y + 15), Quaternion.identity, room.transform.parent);
        msl_4.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        msl_4.GetComponent<euler>().hero = enStats.hero;
        msl_4.GetComponent<euler>().room = room;
        msl_4.GetComponent<LOOKAT>().target = enStats.hero.GetComponent<HeroStats>().centerHero;
        msl_4.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missiles_1_Spawn);
    }

    public void roomUpdate()
    {
        // Re-reads the room from the hero's nextRoomObjects, so later missiles and drops are
        // parented under the new room.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
