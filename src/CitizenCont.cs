/*
 * Runs one melee enemy's combat AI as a state machine kept in boolean flags: cooldown (approach or
 * wait), three timed attacks, a retreat (runBack), a hit reaction (dmgTaken), stun and death. Each
 * frame, Update advances whichever flags are set, using attackTimer or cooldownTimer. At fixed
 * time marks it sets animator flags, applies velocity bursts and plays sounds. When a state ends,
 * it picks the next one from the hero's horizontal offset rangeToHero and vertical offset
 * heightToHero. FixedUpdate moves the enemy toward the hero during cooldown and away during
 * runBack. AGR starts the machine, DMG interrupts it on a hit, and dead runs once when health
 * reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CitizenCont : MonoBehaviour
{
    /// <summary>
    /// Set only by AGR; it gates the attack and runBack branches of Update, while the stun,
    /// hit-reaction and cooldown branches run without it.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Hero x minus own x, recomputed at many points; positive means the hero is to the right.
    /// FixedUpdate reads the last value Update left here, so movement follows the latest recompute.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y; attacks are only started or chained while it lies strictly between -2
    /// and 4.
    /// </summary>
    public float heightToHero;
    /// <summary>
    /// Delayed-turn latch: when the enemy faces away from the hero it is armed, and the flip
    /// happens once rotateTimer exceeds 0.2 s during runBack or 0.4 s during cooldown.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    /// <summary>
    /// True when rotated 180° about Y; movement uses transform.right, so this flips both the visual
    /// and the move direction.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Shared by all three attacks and by runBack; every exit resets it to 0, and runBack treats 0
    /// as its first frame.
    /// </summary>
    float attackTimer;

    /// <summary>
    /// attack_1 is the leap chosen at 18–38 units, attack_2 a forward dash chosen within 18 units,
    /// and attack_3 a short move away from the facing direction, used when the hero is behind.
    /// </summary>
    public bool attack_1;
    public bool attack_2;
    public bool attack_3;

    /// <summary>
    /// One-shot latches so each attack applies its velocity burst and sounds once; at_1 is only
    /// used for attack_1's second sound.
    /// </summary>
    bool at_1;
    bool at_2;

    /// <summary>
    /// Retreat state; FixedUpdate moves the enemy backwards along transform.right while it is set.
    /// </summary>
    public bool runBack;
    float runBackDuration;

    /// <summary>
    /// Written by the CitizenGround trigger; it decides velocity stops, the run versus jump
    /// animation and whether attacks may start.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// cooldownDuration is re-rolled in [MinCooldownDuration, MaxCooldownDuration] at each state
    /// change, and cooldownTimer counts toward it during cooldown.
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    /// <summary>
    /// Approach-and-wait state: FixedUpdate closes distance, and Update picks the next attack once
    /// enough time has passed.
    /// </summary>
    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun so the stun entry actions (sound, velocity stop) run only on the
    /// frame it turns on.
    /// </summary>
    bool stun;

    /// <summary>
    /// Hit-reaction state started by DMG; it lasts dmgTakenDuration seconds, and dmgTakenPush is
    /// the horizontal knockback speed applied away from the hero.
    /// </summary>
    bool dmgTaken;
    float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;

    /// <summary>
    /// Percent chance, checked in DMG, that a hit causes a reaction; on difficulty 3 it is cut to
    /// 80% of its set value.
    /// </summary>
    public float dmgChance;



    /// <summary>
    /// trophyObject_n is the prefab spawned on death, and trophyScript_n is the Equipment object
    /// handed to the spawned item; trophyScript_1's isOpen decides whether item 1 can still drop.
    /// </summary>
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;

    /// <summary>
    /// Percent drop chance compared with Random.Range(0, 101), which returns 0..100. For example,
    /// 30 drops when the roll is 0–30, so 31 of 101 values.
    /// </summary>
    public int chanceToDrop;

    EnemyStats enStats;
    /// <summary>
    /// Obj_1 of the hero's nextRoomObjects; its parent becomes the parent of dropped trophies, and
    /// roomUpdate refreshes it.
    /// </summary>
    GameObject room;

    /// <summary>
    /// Set at the end of dead; every branch of Update and FixedUpdate, and rot, check it, so the
    /// enemy freezes and dead runs once.
    /// </summary>
    bool oneDead;

    /// <summary>
    /// Optional; when assigned, its FightZone is told about the death.
    /// </summary>
    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    /// <summary>
    /// All clips are played through the hero's HeroController.play, not through an AudioSource on
    /// this object.
    /// </summary>
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;


    void Start()
    {
        // The hero reference used throughout comes from EnemyStats, so EnemyStats must be on the
        // same object and have its hero set before this runs.
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty 1 stretches both cooldown bounds to 130%: for example, 2 and 4 become 2.6 and
        // 5.2. Any value other than 1 or 3 leaves the bounds unchanged.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 130;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 130;
        }

        // Difficulty 3 halves the waits (2 and 4 become 1 and 2) and lowers dmgChance to 80% of
        // its value, for example 50 becomes 40.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 50;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 50;
            dmgChance = (dmgChance / 100) * 80;
        }

        // Rolled after the difficulty scaling so the first wait already uses the adjusted bounds.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

    }


    /// <summary>
    /// Blocks run in a fixed order: death, stun entry, hit-reaction timer, stun hold, attacks and
    /// retreat, then cooldown. A flag set by an earlier block is acted on by a later block in the
    /// same frame, so a chained attack starts without a one-frame gap.
    /// </summary>
    void Update()
    {
        // Checked first so dead's oneDead = true stops every later block in this same frame.
        if (enStats.health <= 0 && oneDead == false)
        {
            dead();
        }


        if (enStats.stun == true && stun == false && oneDead == false)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            // Velocity is zeroed only on the ground, so a stunned enemy in the air keeps falling.
            if (OnGround == true)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }

            stun = true;
        }

        // When the hit reaction ends, the enemy counterattacks with attack_2 after turning to the
        // hero if the hero is within 18 units and the enemy is grounded; otherwise it returns to
        // cooldown. No height check is made here.
        if (dmgTaken == true && oneDead == false)
        {
            dmgTakenTimer += Time.deltaTime;

            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;

                dmgTaken = false;

                GetComponent<Animator>().SetBool("DmgTaken", false);

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                if (rangeToHero >= -18 && rangeToHero <= 18 && OnGround == true)
                {
                    attack_2 = true;
                    rot();
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // While stunned, every animator flag and state is cleared each frame, so no timer
        // advances. dType 1 marks the stun animation, and DMG uses 0.
        if (stun == true && oneDead == false)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;

            at_1 = false;
            at_2 = false;

            attackTimer = 0;

            cooldown = false;
            cooldownTimer = 0;

            runBack = false;

            dmgTaken = false;
            dmgTakenTimer = 0;

            // When EnemyStats clears the stun, a follow-up is chosen at once. Within 15 units and
            // in height range, a hero behind the enemy gets attack_3 and a hero in front gets
            // attack_2. For example, facing right with rangeToHero = -10 gives attack_3. A
            // rangeToHero of exactly 0, or no match, falls back to cooldown.
            if (enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);

                stun = false;

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                bool attackConf = false;

                if (heightToHero > -2 && heightToHero < 4 && OnGround == true)
                {
                    if (rangeToHero >= -15 && rangeToHero < 0 && attackConf == false)
                    {
                        if (rotateLeft == false)
                        {
                            attack_3 = true;
                        }
                        else
                        {
                            attack_2 = true;
                        }

                        attackConf = true;
                    }
                    if (rangeToHero <= 15 && rangeToHero > 0 && attackConf == false)
                    {
                        if (rotateLeft == true)
                        {
                            attack_3 = true;
                        }
                        else
                        {
                            attack_2 = true;
                        }

                        attackConf = true;
                    }
                }

                if (attackConf == false)
                {
                    cooldown = true;
                }
            }
        }

        if (agr == true && oneDead == false && stun == false && dmgTaken == false)
        {
            // Leap attack timeline: animation from 0.1 to 0.5 s, a jump of (±86, 21) along the
            // facing at 0.67 s, a swing sound at 1.0 s, a landing window from 1.3 to 1.65 s, idle
            // at 1.6 s and the end at 1.8 s.
            if (attack_1 == true)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                if (attackTimer >= 0.67 && at_2 == false)
                {
                    if (rotateLeft == false)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(86, 21);
                    }
                    if (rotateLeft == true)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-86, 21);
                    }
                    enStats.hero.GetComponent<HeroController>().play(jumpSound);
                    at_2 = true;
                }

                if (attackTimer >= 1 && at_1 == false)
                {
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                // Only after landing: the enemy stops, and if the hero is within 15 units at a
                // usable height it chains into another attack instead of finishing.
                if (attackTimer >= 1.3 && attackTimer <= 1.65 && OnGround == true)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                    heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                    if (heightToHero > -2 && heightToHero < 4)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        // Same rule as the stun follow-up: hero behind gives attack_3, hero in
                        // front gives attack_2. Resetting attackTimer and clearing attack_1 lets
                        // the chosen block further down start in this frame.
                        if (rangeToHero >= -15 && rangeToHero < 0)
                        {
                            if (rotateLeft == false)
                            {
                                attack_3 = true;
                                attackTimer = 0;

                                attack_1 = false;

                                at_2 = false;
                                at_1 = false;

                                GetComponent<Animator>().SetBool("Attack_1", false);
                            }
                            else
                            {
                                attack_2 = true;
                                attackTimer = 0;

                                attack_1 = false;

                                at_2 = false;
                                at_1 = false;

                                GetComponent<Animator>().SetBool("Attack_1", false);
                            }
                        }
                        if (rangeToHero <= 15 && rangeToHero > 0)
                        {
                            if (rotateLeft == true)
                            {
                                attackTimer = 0;

                                attack_1 = false;

                                at_2 = false;
                                at_1 = false;

                                attack_3 = true;
                                GetComponent<Animator>().SetBool("Attack_1", false);
                            }
                            else
                            {
                                attack_2 = true;
                                attackTimer = 0;

                                attack_1 = false;

                                at_2 = false;
                                at_1 = false;

                                GetComponent<Animator>().SetBool("Attack_1", false);
                            }
                        }
                    }
                }


                // Reached only when no chain happened in the landing window.
                if (attackTimer >= 1.6)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // The normal end of the leap: return to cooldown facing the hero.
                if (attackTimer >= 1.8)
                {
                    attackTimer = 0;

                    attack_1 = false;

                    at_2 = false;
                    at_1 = false;

                    cooldown = true;

                    rot();
                }
            }



            // Dash timeline: animation from 0.1 to 0.5 s, a dash of ±55 along the facing at 0.87
            // s, a stop on the ground and idle from 1.25 s, a chain window from 1.06 to 1.4 s, and
            // the end at 1.45 s.
            if (attack_2 == true)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                if (attackTimer >= 0.87 && at_2 == false)
                {
                    if (rotateLeft == false)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(55, 0);
                    }
                    if (rotateLeft == true)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-55, 0);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }

                // Runs before the chain check, so from 1.25 to 1.4 s Idle is set here and cleared
                // again below when the chain fires in the same frame.
                if (attackTimer >= 1.25)
                {
                    if (OnGround == true)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // Unlike the leap, the dash only chains into attack_3, and only when the hero has
                // ended up behind it within 15 units; a hero still in front lets the dash finish.
                if (attackTimer >= 1.06 && attackTimer <= 1.4)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                    if (heightToHero > -2 && heightToHero < 4)
                    {
                        if (rangeToHero >= -15 && rangeToHero < 0)
                        {
                            if (rotateLeft == false)
                            {
                                attack_3 = true;
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                GetComponent<Animator>().SetBool("Idle", false);
                                attackTimer = 0;

                                attack_2 = false;

                                at_2 = false;
                                at_1 = false;

                                GetComponent<Animator>().SetBool("Attack_2", false);
                            }
                        }
                        if (rangeToHero <= 15 && rangeToHero > 0)
                        {
                            if (rotateLeft == true)
                            {
                                attack_3 = true;
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                GetComponent<Animator>().SetBool("Idle", false);
                                attackTimer = 0;

                                attack_2 = false;

                                at_2 = false;
                                at_1 = false;

                                GetComponent<Animator>().SetBool("Attack_2", false);
                            }
                        }
                    }
                }

                if (attackTimer >= 1.45)
                {
                    attackTimer = 0;

                    attack_2 = false;

                    at_2 = false;
                    at_1 = false;

                    cooldown = true;

                    rot();
                }
            }



            // Timeline: animation from 0.1 to 0.5 s, a move of 23 units/s opposite to the facing
            // at 0.78 s (for example -23 when facing right), idle at 1.3 s and the end at 1.5 s.
            // The move carries the enemy toward a hero standing behind it.
            if (attack_3 == true)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }

                if (attackTimer >= 0.78 && at_2 == false)
                {
                    if (rotateLeft == false)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-23, 0);
                    }
                    if (rotateLeft == true)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(23, 0);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }

                if (attackTimer >= 1.3)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.5)
                {
                    attackTimer = 0;

                    attack_3 = false;

                    at_2 = false;
                    at_1 = false;

                    cooldown = true;

                    rot();
                }
            }


            if (runBack == true)
            {
                // attackTimer is 0 only on the first frame of a retreat, so the retreat length is
                // rolled once, between 0.5 and 1.2 s.
                if (attackTimer <= 0)
                {
                    runBackDuration = Random.Range(0.5f, 1.2f);
                }

                GetComponent<Animator>().SetBool("Idle", false);

                if (OnGround == true)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (OnGround == false)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }

                GetComponent<Animator>().SetFloat("RunType", 1);


                // Uses the rangeToHero left from the previous frame, since it is recomputed just
                // below.
                if (rotateReady == true)
                {
                    rotateTimer += Time.deltaTime;

                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;

                        if (rangeToHero > 0)
                        {
                            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0)
                        {
                            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                            rotateLeft = true;
                        }

                        rotateTimer = 0;
                    }
                }

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                // Arms the delayed turn when the hero is on the side the enemy is not facing.
                // Turning to face the hero keeps the backwards movement in FixedUpdate directed
                // away from it.
                if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
                {
                    rotateReady = true;
                }

                attackTimer += Time.deltaTime;

                // At the end of the retreat the next state is picked by distance. The int form of
                // Random.Range excludes the upper bound, so Range(1, 2) always returns 1 and the
                // attack is always chosen. Within 18 units the choice is attack_2, from 18 to 38
                // units it is attack_1, and beyond 38 units, when airborne or at a bad height, it
                // is cooldown.
                if (attackTimer >= runBackDuration)
                {
                    if (OnGround == true && heightToHero > -2 && heightToHero < 4 && OnGround == true)
                    {
                        if (rangeToHero >= -18 && rangeToHero <= 18)
                        {
                            int r = Random.Range(1, 2);
                            if (r == 1)
                            {
                                attack_2 = true;
                            }
                        }

                        if ((rangeToHero >= -38 && rangeToHero < -18) || (rangeToHero <= 38 && rangeToHero > 18))
                        {
                            int r = Random.Range(1, 2);

                            if (r == 1)
                            {
                                attack_1 = true;
                            }
                        }

                        if (rangeToHero < -38 || rangeToHero > 38)
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }

                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);

                    attackTimer = 0;

                    runBack = false;

                    // Faces the hero at once and rolls a fresh wait for the next cooldown.
                    rot();

                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }

        // Not gated by agr; in practice cooldown is only set by AGR or by states that follow it.
        if (cooldown == true && oneDead == false && stun == false)
        {
            GetComponent<Animator>().SetFloat("RunType", 0);

            // A slower 0.4 s delayed turn than in the retreat, based on the previous frame's
            // rangeToHero.
            if (rotateReady == true)
            {
                rotateTimer += Time.deltaTime;

                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;

                    if (rangeToHero > 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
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

            // Beyond 6 units horizontally the enemy runs, or shows the jump pose in the air;
            // FixedUpdate uses the same 6-unit threshold to move it.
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
                    // Within 6 units it still runs toward the hero if the height gap is outside -1
                    // to 4, matching FixedUpdate, and otherwise stands idle.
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


            // Within 18 units, after the wait, at a usable height and grounded: r is 1–3, so
            // attack_2 comes with chance 2/3 and a retreat with chance 1/3.
            if (rangeToHero >= -18 && rangeToHero <= 18 && cooldownTimer >= cooldownDuration && heightToHero > -2 && heightToHero < 4 && OnGround == true)
            {
                int r = Random.Range(1, 4);

                if (r <= 2)
                {
                    attack_2 = true;
                }
                if (r == 3)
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


            // At 18–38 units the wait is doubled before the leap. For example, a 3 s roll needs 6
            // s, and Range(1, 2) makes the leap certain once the wait is met.
            if ((rangeToHero >= -38 && rangeToHero < -18) || (rangeToHero <= 38 && rangeToHero > 18))
            {
                if (cooldownTimer >= cooldownDuration * 2 && heightToHero > -2 && heightToHero < 4 && OnGround == true)
                {
                    int r = Random.Range(1, 2);

                    if (r == 1)
                    {
                        attack_1 = true;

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
    /// Moves the transform directly along transform.right at speed units per second, using the
    /// ranges Update computed last; attack movement comes from Rigidbody2D velocity instead.
    /// </summary>
    private void FixedUpdate()
    {
        if (oneDead == false && cooldown == true && stun == false && dmgTaken == false)
        {
            if (rangeToHero < -6 || rangeToHero > 6)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if (heightToHero < -1 || heightToHero > 4)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }

        if (oneDead == false && runBack == true && stun == false && dmgTaken == false)
        {
            // Negative speed along transform.right moves the enemy against its facing, which the
            // delayed turn keeps pointed at the hero.
            transform.position += transform.right * -speed * Time.fixedDeltaTime;
        }
    }



    /// <summary>
    /// Called only from Update, once health is 0 or less and oneDead is still false. It saves
    /// enemyKey = 1 to PlayerPrefs, notifies the optional fightZone, updates hero stats and the
    /// bestiary, may drop a trophy, then latches oneDead.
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
        GetComponent<Animator>().SetBool("DmgTaken", false);

        enStats.hero.GetComponent<HeroStats>().kills += 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText. The same rule is used for the trophy labels below.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // While trophy 1's Equipment is not yet open, a successful drop roll picks either trophy
        // with even odds, since Range(0, 2) returns 0 or 1. Once it is open, only trophy 2 can
        // drop.
        if (trophyScript_1.GetComponent<Equipment>().isOpen == false)
        {
            int r = Random.Range(0, 101);

            if (chanceToDrop >= r)
            {
                int b = Random.Range(0, 2);

                if (b == 0)
                {

                    // Spawned 4 units above the body and parented to the current room's parent
                    // object.
                    GameObject item = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                    item.GetComponent<GetEquip>().itemScript = trophyScript_1;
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

                if (b == 1)
                {

                    GameObject item = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                    item.GetComponent<GetEquip>().itemScript = trophyScript_2;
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
        }
        else
        {
            int r = Random.Range(0, 101);

            if (chanceToDrop >= r)
            {
                GameObject item = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                item.GetComponent<GetEquip>().itemScript = trophyScript_2;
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

        GetComponent<Animator>().SetBool("Dead", true);

        // Set last so the rest of this method runs in full before every branch locks.
        oneDead = true;
    }



    /// <summary>
    /// Only the first call while passive has an effect: it starts the cooldown state facing the
    /// hero, and later calls are ignored until agr is false again.
    /// </summary>
    public void AGR()
    {
        if (agr == false)
        {
            agr = true;

            cooldown = true;

            rot();
        }
    }


    /// <summary>
    /// Turns immediately with no delay and also refreshes rangeToHero; when rangeToHero is exactly
    /// 0 the rotation is left as it is.
    /// </summary>
    void rot()
    {
        if (oneDead == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0)
            {
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                rotateLeft = false;
            }
            if (rangeToHero < 0)
            {
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                rotateLeft = true;
            }
        }
    }

    /// <summary>
    /// Both rolls use the int form of Random.Range and return 0..99. For example, percent 50 and
    /// dmgChance 80 pass with 51/100 × 81/100, about 41%. Hits on a dead or stunned enemy are
    /// ignored.
    /// </summary>
    public void DMG(int percent)
    {
        float r = Random.Range(0, 100);
        float d = Random.Range(0, 100);

        if (percent >= r && dmgChance >= d && enStats.health > 0 && enStats.stun == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            // Knockback pushes away from the hero; a hero at exactly the same x gives no push.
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
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;

            at_1 = false;
            at_2 = false;

            attackTimer = 0;

            runBack = false;

            cooldown = false;
            // Starts the next cooldown partly elapsed. For example, a 5 s wait leaves 2 s on the
            // timer, which the reaction's expiry keeps even though it re-rolls the duration.
            cooldownTimer = cooldownDuration / 2.5f;

            dmgTaken = true;
        }
    }

    /// <summary>
    /// Call after the hero moves to another room so later drops are parented there.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
