/*
 * Drives one ground enemy through a per-frame state machine: once AGR switches it on, Update moves
 * it between a cooldown phase that walks toward the hero, a two-missile attack, a timed retreat, a
 * hit reaction started by DMG and a stun driven by EnemyStats. When a phase ends it picks the next
 * one at random. The phases are plain bool flags (cooldown, attack_1, runBack, dmgTaken, stun)
 * that each branch sets and clears, and FixedUpdate reads the same flags plus rangeToHero and
 * heightToHero to move the transform. Death is handled once by dead, after which oneDead blocks
 * the branches of Update, FixedUpdate and rot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Sprites;

public class ToxicCont : MonoBehaviour
{
    /// <summary>
    /// Gates the attack and retreat branches of Update; AGR sets it on the first call and dead
    /// clears it.
    /// </summary>
    public bool agr = false;
    public float speed;
    /// <summary>
    /// Hero x minus enemy x, refreshed in several branches; positive means the hero is to the
    /// right, and FixedUpdate reuses the last value written here.
    /// </summary>
    public float rangeToHero;
    public float heightToHero;

    /// <summary>
    /// Set when the hero is on the side the enemy is not facing; the turn is applied only after
    /// rotateTimer passes a delay, so the enemy reacts late instead of flipping instantly.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    public bool rotateLeft;

    private float attackTimer;
    private bool attack_1;
    public GameObject ToxicMissile;
    public Transform ToxicMissileSpawn;
    /// <summary>
    /// Counts missiles fired in the current attack (0, 1 or 2) so each of the two shots spawns once
    /// even though its time window stays open for many frames.
    /// </summary>
    private float mNumb;

    //бегство
    public bool runBack;
    /// <summary>
    /// Rolled between 0.6 and 1.4 seconds at the start of each retreat; attackTimer doubles as the
    /// retreat clock.
    /// </summary>
    private float runBackDuration;

    /// <summary>
    /// Read but never written in this class, so its value has to come from another component.
    /// </summary>
    public bool OnGround;

    private float cooldownTimer;
    /// <summary>
    /// Seconds the cooldown phase must last before an attack or retreat can be chosen; re-rolled
    /// from the Min/Max range each time a phase ends.
    /// </summary>
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;
    /// <summary>
    /// Local copy of enStats.stun; comparing the two detects the frame the stun starts and the
    /// frame it ends.
    /// </summary>
    private bool stun;

    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, compared with a 0–99 roll in DMG, that a hit interrupts the enemy.
    /// </summary>
    public float dmgChance;

    //ДРОП
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Compared with a 0–100 roll in dead; for example 30 drops a trophy on rolls 0 through 30.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Taken from the hero's next-room link; its parent becomes the parent of spawned missiles and
    /// trophies, and roomUpdate refreshes it.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Set at the end of dead so the death sequence, and every other behaviour, runs only once.
    /// </summary>
    private bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip attack_1_sound;
    public AudioClip attack_1_rdy;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;


    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // Needs EnemyStats on the same object and a hero whose nextRoomObjects carries
        // LinkToObjects, otherwise this throws.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Diff 1 scales both cooldown bounds by 1.3, so a range of 2–4 seconds becomes 2.6–5.2.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100f) * 130f;
            MaxCooldownDuration = (MaxCooldownDuration / 100f) * 130f;
        }
        // Diff 3 halves the cooldown bounds (2–4 becomes 1–2) and scales dmgChance by 0.8 (50
        // becomes 40).
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100f) * 50f;
            MaxCooldownDuration = (MaxCooldownDuration / 100f) * 50f;
            dmgChance = (dmgChance / 100f) * 80f;
        }

        // Rolled after the difficulty scaling so the first cooldown already uses the adjusted
        // range.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        // Death is checked first so a killed enemy runs no other branch this frame.
        if (enStats.health <= 0 && oneDead == false)
        {
            dead();
        }

        // Fires only on the frame enStats.stun turns on while the local flag is still false;
        // velocity is zeroed only when grounded, so an airborne enemy keeps falling.
        if (enStats.stun && stun == false && oneDead == false)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround == true)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }


        //РАНЕН
        if (dmgTaken == true && oneDead == false)
        {
            // The hit reaction lasts dmgTakenDuration seconds; when it ends the enemy picks one of
            // three follow-ups with equal odds.
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                // The integer overload excludes the upper bound, so i is 1, 2 or 3.
                int i = Random.Range(1, 4);
                if (i == 1) { cooldown = true; } //ждет
                if (i == 2) {
                    GetComponent<Animator>().SetBool("Idle", true);
                    enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                    attack_1 = true;
                } //атакует
                if (i == 3) { runBack = true; } //убегает
            }
        }

        // While stunned, every frame clears all other phase flags and timers so nothing resumes
        // mid-way; dType 1 selects the stun variant of the damage animation, where DMG uses 0.
        if (stun == true && oneDead == false) //удар
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);
            attack_1 = false;
            attackTimer = 0;
            mNumb = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;
            dmgTaken = false;
            dmgTakenTimer = 0;
            // When EnemyStats lifts the stun, the enemy always returns to a fresh cooldown with a
            // newly rolled duration.
            if (enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = true;
            }
        }


        //агр
        if (agr == true && oneDead == false && stun == false && dmgTaken == false)
        {

            // Attack timeline on attackTimer: Attack animation from 0.1 to 0.5 s, first missile at
            // 1.35 s, second at 1.45 s, back to Idle at 2.0 s and into cooldown at 2.1 s.
            if (attack_1 == true)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack", true);
                }

                // The first shot flies flat and fast at 37 units/s horizontally; the x sign
                // follows the facing.
                if (attackTimer >= 1.35 && mNumb <= 0)
                {
                    enStats.hero.GetComponent<HeroController>().play(attack_1_sound);
                    GameObject myMissile = (GameObject)Instantiate(ToxicMissile, ToxicMissileSpawn.position, transform.rotation, room.transform.parent);
                    myMissile.GetComponent<EnemyDamage>().hero = enStats.hero;
                    if (rotateLeft == false)
                    {
                        myMissile.GetComponent<Rigidbody2D>().velocity = new Vector2(37f, 5f);
                    }
                    if (rotateLeft == true)
                    {
                        myMissile.GetComponent<Rigidbody2D>().velocity = new Vector2(-37f, 5f);
                    }
                    mNumb++;
                }
                // If one frame jumps from below 1.35 to past 1.45, both shots fire that same
                // frame: the first raises mNumb to 1, which still passes this mNumb <= 1 test.
                if (attackTimer >= 1.45 && mNumb <= 1)
                {
                    GameObject myMissile1 = (GameObject)Instantiate(ToxicMissile, ToxicMissileSpawn.position, transform.rotation, room.transform.parent);
                    myMissile1.GetComponent<EnemyDamage>().hero = enStats.hero;
                    // The second shot is a steeper throw with gravity scale 7 and 23 units/s
                    // upward, so it drops sooner than the first.
                    myMissile1.GetComponent<Rigidbody2D>().gravityScale = 7;
                    if (rotateLeft == false)
                    {
                        myMissile1.GetComponent<Rigidbody2D>().velocity = new Vector2(22f, 23f);
                    }
                    if (rotateLeft == true)
                    {
                        myMissile1.GetComponent<Rigidbody2D>().velocity = new Vector2(-22f, 23f);
                    }
                    mNumb++;
                }

                if (attackTimer >= 2f)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack", false);
                }
                // Ends the attack; cooldownTimer is not reset here, so the next cooldown counts
                // from whatever value it already holds.
                if (attackTimer >= 2.1)
                {
                    attackTimer = 0;
                    mNumb = 0;
                    attack_1 = false;
                    cooldown = true;
                }
            }


            if (runBack == true)
            {
                // attackTimer is 0 only on the first retreat frame (it is reset whenever a phase
                // ends), so the duration is rolled once per retreat.
                if (attackTimer <= 0)
                {
                    runBackDuration = Random.Range(0.6f, 1.4f);
                }
                GetComponent<Animator>().SetBool("Idle", false);
                if (OnGround == true)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                else
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
                GetComponent<Animator>().SetFloat("RunType", 1);

                // The enemy keeps turning to face the hero during the retreat, using a 0.2 s
                // delay; FixedUpdate moves it along -transform.right, so it backs away from the
                // hero.
                if (rotateReady == true)
                {
                    rotateTimer += Time.deltaTime;
                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        // A rangeToHero of exactly 0 matches neither test and leaves the facing
                        // unchanged.
                        if (rangeToHero > 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }
                        rotateTimer = 0;
                    }
                }

                // Distance is recomputed after the turn check, so a pending turn applies the value
                // from the previous frame.
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //дистанция от врага до героя
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                if (rangeToHero > 0 && rotateLeft == true && rotateReady == false) //сменить сторону
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0 && rotateLeft == false && rotateReady == false) //сменить сторону
                {
                    rotateReady = true;
                }

                attackTimer += Time.deltaTime;
                // A retreat that ends in the air always falls back to cooldown; on the ground it
                // picks cooldown or attack with equal odds.
                if (attackTimer >= runBackDuration)
                {
                    if (OnGround == true)
                    {
                        // The upper bound is excluded, so i is 1 or 2.
                        int i = UnityEngine.Random.Range(1, 3);
                        if (i == 1)
                        {
                            attackTimer = 0;
                            cooldown = true; //ждет
                            runBack = false;
                        }
                        if (i == 2)
                        {
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Idle", true);
                            attackTimer = 0;
                            attack_1 = true; //атакует
                            enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                            runBack = false;
                        }
                    }
                    else
                    {
                        attackTimer = 0;
                        cooldown = true; //ждет
                        runBack = false;
                    }
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }



        // Runs regardless of agr and dmgTaken; DMG and the stun branch clear cooldown, which is
        // what keeps it idle then.
        if (cooldown == true && oneDead == false && stun == false)
        {
            GetComponent<Animator>().SetFloat("RunType", 0);
            // Same delayed turn as the retreat, but with a 0.4 s delay.
            if (rotateReady == true)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //дистанция от врага до героя
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false) //сменить сторону
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false) //сменить сторону
            {
                rotateReady = true;
            }


            cooldownTimer += Time.deltaTime;

            // Farther than 6 units horizontally the enemy walks toward the hero; the animator
            // flags set here mirror the movement rules in FixedUpdate.
            if (rangeToHero < -6f || rangeToHero > 6f) //бежит к герою
            {
                if (OnGround == true)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (OnGround == false)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }

            if (rangeToHero >= -6f && rangeToHero <= 6f) //стоит рядом с героем
            {
                if (OnGround == true)
                {
                    // Within 6 units it still walks when the hero is more than 1 unit below or 4
                    // units above, otherwise it stands idle.
                    if (heightToHero < -1 || heightToHero > 4)
                    {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    else
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
                if (OnGround == false)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }


            // Close range: within 12 units horizontally, with the hero between 17 below and 4
            // above, on the ground and with the cooldown elapsed, it chooses attack or retreat
            // with equal odds.
            if (rangeToHero >= -12 && rangeToHero <= 12 && cooldownTimer >= cooldownDuration && heightToHero > -17 && heightToHero < 4 && OnGround == true)
            {
                int i = Random.Range(1, 3);
                if (i == 1) { attack_1 = true; enStats.hero.GetComponent<HeroController>().play(attack_1_rdy); } //атакует
                if (i == 2) { runBack = true; } //убегает
                // Faces the hero at once so the missiles and the retreat direction use the current
                // side rather than waiting for the delayed turn.
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }



            // Long range: 12 to 55 units away it only attacks, waits 0.6 s longer than at close
            // range and needs a tighter height band of -2 to 4; beyond 55 units no decision is
            // made and it keeps walking.
            if (rangeToHero >= -55f && rangeToHero < -12f || rangeToHero <= 55f && rangeToHero > 12f)
            {
                if (cooldownTimer >= cooldownDuration + 0.6 && heightToHero > -2 && heightToHero < 4 && OnGround == true)
                {
                    attack_1 = true;
                    enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }
        }

    }


    /// <summary>
    /// Movement is applied here with fixedDeltaTime, using the flags and distances last written by
    /// Update.
    /// </summary>
    void FixedUpdate()
    {
        if (oneDead == false)
        {
            if (cooldown == true && stun == false && dmgTaken == false)
            {
                if (rangeToHero < -6f || rangeToHero > 6f) //бежит к герою
                {
                    // transform.right flips with the 180-degree y rotation, so this always moves
                    // in the facing direction, toward the hero once the turn has applied.
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }

                if (rangeToHero >= -6f && rangeToHero <= 6f) //стоит рядом с героем
                {
                    if (heightToHero < -1 || heightToHero > 4) //бежит к герою
                    {
                        transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }
                }
            }
            // Moves opposite to the facing at the same speed.
            if (runBack == true && stun == false && dmgTaken == false)
            {
                transform.position += transform.right * (-speed) * Time.fixedDeltaTime;
            }
        }
    }

    void dead()
    {
        // Stores 1 under this enemy's key in PlayerPrefs, so the kill persists outside this
        // object.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);

        agr = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);

        // DeadType is 0 when the enemy faces the hero at death and 1 when it faces away; with
        // rangeToHero exactly 0 neither test matches and DeadType is left as it was.
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //дистанция от врага до героя
        if (rangeToHero > 0)
        {
            if (rotateLeft == false) { GetComponent<Animator>().SetFloat("DeadType", 0); }
            if (rotateLeft == true) { GetComponent<Animator>().SetFloat("DeadType", 1); }
        }
        if (rangeToHero < 0)
        {
            if (rotateLeft == false) { GetComponent<Animator>().SetFloat("DeadType", 1); }
            if (rotateLeft == true) { GetComponent<Animator>().SetFloat("DeadType", 0); }
        }

        enStats.hero.GetComponent<HeroStats>().kills++;
        // Unlocks this enemy's bestiary entry and shows its Russian-language text on Russian,
        // Ukrainian or Belarusian systems, otherwise the English text.
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        } else {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        //ДРОП
        int i1 = Random.Range(0, 101);
        // On a drop, one of the two trophies is chosen with equal odds and spawned 4 units above
        // the enemy; its bestiary entry is unlocked with the same language choice.
        if (chanceToDrop >= i1)
        {
            int i2 = Random.Range(0, 2);
            if (i2 == 0)
            {
                GameObject myTrophy = (GameObject)Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                myTrophy.GetComponent<GetEquip>().itemScript = trophyScript_1;

                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if (i2 == 1)
            {
                GameObject myTrophy = (GameObject)Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                myTrophy.GetComponent<GetEquip>().itemScript = trophyScript_2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }
        
        // Set last so the whole sequence above runs exactly once.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }


    //АГРО ОТ ТРИГГЕРА
    public void AGR()
    {
        // Only the first call has any effect: it starts the cooldown phase and turns the enemy
        // toward the hero.
        if (agr == false)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }


    /// <summary>
    /// Turns the enemy to face the hero immediately, without the delay used in Update.
    /// </summary>
    void rot()
    {
        if (oneDead == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //дистанция от врага до героя
            if (rangeToHero > 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToHero < 0)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
        }
    }


    //получается дамаг и толчок (герой и пуля дамага)
    public void DMG(int percent)
    {
        // The integer overload gives 0 to 99, so percent 100 always passes and percent 0 passes
        // only on a roll of 0; both rolls must pass, the enemy must be alive and it must not be
        // stunned.
        float i1 = Random.Range(0, 100);
        float i2 = Random.Range(0, 100);
        if (percent >= i1 && dmgChance >= i2 && enStats.health > 0 && enStats.stun == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //дистанция от врага до героя
            // The push points away from the hero: a hero to the right gives a negative x velocity
            // of dmgTakenPush.
            if (rangeToHero > 0) //герой ударил слева
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
            }
            if (rangeToHero < 0) //герой ударил справа
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
            }
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);


            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);
            attack_1 = false;
            attackTimer = 0;
            mNumb = 0;
            runBack = false;
            cooldown = false;
            // Gives the cooldown that may follow a head start: with a cooldownDuration of 5 the
            // timer resumes at 2.
            cooldownTimer = cooldownDuration / 2.5f;
            // Update then runs the hit timer and afterwards picks cooldown, attack or retreat.
            dmgTaken = true;
        }
    }


    public void roomUpdate()
    {
        // Called when the hero's next room changes so later missiles and trophies are parented
        // under the new room's parent.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
