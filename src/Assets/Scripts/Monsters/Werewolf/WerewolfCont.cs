/*
 * Drives a werewolf enemy as a per-frame state machine kept in boolean flags. Once agr is set, it
 * alternates a cooldown phase with one of three attacks, a back dash or a backward run. In the
 * cooldown phase it faces and walks toward the hero, and each action is timed by attackTimer in
 * Update. FixedUpdate moves the transform for walking, the backward run and the attack-3 dash,
 * while public methods set velocities and play sounds at chosen moments. DMG and the stun flag on
 * EnemyStats interrupt everything and reset the flags. When health reaches zero, dead() runs once
 * to save the kill, grant rewards and possibly drop a trophy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs EnemyStats, Animator and Rigidbody2D on the same object, fetched with GetComponent on
/// every use; EnemyStats.hero must be set before Start runs.
/// </summary>
public class WerewolfCont : MonoBehaviour
{
    /// <summary>
    /// Gate for the action phase in Update; set by AGR and cleared on death. The cooldown phase
    /// runs whenever cooldown is true, regardless of agr.
    /// </summary>
    public bool agr;
    public float speed;

    /// <summary>
    /// Signed horizontal offset, hero x minus own x, so a positive value means the hero is to the
    /// right. It is refreshed only in the cooldown and run-back phases, rot and DMG, so other
    /// states and FixedUpdate read the last stored value.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y; attacks start only while it lies strictly between -2 and 4.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Delayed-turn state: when the hero is found behind, rotateReady is set and the turn happens
    /// once rotateTimer exceeds 0.2 s in the run-back phase or 0.4 s in cooldown.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when rotated 180 degrees about Y, which makes transform.right point toward negative x;
    /// the velocity signs in the dash and attack methods follow it.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Shared clock for whichever attack, back dash or backward run is active; each of them resets
    /// it to 0 when it ends.
    /// </summary>
    private float attackTimer;

    /// <summary>
    /// Each of these flags selects one timed branch of the action phase; the choosers below set
    /// only one of them per decision.
    /// </summary>
    public bool attack_1;
    /// <summary>
    /// Marks the second half of attack 1, while Attack_1_1 is playing.
    /// </summary>
    private bool at_1;
    public bool attack_2;
    public bool attack_3;
    /// <summary>
    /// Set and cleared by AT_3_RUN and AT_3_RUN_OFF; while true, attack 3's timer is paused and
    /// FixedUpdate dashes forward.
    /// </summary>
    private bool at_3_run;
    public bool backDash;
    public bool runBack;
    /// <summary>
    /// Rolled between 0.5 and 1.2 s on the first frame of a backward run.
    /// </summary>
    private float runBackDuration;

    /// <summary>
    /// Public and never written here, so it must be kept current elsewhere; most state transitions
    /// wait for it to be true.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// Time spent in the cooldown phase, compared with cooldownDuration at close range or twice it
    /// at middle range; cooldownDuration is re-rolled between the min and max on most transitions.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    /// <summary>
    /// Scaled once in Start according to the stored Diff setting.
    /// </summary>
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    /// <summary>
    /// Marks the tracking phase handled at the end of Update and in FixedUpdate; it is set when an
    /// action ends and cleared when the next action is chosen.
    /// </summary>
    public bool cooldown;

    /// <summary>
    /// Local copy of EnemyStats.stun, used to detect when that flag turns on and off.
    /// </summary>
    private bool stun;

    /// <summary>
    /// Hit-reaction state started by DMG; it lasts dmgTakenDuration seconds.
    /// </summary>
    private bool dmgTaken;
    private float dmgTakenTimer;
    /// <summary>
    /// Length of the hit reaction and the horizontal speed of its knockback.
    /// </summary>
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, against DMG's 0..99 roll, that a hit triggers the hit reaction.
    /// </summary>
    public float dmgChance;

    /// <summary>
    /// Trophy prefabs and the item objects handed to their GetEquip component; each _1 and _2 pair
    /// is used together.
    /// </summary>
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Compared with a roll of 0..100 inclusive in dead(); for example, 50 drops on 51 of the 101
    /// values.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Object whose parent receives trophy drops; set in Start and by roomUpdate.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Set at the end of dead() so it runs only once; most Update and FixedUpdate branches test it.
    /// </summary>
    private bool oneDead;

    /// <summary>
    /// Optional; if set, it is told of this enemy's death.
    /// </summary>
    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip jumpSound;
    public AudioClip backDashSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    public AudioClip deadWeapDust;

    /// <summary>
    /// Requires the hero's HeroStats.nextRoomObjects to carry a LinkToObjects. Difficulty scaling
    /// runs once: with Diff 1 cooldowns grow by 30% (a min of 2 becomes 2 / 100 * 130 = 2.6), with
    /// Diff 3 they are halved and dmgChance falls to 80%, and other values leave them unchanged.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration/100*130;
            MaxCooldownDuration = MaxCooldownDuration/100*130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration/100*50;
            MaxCooldownDuration = MaxCooldownDuration/100*50;
            dmgChance = dmgChance/100 * 80;
        }

        // First cooldown length, used once AGR starts the cooldown phase.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        // The death check runs first, and dead() sets oneDead, so the guarded blocks below skip
        // the rest of that frame.
        if(enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        // When the external stun flag turns on, the hit sound plays once and motion stops if
        // grounded; the stun block below handles every later frame.
        if(enStats.stun && !stun)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }

        // Times the hit reaction started by DMG. When it ends, a fresh cooldown length is rolled
        // and Random.Range(1, 101) gives 1..100, so 65 of 100 values back-dash and the rest return
        // to the cooldown phase.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;
            if(dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                int rand = Random.Range(1, 101);
                if (rand <= 65)
                {
                    BACKDASH();
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // While stunned, every frame forces the DmgTaken animation with dType 1 and clears every
        // action flag and timer, so no action can resume midway. When EnemyStats.stun turns false,
        // the enemy always leaves with a back dash.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_1_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackDash", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            backDash = false;
            at_1 = false;
            at_3_run = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;
            dmgTaken = false;
            dmgTakenTimer = 0;
     
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                BACKDASH();
            }
        }


        // Action phase: each active action advances attackTimer and ends by choosing the next
        // state. It is skipped while stunned, while hit or before aggro.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            // Attack 1 runs in two halves on one timer. Attack_1 is raised between 0.1 and 0.5 s;
            // after 1.2 s on the ground the timer jumps to 10, so the first-half windows can no
            // longer match. Attack_1_1 then ends at 11.5 (1.5 s later) and the attack finishes at
            // 11.6 once grounded. If airborne at 1.2 s, the first half keeps waiting.
            if (attack_1)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 1.2 && OnGround && !at_1)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_1_1", true);
                    attackTimer = 10;
                    at_1 = true;
                }
                if (attackTimer >= 11.5 && at_1)
                {
                    GetComponent<Animator>().SetBool("Attack_1_1", false);
                    if (OnGround)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    else
                    {
                        GetComponent<Animator>().SetBool("Jump", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }


                }
                if (attackTimer >= 11.6 && at_1 && OnGround)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    at_1 = false;
                    // Random.Range(1, 101) returns an int from 1 to 100 even though it is stored
                    // as a float. 70 of the 100 values go to cooldown and 30 to a back dash, and
                    // either way the enemy turns to face the hero.
                    float rand = Random.Range(1, 101);
                    if(rand <= 70)
                    {
                        cooldown = true;
                    }
                    else
                    {
                        BACKDASH();
                    }
                    rot();
                }
            }

            // Single-phase attack: Attack_2 is raised at 0.1 to 0.5 s and switched to Idle from
            // 2.2 s. It finishes at 2.3 s with the same 70/30 choice between cooldown and back
            // dash.
            if (attack_2)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 2.2)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.3 )
                {
                    attackTimer = 0;
                    attack_2 = false;
                    float rand = Random.Range(1, 101);
                    if (rand <= 70)
                    {
                        cooldown = true;
                    }
                    else
                    {
                        BACKDASH();
                    }
                    rot();
                }
            }

            // The timer runs only while not dashing, so the at_3_run stretch does not count toward
            // the 1.5 s and 1.6 s limits.
            if (attack_3)
            {
                if (!at_3_run)
                {
                    attackTimer = attackTimer + Time.deltaTime;
                }
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 1.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }


                // Leaving the ground mid-dash aborts the attack straight into cooldown, with no
                // back-dash roll and no re-facing.
                if (at_3_run && !OnGround)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    at_3_run = false;
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    cooldown = true;
                }

                if (attackTimer >= 1.6)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    float rand = Random.Range(1, 101);
                    if (rand <= 70)
                    {
                        cooldown = true;
                    }
                    else
                    {
                        BACKDASH();
                    }
                    rot();
                }
            }

            // For the first 0.2 s the 60-unit velocity opposite the facing is reapplied every
            // frame, so the dash keeps its speed. At 0.48 s it ends in cooldown with a new
            // duration; velocity is zeroed only if grounded, so an airborne end keeps its
            // momentum.
            if (backDash)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if(attackTimer <= 0.2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-60.0f, 0f);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(60.0f, 0f);
                    }
                }

                if(attackTimer >= 0.48)
                {
                    GetComponent<Animator>().SetBool("BackDash", false);
                    if (OnGround)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                    }
                    attackTimer = 0;
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = true;
                    backDash = false;
                }
            }

            // Backward run, moved by FixedUpdate at speed/1.5 against the facing. attackTimer is 0
            // only on its first frame, which is when the run length is rolled.
            if (runBack)
            {
                if(attackTimer <= 0)
                {
                    runBackDuration = Random.Range(0.5f, 1.2f);
                }
                GetComponent<Animator>().SetBool("Idle", false);
                if (OnGround)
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

                // The delayed turn reads rangeToHero from the previous update because it is
                // recomputed just below. A turn is armed when the hero is behind and carried out
                // after 0.2 s.
                if (rotateReady)
                {
                    rotateTimer = rotateTimer + Time.deltaTime;

                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        if (rangeToHero > 0f)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0f)
                        {
                            transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }
                        rotateTimer = 0;
                    }
                }
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                if (rangeToHero > 0f && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0f && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                attackTimer = attackTimer + Time.deltaTime;
                // When the run ends, the next action depends on distance. Within 18 units any of
                // the three attacks is chosen (Random.Range(1, 4) gives 1..3), and from 18 to 40
                // units attack 1 or 3. Beyond 40 units, off the ground or outside the -2..4 height
                // band, the enemy goes to cooldown. Example: rangeToHero -25 with height 0 picks
                // attack 1 or 3.
                if (attackTimer >= runBackDuration)
                {
                    if (OnGround && heightToHero > -2f && heightToHero < 4f && OnGround)
                    {
                        if ( rangeToHero >= -18 &&  rangeToHero <= 18)
                        {
                            int rand = Random.Range(1, 4);
                            if(rand == 1)
                            {
                                attack_1 = true;
                            }
                            if(rand == 2)
                            {
                                attack_2 = true;
                            }
                            if(rand == 3)
                            {
                                attack_3 = true;
                            }
                        }
                        if ((rangeToHero >= -40 && rangeToHero < -18) || (rangeToHero <= 40 && rangeToHero > 18))
                        {
                            int rand = Random.Range(1, 3);
                            if (rand == 1)
                            {
                                attack_1 = true;
                            }
                            if (rand == 2)
                            {
                                attack_3 = true;
                            }
                        }
                        if (rangeToHero < -40 || rangeToHero > 40)
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }
                    // Whatever was chosen, the enemy turns to the hero and gets a fresh cooldown
                    // length.
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    attackTimer = 0;
                    runBack = false;
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }    


        // Cooldown phase: the enemy tracks the hero with a 0.4 s turning delay and picks
        // animations from distance, while FixedUpdate does the walking. It does not check
        // dmgTaken, but DMG clears cooldown.
        if (cooldown && !oneDead && !stun)
        {
            GetComponent<Animator>().SetFloat("RunType", 0);

            if (rotateReady)
            {
                rotateTimer = rotateTimer + Time.deltaTime;

                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0f)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0f)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            if (rangeToHero > 0f && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0f && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            
            
            cooldownTimer = cooldownTimer + Time.deltaTime;

            // Beyond 12 units horizontally the enemy runs toward the hero, or shows Jump while
            // airborne.
            if (rangeToHero < -12f || rangeToHero > 12f)
            {
                if (OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }
            // Within 12 units it stands idle unless the hero is more than 2 below or 8 above, in
            // which case it keeps running.
            if (rangeToHero >= -12f && rangeToHero <= 12f)
            {
                if (OnGround)
                {
                    if(heightToHero < -2f || heightToHero > 8)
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
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }

            // At close range, once cooldownDuration has passed with the hero inside the -2..4
            // height band and the enemy grounded, Random.Range(1, 10) gives 1..9. Each attack gets
            // 2 of the 9 values and a backward run gets 3. The phase then ends, the timer resets
            // and a new duration is rolled.
            if (rangeToHero >= -18f && rangeToHero <= 18f)
            {
                if (cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4f && OnGround)
                {
                    int rand = Random.Range(1, 10);
                    if(rand == 1 || rand == 2)
                    {
                        attack_1 = true;
                    }
                    if (rand == 3 || rand == 4)
                    {
                        attack_2 = true;
                    }
                    if (rand == 5 || rand == 6)
                    {
                        attack_3 = true;
                    }
                    if(rand >= 7)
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
            }
            // Between 18 and 40 units the wait is doubled, so with cooldownDuration 1.5 an attack
            // comes after 3 s, and only attack 1 or 3 can be chosen. Beyond 40 units neither
            // chooser applies, so the phase continues and the enemy keeps approaching.
            if ((rangeToHero >= -40 && rangeToHero < -18) || (rangeToHero <= 40 && rangeToHero > 18))
            {
                if (cooldownTimer >= cooldownDuration*2 && heightToHero > -2f && heightToHero < 4f && OnGround)
                {
                    int rand = Random.Range(1, 3);
                    if (rand == 1)
                    {
                        attack_1 = true;
                    }
                    if (rand == 2)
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
    /// Moves the transform directly along transform.right, which flips with the 180-degree
    /// rotation, so positive speed heads the way the enemy faces.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            // Cooldown walking goes forward beyond 12 units, or within 12 units when the hero is
            // more than 1 below or 8 above.
            if (rangeToHero < -12f || rangeToHero > 12f)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -12f && rangeToHero <= 12f)
            {
                if(heightToHero < -1f || heightToHero > 8)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
 
        }

        // Backward run at two thirds of speed; a speed of 9 gives 6 units per second away from the
        // facing.
        if (!oneDead && runBack && !stun && !dmgTaken)
        {
            transform.position += transform.right * (-speed/1.5f) * Time.fixedDeltaTime;
        }

        // Attack-3 dash at 2.5 times speed for as long as at_3_run is set.
        if (!oneDead && at_3_run && !stun && !dmgTaken)
        {
            transform.position += transform.right * (speed*2.5f) * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Runs once, from Update, when health is 0 or less. It stores 1 under enStats.enemyKey in
    /// PlayerPrefs, informs the fight zone, plays the death and blood sounds and clears every
    /// animator flag. It then adds a kill and experience, opens the bestiary entry and may drop a
    /// trophy; the Dead animation and oneDead are set last.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null)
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
        GetComponent<Animator>().SetBool("Attack_1_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("BackDash", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        enStats.hero.GetComponent<HeroStats>().kills = enStats.hero.GetComponent<HeroStats>().kills + 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText and all others get
        // EngStateText; the same choice is made for each trophy entry.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        // Random.Range(0, 101) gives 0..100, and the drop happens when chanceToDrop is at least
        // the roll; Random.Range(0, 2) then picks trophy 1 or 2 with equal odds.
        int rand2 = Random.Range(0, 101);
        if (chanceToDrop >= rand2)
        {
            int rand1 = Random.Range(0, 2);
            if (rand1 == 0)
            {
                // The trophy spawns 4 units above the body under the room's parent and is given
                // its item object; Number is set to 2 for either trophy.
                GameObject equip = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                equip.GetComponent<GetEquip>().itemScript = trophyScript_1;
                equip.GetComponent<GetEquip>().Number = 2;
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
            if(rand1 == 1)
            {
                GameObject equip = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                equip.GetComponent<GetEquip>().itemScript = trophyScript_2;
                equip.GetComponent<GetEquip>().Number = 2;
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
        oneDead = true;
    }

    /// <summary>
    /// Only the first call has an effect: it enables the action phase, starts cooldown and faces
    /// the hero. Later calls do nothing while agr stays true.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }

    /// <summary>
    /// Turns instantly toward the hero by the sign of the horizontal offset; at exactly 0 the
    /// facing is kept. Does nothing after death.
    /// </summary>
    void rot()
    {
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0f)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToHero < 0f)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
        }
    }

    /// <summary>
    /// Starts the hit reaction only if both rolls pass and the enemy is alive and not stunned; it
    /// does not change health. Random.Range(0, 100) yields 0..99, so percent 30 passes on 31 of 100
    /// values and 100 or more always passes; dmgChance works the same way.
    /// </summary>
    public void DMG(int percent)
    {
        float rand = Random.Range(0, 100);
        float rand2 = Random.Range(0, 100);
        if (percent >= rand && dmgChance >= rand2 && enStats.health > 0 && !enStats.stun)
        {
            // Knockback away from the hero at dmgTakenPush; there is no push when the hero is
            // exactly level.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0f)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0f);
            }
            if (rangeToHero < 0f)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0f);
            }
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_1_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackDash", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            backDash = false;
            at_1 = false;
            at_3_run = false;
            attackTimer = 0;
            runBack = false;
            cooldown = false;
            // Cooldown head start: with cooldownDuration 2 the timer starts at 0.8. The duration
            // is re-rolled when the reaction ends but this timer is kept, so the cooldown that
            // follows ends sooner.
            cooldownTimer = cooldownDuration / 2.5f;
            dmgTaken = true;
           
        }
    }

    /// <summary>
    /// Sound hooks that play through the hero's HeroController.
    /// </summary>
    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    /// <summary>
    /// Faces the hero first, then launches at 60 units opposite the facing, that is, away from the
    /// hero. The backDash block in Update sustains and ends the dash, and a fresh cooldown length
    /// is rolled here as well.
    /// </summary>
    public void BACKDASH()
    {
        rot();

        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-60.0f, 0f);
        }
        if (rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(60.0f, 0f);
        }
        enStats.hero.GetComponent<HeroController>().play(backDashSound);
        backDash = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackDash", true);
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    /// <summary>
    /// Leaps toward the facing direction (110 forward, 30 up) only when grounded; the jump sound
    /// plays either way.
    /// </summary>
    public void AT_1()
    {
        if (OnGround)
        {
            if (!rotateLeft)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(110.0f, 30f);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-110.0f, 30f);
            }
        }
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }

    /// <summary>
    /// Higher, shorter leap (75 forward, 55 up) with the same ground check.
    /// </summary>
    public void AT_1_1()
    {
        if (OnGround)
        {
            if (!rotateLeft)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(75.0f, 55f);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-75.0f, 55f);
            }
        }
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }

    /// <summary>
    /// Horizontal lunge at 72 toward the facing, only when grounded, with no sound.
    /// </summary>
    public void AT_2()
    {
        if (OnGround)
        {
            if (!rotateLeft)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(72.0f, 0f);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-72.0f, 0f);
            }
        }
    }

    /// <summary>
    /// Starts the attack-3 dash, which pauses attack 3's timer and moves the enemy in FixedUpdate.
    /// </summary>
    public void AT_3_RUN()
    {
        at_3_run = true;
    }

    /// <summary>
    /// Ends the dash, and attack 3's timer resumes.
    /// </summary>
    public void AT_3_RUN_OFF()
    {
        at_3_run = false;
    }

    /// <summary>
    /// Zeroes velocity only when grounded, so airborne motion continues.
    /// </summary>
    public void STOPVELOCITY()
    {
        if (OnGround)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        }
    }

    public void DEADWEAPDUST()
    {
        enStats.hero.GetComponent<HeroController>().play(deadWeapDust);
    }

    /// <summary>
    /// Re-reads the drop parent from the hero's current nextRoomObjects; Start reads it only once,
    /// so call this when that reference changes.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
