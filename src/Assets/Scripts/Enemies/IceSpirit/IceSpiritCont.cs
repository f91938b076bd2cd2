/*
 * An enemy controller that runs a timer-and-flag state machine each frame: an idle cooldown while
 * it drifts toward a point above the hero, then one of two randomly picked attacks, with knockback
 * and stun able to interrupt either and death ending everything. Update advances the timers and
 * flips the shared flags (agr, cooldown, attack_1, attack_2, dmgTaken, stun, oneDead), and
 * FixedUpdate reads the same flags to move moveObject and copy its position onto PARENT. Other
 * scripts drive it through AGR to start the fight, DMG to try a knockback, the three INSTSPIKE
 * methods to spawn projectiles and roomUpdate to re-point where spawned objects are parented.
 */
using UnityEngine;
using UnityEngine.UI;

public class IceSpiritCont : MonoBehaviour
{
    public bool agr;
    public float rangeToHero;
    public float heightToHero;
    /// <summary>
    /// Set only in the cooldown branch of Update; r is true when the hero is more than 1 unit away
    /// horizontally, h when the vertical offset is outside -16..-14, and FixedUpdate moves only
    /// while either is true.
    /// </summary>
    bool r, h;

    public Transform moveObject;
    public float moveObjSpeed;
    public float moveObjSpeedRotation;

    public Transform PARENT;

    /// <summary>
    /// Shared by both attacks, so only one attack flag should be active at a time; it is reset when
    /// an attack ends, on a knockback and during stun.
    /// </summary>
    float attackTimer;

    public bool attack_1;
    public GameObject Spike;
    public Transform SpikeSpawn;

    public bool attack_2;
    public GameObject Spike_2;
    public Transform lookAtObj;

    float cooldownTimer;
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;

    bool stun;

    /// <summary>
    /// While true, Update decays dmgSpeed and FixedUpdate pushes the enemy with it; attacks and
    /// cooldown movement are suspended.
    /// </summary>
    public bool dmgTaken;
    public float dmgChance;
    public Transform dmgObj;
    public float startDmgPush;
    /// <summary>
    /// dmgStartSpeed is copied from startDmgPush once in Start, and every successful DMG call
    /// restarts dmgSpeed from it.
    /// </summary>
    float dmgSpeed, dmgStartSpeed;
    float dmgTimer;

    public GameObject trophyObject_1, trophyObject_2;
    public GameObject trophyScript_1, trophyScript_2;
    public int chanceToDrop;

    EnemyStats enStats;
    GameObject room;
    /// <summary>
    /// Latch that makes dead() run once and disables every other branch afterwards.
    /// </summary>
    bool oneDead;

    public GameObject fightZone;

    [Header ("ЗВУКИ")]
    public AudioClip spikeSpawnSound;
    public AudioClip dmgTakenSound;

    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // The parent of this room object becomes the parent of every spawned spike and trophy;
        // roomUpdate re-reads it.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        dmgStartSpeed = startDmgPush;

        // Difficulty scales the public fields once per Start: Diff 1 stretches cooldowns to 130%
        // (2..4 s becomes 2.6..5.2 s), Diff 3 halves them and cuts dmgChance to 80% (50 becomes
        // 40); any other value leaves them unchanged.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130f;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50f;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50f;

