/*
 * Drives one fire-casting enemy: Update runs, in order, the death check, the stun and hit-recoil
 * handling, then whichever timed action is flagged (ranged attack, two-fireball lob, third attack,
 * backward leap or retreat), and finally the cooldown phase that chases the hero and picks the
 * next action. FixedUpdate moves the transform for the chase and the retreat, using the
 * rangeToHero and heightToHero values Update last stored. Every action phase shares attackTimer
 * and the one-shot latches at_1/at_2, and clears them when it ends. Nothing starts until AGR sets
 * agr and cooldown. DMG starts the hit recoil, and dead() runs once when EnemyStats.health reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireMageCont : MonoBehaviour
{
    /// <summary>
    /// Set only by AGR and cleared by dead(); the action phases in Update require it, while the
    /// cooldown block is gated by its own flag instead.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Horizontal offset hero.x minus own x, positive when the hero is to the right; recomputed
    /// before most decisions and read by FixedUpdate between updates.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Vertical offset hero.y minus own y; refreshed only in the run-back and cooldown blocks, so
    /// FixedUpdate may use a value from an earlier frame.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Delayed-turn state: rotateReady is raised when the hero is behind the current facing, and
    /// rotateTimer counts until the flip (0.2 s while retreating, 0.4 s while chasing).
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when turned 180 degrees on Y; also picks the sign of the attack_3 projectile
    /// velocities.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Single clock shared by every action phase and the retreat; each phase resets it to 0 when it
    /// ends, so only one phase should be active at a time.
    /// </summary>
    private float attackTimer;
    public bool attack_1;
    public GameObject bigFireball;
    public Transform fireballSpawn;
    public bool attack_2;
    public bool attack_3;
    public GameObject fireball_3;
    public bool jump;
    /// <summary>
    /// One-shot latches so a spawn or sound fires on a single frame of a phase; the jump phase
    /// reuses at_1 to mean "has landed".
    /// </summary>
    private bool at_1;
    private bool at_2;
    public bool runBack;
    /// <summary>
    /// Rolled between 0.3 and 1.3 seconds on the first retreat frame, while attackTimer is still 0.
    /// </summary>
    private float runBackDuration;

    /// <summary>
    /// Not assigned anywhere in this class; every ground check below reads whatever value it holds.
    /// </summary>
    public bool OnGround;

    private float cooldownTimer;
    /// <summary>
    /// Random wait between MinCooldownDuration and MaxCooldownDuration, re-rolled after each action
    /// choice and after stun or hit recovery.
    /// </summary>
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;

    /// <summary>
    /// Local copy of EnemyStats.stun, so the stun sound and velocity stop happen only on the frame
    /// the stun begins.
    /// </summary>
    private bool stun;

    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percentage compared in DMG against a roll of 0 to 99; Start lowers it on difficulty 3.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percentage compared in dead() against a roll of 0 to 100 to decide whether a trophy drops.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// The hero's next-room Obj_1; its parent becomes the parent of spawned fireballs and loot, and
    /// roomUpdate re-reads it.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Death latch: set at the end of dead() so that dead() runs only once and every later block in
    /// Update and FixedUpdate is skipped.
    /// </summary>
    private bool oneDead;

    /// <summary>
    /// Optional; when assigned, dead() notifies it through FightZone.enemyDead.
    /// </summary>
    public GameObject fightZone;


    /// <summary>
    /// Every clip below is played through the hero's HeroController.play, not through an audio
    /// source on this object.
    /// </summary>
    [Header("ЗВУКИ")]
    public AudioClip attack_1_sound;
    public AudioClip attack_2_rdy;
    public AudioClip attack_2_sound;
    public AudioClip whoosh;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;


    /// <summary>
    /// Caches EnemyStats, resolves the spawn parent, scales the tuning values for the stored
    /// difficulty, then rolls the first cooldown.
    /// </summary>
    void Start()
    {
       enStats = GetComponent<EnemyStats>();
       room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty 1 lengthens the cooldowns to 130 percent (Min 2 s becomes 2.6 s). Difficulty
        // 3 halves them and cuts dmgChance to 80 percent (50 becomes 40). Other values leave the
        // Inspector numbers as they are.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;

            dmgChance = dmgChance / 100 * 80;
        }

        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }


    /// <summary>
    /// Each frame: death check, stun entry, recoil countdown, stun hold, action phases, then
    /// cooldown. Because dead() sets oneDead first, the remaining blocks already skip on the frame
    /// of death.
    /// </summary>
    void Update()
    {
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        // Runs on the rising edge of the shared stun. Only a grounded mage is stopped; an airborne
        // one keeps its velocity.
        if (enStats.stun == true && stun == false)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }

            stun = true;
        }

        // Counts the recoil started by DMG. When dmgTakenDuration has passed, the mage re-rolls
        // its cooldown and picks what to do next.
        if (dmgTaken == true && oneDead == false)
        {
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                //Задержка после урона
                dmgTakenTimer = 0;
                dmgTaken = false;

                GetComponent<Animator>().SetBool("DmgTaken", false);

                //Задержка
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                //Если рядом с героем
                if (rangeToHero >= -15 && rangeToHero <= 15 && OnGround == true)
                {
                    // The integer Range excludes its maximum, so this yields 1 or 2: an even split
                    // between a backward leap and cooldown.
                    int chanceOfAction = Random.Range(1, 3);
                    if (chanceOfAction == 1)
                    {
                        JUMP();
                    }
                    if (chanceOfAction == 2)
                    {
                        cooldown = true;
                    }
                }
                else
                {
                    cooldown = true;
                }
            }
        }


        // For as long as the shared stun lasts, this holds the DmgTaken pose with dType 1 (DMG
        // uses 0) and wipes every phase flag and timer each frame, so nothing resumes half-done
        // afterward.
        if (stun && oneDead == false)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            jump = false;
            at_1 = false;
            at_2 = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;
            dmgTaken = false;
            dmgTakenTimer = 0;

            // When the stun ends, the mage makes the same choice as after a hit: within 15 units
            // and grounded, an even split between leaping back and cooldown; otherwise cooldown.
            if (enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;

                //Задержка
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero >= -15 && rangeToHero <= 15 && OnGround == true && OnGround == true)
                {
                    int chanceOfAction = Random.Range(1, 3);
                    if (chanceOfAction == 1)
                    {
                        JUMP();
                    }
                    if (chanceOfAction == 2)
                    {
                        cooldown = true;
                    }                  
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // Action phases run only while aggroed, alive, not stunned and not recoiling. A DMG call
        // or a stun therefore freezes the running phase until those blocks clear its flag.
        if (agr == true && oneDead == false && stun == false && dmgTaken == false)
        {
            //Атака 1 
            if (attack_1 == true)
            {
                // attack_1 timeline: animation starts between 0.1 and 0.5 s, whoosh at 0.83 s,
                // projectile at 0.89 s, idle pose at 1.15 s, end at 1.35 s.
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                //Zвук атаки
                if (attackTimer >= 0.83 && at_2 == false)
                {
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }

                //Атака
                if (attackTimer >= 0.89 && at_1 == false)
                {
                    // The projectile copies the mage's rotation, so it shares the facing last set
                    // by rot() or a delayed turn. Its EnemyDamage is given the hero reference.
                    GameObject fire = Instantiate(bigFireball, fireballSpawn.position, transform.rotation, room.transform.parent);
                    fire.GetComponent<EnemyDamage>().hero = enStats.hero;
                    enStats.hero.GetComponent<HeroController>().play(attack_1_sound);
                    at_1 = true;
                }
                if (attackTimer >= 1.15)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack_1", false);
                }
                if (attackTimer >= 1.35)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    at_1 = false;
                    at_2 = false;

                    // End-of-phase choice: Range(1, 4) yields 1 to 3, so when the hero is within
                    // 15 units and the mage is grounded, one roll in three leaps back and two go
                    // to cooldown. rot() then faces the hero either way.
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    //Если рядом с героем
                    if (rangeToHero >= -15 && rangeToHero <= 15 && OnGround == true)
                    {
                        int chanceOfAction = Random.Range(1, 4);
                        if (chanceOfAction == 1)
                        {
                            JUMP();
                        }
                        if (chanceOfAction >= 2)
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }
                    rot();
                }

            }

            //Атака 2 
            if (attack_2 == true)
            {
                // attack_2 timeline: animation from 0.1 s, sound at 1.02 s, idle at 1.9 s, end at
                // 2.1 s. This script spawns nothing here; its ready sound is played when the phase
                // is chosen.
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                //Zвук атаки
                if (attackTimer >= 1.02 && at_1 == false)
                {
                    enStats.hero.GetComponent<HeroController>().play(attack_2_sound);
                    at_1 = true;
                }

                if (attackTimer >= 1.9)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack_2", false);
                }
                if (attackTimer >= 2.1)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    at_1 = false;

                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    //Если рядом с героем
                    if (rangeToHero >= -15 && rangeToHero <= 15 && OnGround == true)
                    {
                        int chanceOfAction = Random.Range(1, 4);
                        if (chanceOfAction == 1)
                        {
                            JUMP();
                        }
                        if (chanceOfAction >= 2)
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }
                    rot();
                }
            }

            //Атака 3 
            if (attack_3 == true)
            {
                // attack_3 timeline: whoosh at 0.88 s, two projectiles at 1.05 s, idle at 1.5 s,
                // end at 1.6 s.
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }

                //Zвук
                if (attackTimer >= 0.88 && at_2 == false)
                {
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }

                //Атака
                if (attackTimer >= 1.05 && at_1 == false)
                {
                    GameObject fire1 = Instantiate(fireball_3, fireballSpawn.position, transform.rotation, room.transform.parent);
                    GameObject fire2 = Instantiate(fireball_3, fireballSpawn.position, transform.rotation, room.transform.parent);

                    fire1.GetComponent<EnemyDamage>().hero = enStats.hero;
                    fire2.GetComponent<EnemyDamage>().hero = enStats.hero;
                    // The velocities are set right after spawning, overriding whatever the prefab
                    // starts with. Facing right gives one steep lob (15, 30) and one flatter,
                    // longer throw (55, 18); facing left mirrors the X values.
                    if (rotateLeft == false)
                    {
                        fire1.GetComponent<Rigidbody2D>().velocity = new Vector2(15, 30);
                        fire2.GetComponent<Rigidbody2D>().velocity = new Vector2(55, 18);
                    }
                    else
                    {
                        fire1.GetComponent<Rigidbody2D>().velocity = new Vector2(-15, 30);
                        fire2.GetComponent<Rigidbody2D>().velocity = new Vector2(-55, 18);
                    }

                    enStats.hero.GetComponent<HeroController>().play(attack_1_sound);
                    at_1 = true;
                }
                if (attackTimer >= 1.5)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack_3", false);
                }
                if (attackTimer >= 1.6)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    at_1 = false;
                    at_2 = false;

                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    //Если рядом с героем
                    if (rangeToHero >= -15 && rangeToHero <= 15 && OnGround == true)
                    {
                        int chanceOfAction = Random.Range(1, 4);
                        if (chanceOfAction == 1)
                        {
                            JUMP();
                        }
                        if (chanceOfAction >= 2)
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }
                    rot();
                }
            }

            //Прыжок назад
            if (jump == true)
            {
                // Leap phase, started by JUMP(). After at least 0.3 s it waits to be grounded.
                attackTimer += Time.deltaTime;

                // First grounded frame after 0.3 s: stop, go idle, and clamp the timer back to
                // 0.3. However long the flight was, the pause before deciding is then exactly 0.2
                // s (until 0.5).
                if (attackTimer >= 0.3 && OnGround == true && at_1 == false)
                {
                    GetComponent<Animator>().SetBool("BackJump", false);
                    GetComponent<Animator>().SetBool("Idle", true);

                    attackTimer = 0.3f;
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    at_1 = true;
                }

                if (attackTimer >= 0.5 && at_1 == true)
                {
                    attackTimer = 0;
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                    jump = false;
                    at_1 = false;

                    // Range(1, 5) yields 1 to 4. If grounded, three rolls in four attack, split
                    // evenly between attack_1 and attack_3; the rest go to cooldown. No rot()
                    // here, so the attack keeps the facing set before the leap.
                    int chanceOfAction = Random.Range(1, 5);
                    if (chanceOfAction <= 3 && OnGround == true)
                    {
                        int chanceOfAction2 = Random.Range(1, 3);
                        if (chanceOfAction2 == 1)
                        {
                            attack_1 = true;
                        }
                        if (chanceOfAction2 == 2)
                        {
                            attack_3 = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }
                }
            }

            //Побежал назад
            if (runBack == true)
            {
                // The previous phase left attackTimer at 0, so the retreat length is rolled only
                // on its first frame.
                if (attackTimer <= 0)
                {
                    runBackDuration = Random.Range(0.3f, 1.3f);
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

                // This phase sets RunType to 1; cooldown, the hit reaction and one attack branch
                // set it back to 0.
                GetComponent<Animator>().SetFloat("RunType", 1);

                //Шахтерские вращения под герля
                if (rotateReady == true)
                {
                    rotateTimer += Time.deltaTime;
                    if (rotateTimer > 0.2f)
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

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
                {
                    rotateReady = true;
                }
                attackTimer += Time.deltaTime;
                //Если удаляются на определённую дистанцию
                if (attackTimer >= runBackDuration)
                {
                    if (((rangeToHero >= -52 && rangeToHero < -15) 
                        || (rangeToHero <= 52 && rangeToHero > 15)))
                    {
                        if (OnGround == true && heightToHero > -2 && heightToHero < 4)
                        {
                            int chanceOfAction = Random.Range(1, 5);

                            if (chanceOfAction == 1)
                            {
                                attackTimer = 0;
                                cooldown = true;
                                runBack = false;
                            }

                            if (chanceOfAction == 2)
                            {
                                GetComponent<Animator>().SetBool("Run", false);
                                GetComponent<Animator>().SetBool("Idle", true);
                                GetComponent<Animator>().SetFloat("RunType", 0);

                                attackTimer = 0;
                                attack_1 = true;
                                runBack = false;
                            }
                            if (chanceOfAction == 3)
                            {
                                GetComponent<Animator>().SetBool("Run", false);
                                GetComponent<Animator>().SetBool("Idle", true);

                                attackTimer = 0;
                                attack_2 = true;
                                enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                                runBack = false;
                            }
                            if (chanceOfAction == 4)
                            {
                                GetComponent<Animator>().SetBool("Run", false);
                                GetComponent<Animator>().SetBool("Idle", true);

                                attackTimer = 0;
                                attack_3 = true;
                                runBack = false;
                            }
                        }
                        else
                        {
                            attackTimer = 0;
                            cooldown = true;
                            runBack = false;
                        }
                    }
                    else
                    {
                        attackTimer = 0;
                        cooldown = true;
                        runBack = false;
                    }

                    // Re-rolled for every outcome, so the next cooldown never reuses the old wait.
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }

            }

        }


        // Gated by cooldown rather than agr; AGR, phase ends and recovery set it. It handles the
        // slower (0.4 s) delayed turn, the chase animation and the next action choice.
        if (cooldown == true && oneDead == false && stun == false)
        {
            GetComponent<Animator>().SetFloat("RunType", 0);

            //Шахтерские вращения под герля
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

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                        
            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
            {
                rotateReady = true;
            }
            cooldownTimer += Time.deltaTime;
            // These animation branches match FixedUpdate's movement test: run beyond 6 units, or
            // within 6 units when the height difference is outside (-1, 4]; otherwise idle. In the
            // air the Jump pose is shown instead.
            if (rangeToHero < -6 || rangeToHero > 6)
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

            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if (OnGround == true)
                {
                    if(heightToHero < -1 || heightToHero > 4)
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

            //Если в радиусе атаки и опрос акт. дей.
            if (rangeToHero >= -15 && rangeToHero <= 15 && cooldownTimer >= cooldownDuration
                && (heightToHero > -17 && heightToHero < 4)
                && OnGround == true)
            {
                int chanceOfAction = Random.Range(1, 5);
                
                if (chanceOfAction == 1)
                {
                    attack_1 = true;
                }
                if (chanceOfAction == 2)
                {
                    attack_2 = true;
                    enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                }
                if (chanceOfAction == 3)
                {
                    attack_3 = true;
                }
                if (chanceOfAction == 4)
                {
                    runBack = true;
                }

                rot();

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                cooldown = false;
                cooldownTimer = 0;

                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
            // Far band (more than 15 and up to 52 units): the mage waits 1.5 times the cooldown (2
            // s becomes 3 s), needs a tighter height window, and picks evenly among the three
            // attacks, never a retreat. Beyond 52 units it only keeps chasing.
            if ((rangeToHero >= -52 && rangeToHero < -15) || (rangeToHero <= 52 && rangeToHero > 15))
            {
                if (cooldownTimer >= cooldownDuration * 1.5
                && (heightToHero > -2 && heightToHero < 4)
                && OnGround == true)
                {
                    int chanceOfAction = Random.Range(1, 4);

                    if (chanceOfAction == 1)
                    {
                        attack_1 = true;
                    }
                    if (chanceOfAction == 2)
                    {
                        attack_2 = true;
                        enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                    }
                    if (chanceOfAction == 3)
                    {
                        attack_3 = true;
                    }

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
    /// Moves by writing the transform directly along transform.right: speed 10 at a fixed step of
    /// 0.02 s advances 0.2 units. It uses the range and height Update last stored.
    /// </summary>
    void FixedUpdate()
    {
        if (oneDead == false && cooldown == true && stun == false && dmgTaken == false)
        {
            // Chase: advance while more than 6 units away, or while close but outside the (-1, 4]
            // height window.
            if (rangeToHero < -6 || rangeToHero > 6)
            {
                transform.position = transform.position + transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if (heightToHero < -1 || heightToHero > 4)
                {
                    transform.position = transform.position + transform.right * speed * Time.fixedDeltaTime;
                }         
            }

        }
        // Retreat moves along -transform.right, opposite to the facing.
        if (oneDead == false && runBack == true && stun == false && dmgTaken == false)
        {
            transform.position = transform.position + transform.right * -speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Runs once. It stores 1 under the enemy's PlayerPrefs key, notifies the fight zone, plays the
    /// sounds, clears the animator flags, counts the kill, unlocks the bestiary entry in the system
    /// language (Russian, Ukrainian or Belarusian use stateText, any other uses EngStateText),
    /// grants experience and may drop loot.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);

        if(fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }

        agr = false;

        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetFloat("RunType", 0);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("BackJump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        enStats.hero.GetComponent<HeroStats>().kills += 1;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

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

        // Range(0, 101) yields 0 to 100, and a drop happens when chanceToDrop is at least the
        // roll. A value of 30 drops on 31 of 101 outcomes, 100 always drops, and 0 still drops on
        // a roll of 0.
        int chanceOnLoot = Random.Range(0, 101);
        if (chanceToDrop >= chanceOnLoot)
        {
            // Even split between the two trophies. The pickup spawns 4 units above the body under
            // the room's parent, gets its item script, and the matching trophy text in EnemyStats
            // is unlocked and localized.
            int chanceOfLoot = Random.Range(0, 2);
            if (chanceOfLoot == 0)
            {
                GameObject equip = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4),
                                                                      Quaternion.identity, room.transform.parent);
                equip.GetComponent<GetEquip>().itemScript = trophyScript_1;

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
            if (chanceOfLoot == 1)
            {
                GameObject equip = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4),
                                                                      Quaternion.identity, room.transform.parent);
                equip.GetComponent<GetEquip>().itemScript = trophyScript_2;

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

        // oneDead is set last, after all rewards are granted; from then on every other block in
        // this class is skipped.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Only the first call has an effect: it enables the action phases, enters cooldown and turns
    /// toward the hero.
    /// </summary>
    public void AGR()
    {
        if(agr == false)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }

    /// <summary>
    /// Immediate turn toward the hero: Y rotation 0 means facing right, 180 facing left. When the X
    /// positions are equal, the facing is left as it was.
    /// </summary>
    void rot()
    {
        if (oneDead == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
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

    /// <summary>
    /// rot() first faces the hero; the velocity then points the other way, (-48, 22) when the hero
    /// is to the right. The result is a backward leap. If the X positions match, no velocity is set
    /// but the leap phase still starts.
    /// </summary>
    void JUMP()
    {
        rot();
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rangeToHero > 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-48, 22);
        }
        if (rangeToHero < 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(48, 22);
        }

        // Resets the latch and clock that the leap phase reads, so it starts from zero even if a
        // previous phase left values behind.
        at_1 = false;
        attackTimer = 0;

        GetComponent<Animator>().SetBool("BackJump", true);
        GetComponent<Animator>().SetBool("Idle", false);

        enStats.hero.GetComponent<HeroController>().play(jumpSound);

        jump = true;
    }

    /// <summary>
    /// Integer Range(0, 100) gives 0 to 99, so each test passes with probability (value + 1) / 100.
    /// With percent 50 and dmgChance 40 the mage reacts on about 0.51 × 0.41 ≈ 21 percent of calls.
    /// No reaction happens while dead or stunned, and health is not changed here.
    /// </summary>
    public void DMG(int percent)
    {
        float rand = Random.Range(0, 100);
        float rand2 = Random.Range(0, 100);
        if (percent >= rand && dmgChance >= rand2)
        {
            if (enStats.health > 0 && enStats.stun == false)
            {
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                // Pushes the mage horizontally away from the hero by dmgTakenPush; vertical
                // velocity is zeroed.
                if (rangeToHero > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
                }
                if (rangeToHero < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
                }

                enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetFloat("RunType", 0);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack_3", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("BackJump", false);
                GetComponent<Animator>().SetBool("DmgTaken", true);
                GetComponent<Animator>().SetFloat("dType", 0);

                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                jump = false;
                at_1 = false;
                at_2 = false;
                attackTimer = 0;
                runBack = false;
                cooldown = false;
                // Gives the next cooldown a head start: with a 3 s wait the timer starts at 1.2 s.
                // The wait is re-rolled when the recoil ends, but this head start carries over.
                cooldownTimer = cooldownDuration / 2.5f;

                dmgTaken = true;
            }            
        }
    }

    /// <summary>
    /// Re-reads the spawn parent from the hero's current next-room objects, so later fireballs and
    /// loot are placed under the new room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