            dmgChance = dmgChance / 100 * 80f;
        }
        // Rolled after scaling, so the first cooldown already uses the adjusted range.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }
        // The local stun latch makes the sound play once per stun, not every frame that EnemyStats
        // reports stun.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            stun = true;
        }
        if(dmgTaken)
        {
            // Every frame that finds 0.04 s accumulated takes 2.5 off dmgSpeed and restarts the
            // timer; with startDmgPush 12 the speed goes 9.5, 7, 4.5, 2, so the push ends after
            // four steps (about 0.16 s) and the enemy returns to cooldown.
            dmgTimer += Time.deltaTime;
            if(dmgTimer>=0.04f)
            {
                dmgSpeed -= 2.5f;
                dmgTimer = 0;
            }

            if(dmgSpeed <= 2)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);

                dmgTaken = false;
                dmgTimer = 0;
                cooldown = true;
            }
        }
        // While stunned, attacks, cooldown and knockback are cleared every frame, and dType 1 (DMG
        // uses 0) tells the Animator which hurt animation to show; once EnemyStats clears stun, a
        // fresh cooldown is rolled and the enemy resumes idling.
        if (stun && !oneDead)//стан
        {
            //анимация
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);
            attack_1 = false;
            attack_2 = false;
            attackTimer = 0;

            cooldown = false;
            cooldownTimer = 0;

            dmgTaken = false;
            dmgTimer = 0;
            if(!enStats.stun)//вышел из стана
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);

                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = true;
            }
        }

        if(agr && !oneDead && !stun && !dmgTaken)
        {
            //ATK_1
            if(attack_1)
            {
                attackTimer += Time.deltaTime;
                //anim
                if(attackTimer >= 0.1f && attackTimer <= 0.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if(attackTimer >= 3)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.2f)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                }
            }
            //ATK_2
            if(attack_2)
            {
                attackTimer += Time.deltaTime;
                //anim
                if (attackTimer >= 0.1f && attackTimer <= 0.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 1.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 1.75f)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }
        }
        if(cooldown && !oneDead && !stun)
        {
            // Offsets are hero minus enemy, so a positive rangeToHero means the hero is to the
            // right; these public fields are only refreshed during cooldown.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            cooldownTimer += Time.deltaTime;
            GetComponent<Animator>().SetBool("Idle", true);
            // An attack starts only when the cooldown has elapsed and the hero is inside a box of
            // ±19 units horizontally and between -22 and 3 vertically; outside it the timer keeps
            // growing, so the attack fires on the first frame the hero re-enters.
            if(cooldownTimer >= cooldownDuration && heightToHero < 3 && heightToHero > -22
                && rangeToHero >= -19 && rangeToHero <= 19)
            {
                // The integer overload excludes the maximum, so tNum is 1 or 2 with equal odds.
                int tNum = Random.Range(1, 3);
                if(tNum==1)
                {
                    attack_1 = true;
                }
                if(tNum==2)
                {
                    attack_2 = true;
                }
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Idle", false);
            }

            //дистанция
            if (rangeToHero < -1 || rangeToHero > 1)
            {
                r = true;
            }
            else
            { r = false; }
            if(heightToHero < -16f || heightToHero > -14f)
            {
                h = true;
            }
            else
            { h = false; }
        }
    }

    private void FixedUpdate()
    {
        // Steering happens only during cooldown; during attacks, knockback, stun or death this
        // block is skipped.
        if(!oneDead && agr && !dmgTaken && cooldown && !stun)
        {
            if (r || h)
            { 
                // Moves along the current facing, pins z to 0, then turns toward a point 14 units
                // above the hero's centre; Time.deltaTime returns the fixed step inside
                // FixedUpdate, so the turn rate matches the move step.
                moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;
                moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
                Vector3 centHeroPos = new Vector3(enStats.hero.GetComponent<HeroStats>().centerHero.position.x,
                    enStats.hero.GetComponent<HeroStats>().centerHero.position.y + 14, enStats.hero.GetComponent<HeroStats>().centerHero.position.z);
                moveObject.rotation = Quaternion.Slerp(moveObject.rotation,
                Quaternion.LookRotation(centHeroPos - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
                 PARENT.position = moveObject.position;
            }
        }

        if(!oneDead && dmgTaken && !stun)
        {
            // dmgObj was aimed from the hero's centre at moveObject in DMG, so its forward pushes
            // the enemy away from the hero.
            moveObject.position += dmgObj.forward * dmgSpeed * Time.fixedDeltaTime;
            PARENT.position = moveObject.position;
        }
    }

    /// <summary>
    /// Death saves the enemyKey flag in PlayerPrefs, notifies the fight zone if one is set, stops
    /// aggression, credits the kill and experience, unlocks the bestiary entry and rolls a trophy
    /// drop.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if(fightZone!=null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().iceBoulderDestroy);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian systems get stateText and all others EngStateText; the
        // trophy texts below follow the same rule.
        if (Application.systemLanguage == SystemLanguage.Russian
                || Application.systemLanguage == SystemLanguage.Ukrainian
                || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // The roll is 0..100 inclusive, so chanceToDrop 30 drops on 31 of 101 values, 100 always
        // drops and 0 still drops on a roll of 0.
        int chance = Random.Range(0, 101);
        if (chanceToDrop >= chance)
        {
            // 0 or 1 with equal odds, choosing which trophy and which bestiary trophy text is
            // unlocked.
            int tType = Random.Range(0, 2);
            if (tType == 0)
            {
                GameObject obj = Instantiate(trophyObject_1, new Vector2
                    (transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
                obj.GetComponent<GetEquip>().itemScript = trophyScript_1;
                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian
                    || Application.systemLanguage == SystemLanguage.Ukrainian
                    || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if (tType == 1)
            {
                GameObject obj = Instantiate(trophyObject_2, new Vector2
                    (transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
                obj.GetComponent<GetEquip>().itemScript = trophyScript_2;
                //если предмет из подземелья
                obj.GetComponent<GetEquip>().Number = 2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian
                    || Application.systemLanguage == SystemLanguage.Ukrainian
                    || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }

        // oneDead is raised last, after all death work, so the health check in Update never calls
        // dead() again.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Repeat calls do nothing; the first one enters cooldown, so the enemy drifts before its first
    /// attack.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            cooldown = true;
        }
    }
    public void DMG(int percent)
    {
        // Two independent integer rolls of 0..99; knockback needs both percent and dmgChance to
        // reach their roll, so percent 50 and dmgChance 40 succeed on 51% × 41%, about 21% of
        // hits; hits are ignored when health is gone or during stun.
        float tPerc = Random.Range(0, 100);
        float tPerc2 = Random.Range(0, 100);
        if (percent >= tPerc && dmgChance >= tPerc2 && enStats.health>0 && !enStats.stun)
        {
            // Placing dmgObj at the hero's centre and facing moveObject sets the knockback
            // direction read in FixedUpdate.
            dmgObj.position = GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position;
            dmgObj.LookAt(moveObject);
            dmgSpeed = dmgStartSpeed;
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attackTimer = 0;

            cooldown = false;
            // Pre-filling two thirds of the cooldown shortens the next wait: with a 3 s duration
            // the timer restarts at 2 s, leaving 1 s once knockback ends.
            cooldownTimer = cooldownDuration / 1.5f;

            dmgTaken = true;
        }
    }

    public void INSTSPIKE_Right()
    {
        // Integer ranges exclude the maximum, so the spike launches with x 1..31 and y 15..49;
        // INSTSPIKE_Left mirrors it with a 180° Y rotation.
        GameObject spikeObj = Instantiate(Spike, SpikeSpawn.position, Quaternion.identity, room.transform.parent);
        spikeObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        spikeObj.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(1, 32), UnityEngine.Random.Range(15, 50));

        enStats.hero.GetComponent<HeroController>().play(spikeSpawnSound);
    }
    public void INSTSPIKE_Left()
    {
        GameObject spikeObj = Instantiate(Spike, SpikeSpawn.position, Quaternion.Euler(0, 180f, 0), room.transform.parent);
        spikeObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        spikeObj.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-1, -32), UnityEngine.Random.Range(15, 50));

        enStats.hero.GetComponent<HeroController>().play(spikeSpawnSound);
    }

    public void INSTSPIKE()
    {
        // lookAtObj is turned toward the hero's centre, and the rotation of its linked Obj_1
        // orients Spike_2.
        lookAtObj.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        GameObject spikeObj = Instantiate(Spike_2, SpikeSpawn.position, 
            lookAtObj.GetComponent<LinkToObjects>().Obj_1.transform.rotation, room.transform.parent);
        spikeObj.GetComponent<IceSpiritSpike>().hero = enStats.hero;

        enStats.hero.GetComponent<HeroController>().play(spikeSpawnSound);
    }

    public void roomUpdate()
    {
        // Re-reads the same hero room link as Start, so later spawns attach under the current
        // room's parent.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
