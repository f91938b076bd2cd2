/*
 * Runs a 2D boss fight as a state machine driven by timers. Update reads one phase flag at a time
 * (cooldown, runBack, backJump, attack_1 to attack_4, dmgTaken or stun), advances it with
 * attackTimer or cooldownTimer, and when a phase ends picks the next one at random based on the
 * signed horizontal distance to the hero. FixedUpdate then moves the transform according to the
 * same flags. Health and stun state come from the EnemyStats on the same object, and all sounds
 * are played through the hero's HeroController. Nothing happens until AGR or BR_AGR sets agr.
 * Death is handled by dead() or BRdead(), depending on bossRush.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArtugisCont : MonoBehaviour
{
    /// <summary>
    /// Fight-active switch. The whole attack and retreat decision block in Update runs only while
    /// this is true. Death clears it.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Signed horizontal distance, hero.x minus boss.x. Positive means the hero is to the right. It
    /// is cached between frames and reused by FixedUpdate and the turn logic, so stale values are
    /// possible until Update refreshes it.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Base movement speed. FixedUpdate applies it at 1x while walking in cooldown, 1/1.5x
    /// backwards in runBack, 4.25x during the move dash and 4x during the attack_1 flight.
    /// </summary>
    public float speed;

    /// <summary>
    /// Delayed turn. rotateReady is set when the hero ends up behind the boss. The turn is applied
    /// only after rotateTimer passes 0.2 s in runBack or 0.4 s in cooldown, so the boss does not
    /// flip instantly.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when the boss is rotated 180 degrees about y. transform.right then points toward
    /// negative x, so forward movement in FixedUpdate goes left.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Only read in this class. The landing checks in attack_1, backJump, the stun entry and
    /// STOPVELOCITY all wait on it.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// Set by BACKJUMP. Update clears it once the boss has landed and switches to cooldown.
    /// </summary>
    public bool backJump;

    private bool runBack;
    /// <summary>
    /// Retreat length in seconds, rolled between 0.4 and 0.75 on the first frame of runBack, while
    /// attackTimer is still 0.
    /// </summary>
    private float runBackDuration;

    public bool start;

    /// <summary>
    /// One timer shared by whichever phase is active: attack_1 to attack_4, backJump and runBack.
    /// Each phase resets it to 0 when it ends. Jumps to 5 or 15 mark the start of a second stage,
    /// so that the later thresholds count from that moment.
    /// </summary>
    private float attackTimer;

    private bool attack_1;
    /// <summary>
    /// Gravity scale captured at Start. STOP_GRAVITY sets gravity to 0, and every landing, hit,
    /// stun or death path restores this value.
    /// </summary>
    private float startGravity;
    /// <summary>
    /// While true, FixedUpdate flies the boss along lookAtLaser.forward and attack_1 stops
    /// refreshing rangeToHero.
    /// </summary>
    private bool at_1_Move;
    public Transform lookAtLaser;

    private bool attack_2;
    public GameObject LaserSpike;
    public Transform LaserSpikeSpawn;

    private bool attack_3;
    public GameObject daggerMissile;
    public Transform daggerMissileSpawn;

    private bool attack_4;
    private bool move;
    /// <summary>
    /// Latch meaning the second stage of attack_1 or attack_4 has begun. It keeps that stage's
    /// setup from running again on later frames.
    /// </summary>
    private bool at_4;
    public GameObject laser;

    /// <summary>
    /// cooldownDuration is rolled between the min and max durations each time a phase hands over to
    /// cooldown. The cooldown phase walks toward the hero until it expires.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    public float minCooldownDuration;
    public float maxCooldownDuration;
    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun. It lets Update detect the frame when stun starts and the frame
    /// when it clears.
    /// </summary>
    private bool stun;

    public bool dmgTaken;
    private float dmgTakenTimer;
    /// <summary>
    /// dmgTakenDuration is the length of the hit reaction. dmgTakenPush is the horizontal knockback
    /// speed. dmgChance is the percent chance used in DMG.
    /// </summary>
    public float dmgTakenDuration;
    public float dmgTakenPush;
    public float dmgChance;

    public GameObject lattice;
    /// <summary>
    /// Lattice sound cycle: lattOpen starts it, lattTimer spaces the clicks and lattNumber counts
    /// them up to 4.
    /// </summary>
    private bool lattOpen;
    private float lattTimer;
    private int lattNumber;
    /// <summary>
    /// Turned off when the fight starts in AGR and turned back on in dead().
    /// </summary>
    public GameObject trans_1;
    public GameObject trans_2;

    public GameObject healthBarObj;
    EnemyStats enStats;

    public GameObject plotObject;

    public GameObject bossRoom;
    /// <summary>
    /// Spawned projectiles, lasers and spikes are parented to this object's parent, not to the
    /// boss.
    /// </summary>
    public GameObject bossRoomParent;
    /// <summary>
    /// Set once death handling has run. It keeps dead() or BRdead() from repeating, and it stops
    /// movement and decisions.
    /// </summary>
    private bool oneDead;


    [Header("ЗВУКИ")]
    public AudioClip latticeCycle;
    public AudioClip whooshSound;
    public AudioClip weaponSpawn;
    public AudioClip weaponSpawnDead;
    public AudioClip weapDust;
    public AudioClip tinkle;
    public AudioClip screw;
    public AudioClip dash;
    public AudioClip laserSpawn;
    public AudioClip backJumpSound;
    /// <summary>
    /// Activated on a normal death, right after the camera's AudioSource that carried BossMusic is
    /// disabled.
    /// </summary>
    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;


    /// <summary>
    /// Templates cloned once each in NG+ when health drops below 90%, 60% and 30% of maxHealth.
    /// en_1 to en_3 record which ones have already spawned.
    /// </summary>
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;

    private bool en_1;
    private bool en_2;
    private bool en_3;
    
    public bool bossRush;
    public GameObject bossRushScript;

    /// <summary>
    /// Caches components and scales the cooldown range and hit chance by the stored difficulty.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();

        // Rolled before the difficulty scaling below, so the first cooldown uses the unscaled
        // range.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

        startGravity = GetComponent<Rigidbody2D>().gravityScale;

        // Diff 1 lengthens cooldowns by 30%, for example 2 to 2.6 s. Diff 3 halves them and cuts
        // dmgChance to 80%, for example 50 to 40. Any other value leaves the inspector values
        // unchanged.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = minCooldownDuration / 100f * 130f;
            maxCooldownDuration = maxCooldownDuration / 100f * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = minCooldownDuration / 100f * 50f;
            maxCooldownDuration = maxCooldownDuration / 100f * 50f;
            dmgChance = dmgChance / 100f * 80f;
        }
    }

    /// <summary>
    /// Processes death, the start of stun, the end of a hit reaction, a stun in progress, the
    /// lattice clicks, the active phase and then cooldown, in that order. Each stage can set flags
    /// that a later stage reads in the same frame.
    /// </summary>
    void Update()
    {
        // Checked first every frame. oneDead makes sure only one of the two death handlers ever
        // runs.
        if (enStats.health <= 0 && !oneDead)
        {
            if (!bossRush)
            {
                dead();
            }
            else
            {
                BRdead();
            }
        }

        // Runs only on the frame stun begins. It plays one of three hurt sounds and halts the boss
        // if it is on the ground.
        if (enStats.stun == true && stun == false)
        {
            int rando = UnityEngine.Random.Range(1, 4);
            if (rando == 1)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
            }
            if (rando == 2)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
            }
            if (rando == 3)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
            }
            if (OnGround == true)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            }
            stun = true;
        }

        // Ends the hit reaction started by DMG. Random.Range(0, 101) gives 0 to 100, so values up
        // to 70 (71 of 101, about 70%) lead to a back jump and the rest to cooldown.
        if (dmgTaken == true && oneDead == false)
        {
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0f;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                // If cooldown is chosen, it keeps the halved cooldownDuration set in DMG. BACKJUMP
                // rolls a new full-length one.
                int rand = UnityEngine.Random.Range(0, 101);
                if (rand <= 70)
                {
                    BACKJUMP();
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // Runs every frame while stunned. It keeps every animator bool, phase flag and timer
        // cleared, so nothing can resume until enStats.stun goes false.
        if (stun == true)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0f);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_1_2", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_4_2", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1f);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            runBack = false;
            move = false;
            at_1_Move = false;
            at_4 = false;
            GetComponent<Rigidbody2D>().gravityScale = startGravity;
            attackTimer = 0f;
            cooldown = false;
            cooldownTimer = 0f;
            dmgTaken = false;
            dmgTakenTimer = 0f;
            // Stun has ended: a new cooldown is rolled, then 83 of 101 outcomes (0 to 82)
            // back-jump and the rest go straight to cooldown.
            if (enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                int rand2 = UnityEngine.Random.Range(0, 101);
                if (rand2 <= 82)
                {
                    BACKJUMP();
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // Plays a lattice click every 0.12 s and stops after the fourth, about 0.48 s in total.
        if (lattOpen == true)
        {
            lattTimer = lattTimer + Time.deltaTime;
            if (lattTimer >= 0.12)
            {
                enStats.hero.GetComponent<HeroController>().play(latticeCycle);
                lattTimer = 0f;
                lattNumber = lattNumber + 1;
                if (lattNumber >= 4)
                {
                    lattTimer = 0f;
                    lattNumber = 0;
                    lattOpen = false;
                }
            }
        }

        // Phase logic. It runs only while fighting, alive and not stunned, and normally only one
        // phase flag is true at a time.
        if (agr == true && oneDead == false && stun == false)
        {
            if (!bossRush)
            {
                // NG+ is detected by the key existing, whatever its value. With maxHealth 1000,
                // the thresholds are 900, 600 and 300. A single large hit can cross several
                // thresholds in one frame and spawn several enemies at once.
                if (PlayerPrefs.HasKey("NG+"))
                {
                    if (en_1 == false && enStats.health <= (enStats.maxHealth / 100f * 90))
                    {
                        var scr = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().
                        nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        scr.SetActive(true);
                        en_1 = true;
                    }

                    if (en_2 == false && enStats.health <= (enStats.maxHealth / 100f * 60))
                    {
                        var scr = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().
                        nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        scr.SetActive(true);
                        en_2 = true;
                    }

                    if (en_3 == false && enStats.health <= (enStats.maxHealth / 100f * 30))
                    {
                        var scr = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().
                        nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        scr.SetActive(true);
                        en_3 = true;
                    }
                }
            }

            // Jump attack. The signed distance, clamped to -40 to 40, goes to the animator as
            // Range and is frozen once the flight starts. Stage two begins on the first grounded
            // frame after 1.6 s.
            if (attack_1 == true)
            {
                if (at_1_Move == false)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                }
                if (rangeToHero > 40f)
                {
                    rangeToHero = 40f;
                }
                if (rangeToHero < -40f)
                {
                    rangeToHero = -40f;
                }
                GetComponent<Animator>().SetFloat("Range", rangeToHero);
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                // Landing: switches to Attack_1_2, stops the flight, restores gravity and jumps
                // attackTimer to 5. The idle step at 5.6 and the end at 5.75 therefore come 0.6
                // and 0.75 s after landing.
                if (attackTimer >= 1.6 && OnGround == true && at_4 == false)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_1_2", true);
                    at_1_Move = false;
                    attackTimer = 5f;
                    GetComponent<Rigidbody2D>().gravityScale = startGravity;
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().landing);
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().landing);
                    at_4 = true;
                }
                if (attackTimer >= 5.6 && OnGround == true)
                {
                    GetComponent<Animator>().SetBool("Attack_1_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // Phase end. rand 1 to 100 gives cooldown for 1 to 50 (50%), runBack for 51 to 74
                // (24%) and a back jump for 75 to 100 (26%). The same split ends attacks 2, 3 and
                // 4.
                if (attackTimer >= 5.75 && OnGround == true)
                {
                    attackTimer = 0f;
                    attack_1 = false;
                    int rand = UnityEngine.Random.Range(1, 101);
                    if (rand <= 50)
                    {
                        cooldown = true;
                    }
                    if (rand > 50 && rand < 75)
                    {
                        runBack = true;
                    }
                    if (rand >= 75)
                    {
                        BACKJUMP();
                    }
                    at_4 = false;
                    rot();
                }
            }

            // Stationary attack: the animation is requested between 0.1 and 0.5 s, the boss idles
            // at 2.1 s and the phase ends at 2.2 s.
            if (attack_2 == true)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 2.1)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.2)
                {
                    attackTimer = 0f;
                    attack_2 = false;
                    int rand = UnityEngine.Random.Range(1, 101);
                    if (rand <= 50)
                    {
                        cooldown = true;
                    }
                    if (rand > 50 && rand < 75)
                    {
                        runBack = true;
                    }
                    if (rand >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            // Same pattern as attack_2 but longer: idle at 4.75 s and end at 4.85 s.
            if (attack_3 == true)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 4.75)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 4.85)
                {
                    attackTimer = 0f;
                    attack_3 = false;
                    int rand = UnityEngine.Random.Range(1, 101);
                    if (rand <= 50)
                    {
                        cooldown = true;
                    }
                    if (rand > 50 && rand < 75)
                    {
                        runBack = true;
                    }
                    if (rand >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            // Dash attack. After 1.5 s, while the dash is on, stage two starts as soon as the hero
            // is behind the boss's facing. Contact with a Finish-tagged trigger also starts it.
            // Both paths jump attackTimer to 15, leaving 1.5 s until idle.
            if (attack_4 == true)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                }
                if (attackTimer >= 1.5 && move == true && at_4 == false)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    if (rotateLeft == false && rangeToHero < 0)
                    {
                        GetComponent<Animator>().SetBool("Attack_4", false);
                        GetComponent<Animator>().SetBool("Attack_4_2", true);
                        attackTimer = 15f;
                        at_4 = true;
                    }
                    if (rotateLeft == true && rangeToHero > 0)
                    {
                        GetComponent<Animator>().SetBool("Attack_4", false);
                        GetComponent<Animator>().SetBool("Attack_4_2", true);
                        attackTimer = 15f;
                        at_4 = true;
                    }
                }
                // Reached 1.5 s after stage two starts. If stage two never starts, the timer keeps
                // counting and the phase still ends after 16.6 s.
                if (attackTimer >= 16.5)
                {
                    GetComponent<Animator>().SetBool("Attack_4_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 16.6)
                {
                    attackTimer = 0f;
                    attack_4 = false;
                    at_4 = false;
                    int rand = UnityEngine.Random.Range(1, 101);
                    if (rand <= 50)
                    {
                        cooldown = true;
                    }
                    if (rand > 50 && rand < 75)
                    {
                        runBack = true;
                    }
                    if (rand >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            // The BackJump animator bool stays set for only about 0.05 s. Once at least 0.15 s has
            // passed and the boss has landed, it stops and hands over to a freshly rolled
            // cooldown.
            if (backJump == true)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.05)
                {
                    GetComponent<Animator>().SetBool("BackJump", false);
                }
                if (attackTimer >= 0.15 && OnGround == true)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                    attackTimer = 0f;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldown = true;
                    backJump = false;
                }
            }

            // Retreat: the boss moves backwards (see FixedUpdate) with the run animation set to
            // type 1, and turns toward the hero after a 0.2 s delay.
            if (runBack == true)
            {
                if (attackTimer <= 0f)
                {
                    runBackDuration = Random.Range(0.4f, 0.75f);
                }
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetFloat("RunType", 1f);
                if (rotateReady == true)
                {
                    rotateTimer = rotateTimer + Time.deltaTime;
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
                        rotateTimer = 0f;
                    }
                }
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
                {
                    rotateReady = true;
                }
                attackTimer = attackTimer + Time.deltaTime;
                // Picks the next move from the fresh distance. Within 17 units, each of the four
                // attacks has a 25% chance. From 17 to 50 units it is attack_1 or attack_4 (50%
                // each). Beyond 50 units it goes to cooldown.
                if (attackTimer >= runBackDuration)
                {
                    if (rangeToHero >= -17f && rangeToHero <= 17)
                    {
                        int rand = UnityEngine.Random.Range(1, 5);
                        if (rand == 1)
                        {
                            attack_1 = true;
                        }
                        if (rand == 2)
                        {
                            attack_2 = true;
                        }
                        if (rand == 3)
                        {
                            attack_3 = true;
                        }
                        if (rand == 4)
                        {
                            attack_4 = true;
                        }
                    }
                    if ((rangeToHero >= -50f && rangeToHero < -17f) || (rangeToHero <= 50 && rangeToHero > 17f))
                    {
                        int rand = UnityEngine.Random.Range(1, 3);
                        if (rand == 1)
                        {
                            attack_1 = true;
                        }
                        if (rand == 2)
                        {
                            attack_4 = true;
                        }
                    }
                    if (rangeToHero < -50f || rangeToHero > 50)
                    {
                        cooldown = true;
                    }
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    attackTimer = 0f;
                    runBack = false;
                    rot();
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                }
            }
        }

        // Approach phase: the boss turns toward the hero after a 0.4 s delay, runs while more than
        // 12 units away and idles when closer.
        if (cooldown == true && oneDead == false && stun == false)
        {
            if (rotateReady == true)
            {
                rotateTimer = rotateTimer + Time.deltaTime;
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
                    rotateTimer = 0f;
                }
            }
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
            {
                rotateReady = true;
            }
            GetComponent<Animator>().SetFloat("RunType", 0f);
            if (rangeToHero < -12f || rangeToHero > 12)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
            }
            else
            {
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("Run", false);
            }
            cooldownTimer = cooldownTimer + Time.deltaTime;
            // Within 17 units after cooldownDuration. rand 1 to 9 gives attack_1 1/9, attack_2
            // 2/9, attack_3 2/9, attack_4 1/9 and runBack 3/9. Resetting cooldownTimer here keeps
            // the branch below from also firing this frame.
            if (cooldownTimer >= cooldownDuration && rangeToHero >= -17f && rangeToHero <= 17)
            {
                int rand = UnityEngine.Random.Range(1, 10);
                if (rand == 1)
                {
                    attack_1 = true;
                }
                if (rand == 2 || rand == 3)
                {
                    attack_2 = true;
                }
                if (rand == 4 || rand == 5)
                {
                    attack_3 = true;
                }
                if (rand == 6)
                {
                    attack_4 = true;
                }
                if (rand >= 7)
                {
                    runBack = true;
                }
                rot();
                cooldown = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0f;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }
            // Fallback for a hero kept 17 to 50 units away. With a 2 s cooldown it fires at 3.5 s
            // and picks attack_1 or attack_4. Beyond 50 units neither branch fires, so the boss
            // keeps walking with the timer growing.
            if (cooldownTimer >= cooldownDuration * 1.75f)
            {
                if ((rangeToHero >= -50f && rangeToHero < -17f) || (rangeToHero <= 50 && rangeToHero > 17f))
                {
                    int rand = UnityEngine.Random.Range(1, 3);
                    if (rand == 1)
                    {
                        attack_1 = true;
                    }
                    if (rand == 2)
                    {
                        attack_4 = true;
                    }
                    rot();
                    cooldown = false;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = 0f;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
            }
        }
    }

    /// <summary>
    /// Applies motion directly to the transform along transform.right, which flips with the
    /// 180-degree facing. It uses the rangeToHero cached by Update, and movements add together if
    /// several flags are set.
    /// </summary>
    void FixedUpdate()
    {
        if (oneDead == false && stun == false)
        {
            if (cooldown == true)
            {
                // Same 12-unit threshold as the Run and Idle switch in Update, so the boss walks
                // only while the run animation is showing.
                if (rangeToHero < -12f || rangeToHero > 12)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
            if (runBack == true)
            {
                transform.position += transform.right * -speed / 1.5f * Time.fixedDeltaTime;
            }
            if (move == true)
            {
                transform.position += transform.right * (speed * 4.25f) * Time.fixedDeltaTime;
            }
            if (at_1_Move == true)
            {
                transform.position += lookAtLaser.forward * (speed * 4f) * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Normal death: ends the fight, reopens the room (lattice clicks and animation, trans
    /// objects), hands over the music and rewards the hero. Setting oneDead last blocks re-entry
    /// from Update.
    /// </summary>
    void dead()
    {
        enStats.stun = false;
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);

        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);

        lattTimer = 0f;
        lattNumber = 0;
        lattOpen = true;
        lattice.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);
        int rand = UnityEngine.Random.Range(1, 4);
        if (rand == 1)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
        }
        if (rand == 2)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
        }
        if (rand == 3)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
        }
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        // Disabling the camera's AudioSource silences BossMusic before afterBossMusicTrigger is
        // enabled.
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;

        afterBossMusicTrigger.SetActive(true);

        GetComponent<Rigidbody2D>().gravityScale = startGravity;
        

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_1_2", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Attack_4_2", false);
        enStats.hero.GetComponent<HeroStats>().kills = enStats.hero.GetComponent<HeroStats>().kills + 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // The bestiary label uses stateText when the system language is Russian, Ukrainian or
        // Belarusian, and EngStateText otherwise.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = 
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        // AGR clears damageOnBoss when the fight starts, and this class never sets it to true.
        // Experience is doubled when it is still false, for example giveExp 100 becomes 200.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss == true)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }
    /// <summary>
    /// Boss-rush death: same shutdown and sounds as dead(), but without the lattice, plot, kill
    /// count, bestiary or experience. Control passes to the BossRushScr stored by BR_AGR through
    /// TRANS(10).
    /// </summary>
    void BRdead()
    {
        enStats.stun = false;
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);

        bossRoom.SetActive(false);

        int rand = UnityEngine.Random.Range(1, 4);
        if (rand == 1)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
        }
        if (rand == 2)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
        }
        if (rand == 3)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
        }
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;

        GetComponent<Rigidbody2D>().gravityScale = startGravity;
        

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_1_2", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Attack_4_2", false);

        bossRushScript.GetComponent<BossRushScr>().TRANS(10);

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;

    }

    /// <summary>
    /// Hit reaction roll. It does not change health. Random.Range(0, 100) here is the int overload,
    /// giving 0 to 99. percent 30 passes for 31 of 100 rolls, and dmgChance is rolled the same way.
    /// Both rolls must pass, the boss must be alive and it must not be stunned.
    /// </summary>
    public void DMG(int percent)
    {
        float rand1 = UnityEngine.Random.Range(0, 100);
        float rand2 = UnityEngine.Random.Range(0, 100);
        if (percent >= rand1 && dmgChance >= rand2 && enStats.health > 0 && enStats.stun == false)
        {
            // Knockback away from the hero. If the hero is at exactly the same x, the velocity is
            // left untouched.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0f);
            }
            if (rangeToHero < 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0f);
            }
            int rand = UnityEngine.Random.Range(1, 4);
            if (rand == 1)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
            }
            if (rand == 2)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
            }
            if (rand == 3)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
            }

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0f);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_1_2", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_4_2", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0f);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            runBack = false;
            move = false;
            at_1_Move = false;
            at_4 = false;
            GetComponent<Rigidbody2D>().gravityScale = startGravity;
            dmgTakenTimer = 0f;
            cooldown = false;
            cooldownTimer = 0f;
            attackTimer = 0f;
            // The next cooldown is halved, for example a 2 to 4 s range becomes 1 to 2 s. It is
            // kept only if Update later chooses cooldown over a back jump.
            cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration) / 2f;
            // Update counts dmgTakenTimer up to dmgTakenDuration and then picks the next move.
            dmgTaken = true;
        }
    }

    /// <summary>
    /// Starts the normal fight. Only the first call has an effect. It turns on physics, the health
    /// bar, the lattice clicks and the cooldown phase, clears the no-damage flag used for the
    /// experience bonus, and puts BossMusic on the camera's AudioSource.
    /// </summary>
    public void AGR()
    {
        if (agr == false)
        {
            agr = true;
            lattTimer = 0f;
            lattNumber = 0;
            lattice.GetComponent<Animator>().enabled = true;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
            lattOpen = true;
            cooldown = true;
            healthBarObj.SetActive(true);
            GetComponent<Rigidbody2D>().simulated = true;
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            // The source is disabled before the clip swap and re-enabled afterwards.
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        }
    }
    /// <summary>
    /// Boss-rush start. There is no repeat guard, no lattice and no reset of damageOnBoss. It
    /// stores the caller so that BRdead can report back to it.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        agr = true;
        cooldown = true;
        healthBarObj.SetActive(true);
        GetComponent<Rigidbody2D>().simulated = true;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        bossRushScript = brScr;
    }

    /// <summary>
    /// Faces the hero at once. When the distance is exactly 0 the current facing is kept. After
    /// death it does nothing.
    /// </summary>
    void rot()
    {
        if (!oneDead)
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
    /// Faces the hero, then launches away from it: -60 x when facing right, +60 x when facing left,
    /// with 22 upward. It sets backJump for Update to finish and rolls a full-length cooldown.
    /// </summary>
    public void BACKJUMP()
    {
        rot();
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-60f, 22f);
        }
        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(60f, 22f);
        }
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
        backJump = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
    }

    /// <summary>
    /// Launches straight up at 90 after facing the hero. It does not set at_1_Move. AT_1_MOVE_ON
    /// starts the flight.
    /// </summary>
    public void AT_1_JUMP()
    {
        rot();
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 90f);
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
    }

    /// <summary>
    /// Starts the attack_1 flight. It is cleared when the boss lands in attack_1, and by DMG or
    /// stun.
    /// </summary>
    public void AT_1_MOVE_ON()
    {
        at_1_Move = true;
    }
    /// <summary>
    /// Zeroes velocity and gravity so the boss hangs in the air, but only during attack_1 and not
    /// while hurt or stunned. Gravity comes back at landing, on a hit, on stun or on death.
    /// </summary>
    public void STOP_GRAVITY()
    {
        if (dmgTaken == false && stun == false && attack_1 == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            GetComponent<Rigidbody2D>().gravityScale = 0;
        }
    }
    /// <summary>
    /// Pushes forward at 40 in the direction the boss is facing.
    /// </summary>
    public void DAG_PUSH()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(40f, 0f);
        }
        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-40f, 0f);
        }
    }
    /// <summary>
    /// Picks left or right with 50% each, turns the boss that way without consulting rot, and rolls
    /// at 72.
    /// </summary>
    public void ROLL()
    {
        int rand = UnityEngine.Random.Range(1, 3);
        if (rand == 1)
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            rotateLeft = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(72f, 0f);
        }
        if (rand == 2)
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            rotateLeft = true;
            GetComponent<Rigidbody2D>().velocity = new Vector2(-72f, 0f);
        }
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
    }
    /// <summary>
    /// Spawns a dagger at daggerMissileSpawn, facing the same way as the boss, with a random z tilt
    /// bounded by 5.5 degrees either way. The spawned EnemyDamage is given the hero reference.
    /// </summary>
    public void INST_DAGGER()
    {
        GameObject daggerMissileScr = Instantiate(daggerMissile, daggerMissileSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        if (rotateLeft == false)
        {
            daggerMissileScr.transform.rotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(5.5f, -5.5f));
        }
        else
        {
            daggerMissileScr.transform.rotation = Quaternion.Euler(0f, 180f, UnityEngine.Random.Range(5.5f, -5.5f));
        }
        daggerMissileScr.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }
    /// <summary>
    /// MOVE_ON and MOVE_OFF toggle the 4.25x dash applied in FixedUpdate. MOVE_OFF is also called
    /// when a Finish trigger ends the attack_4 dash.
    /// </summary>
    public void MOVE_ON()
    {
        move = true;
    }
    public void MOVE_OFF()
    {
        move = false;
    }
    /// <summary>
    /// LASER_1 to LASER_4 each spawn a mirrored pair at the boss's height: the right one unrotated
    /// at +d and the left one turned 180 degrees at -d. d is 4, 12, 20 and 28.
    /// </summary>
    public void LASER_1()
    {
        GameObject laserScr = Instantiate(laser, new Vector2(transform.position.x + 4, transform.position.y), Quaternion.Euler(0f, 0f, 0f), bossRoomParent.transform.parent);
        GameObject laserScr2 = Instantiate(laser, new Vector2(transform.position.x - 4, transform.position.y), Quaternion.Euler(0f, 180f, 0f), bossRoomParent.transform.parent);
        laserScr.GetComponent<EnemyDamage>().hero = enStats.hero;
        laserScr2.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(laserSpawn);
    }
    public void LASER_2()
    {
        GameObject laserScr = Instantiate(laser, new Vector2(transform.position.x + 12, transform.position.y), Quaternion.Euler(0f, 0f, 0f), bossRoomParent.transform.parent);
        GameObject laserScr2 = Instantiate(laser, new Vector2(transform.position.x - 12, transform.position.y), Quaternion.Euler(0f, 180f, 0f), bossRoomParent.transform.parent);
        laserScr.GetComponent<EnemyDamage>().hero = enStats.hero;
        laserScr2.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(laserSpawn);
    }
    public void LASER_3()
    {
        GameObject laserScr = Instantiate(laser, new Vector2(transform.position.x + 20, transform.position.y), Quaternion.Euler(0f, 0f, 0f), bossRoomParent.transform.parent);
        GameObject laserScr2 = Instantiate(laser, new Vector2(transform.position.x - 20, transform.position.y), Quaternion.Euler(0f, 180f, 0f), bossRoomParent.transform.parent);
        laserScr.GetComponent<EnemyDamage>().hero = enStats.hero;
        laserScr2.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(laserSpawn);
    }
    public void LASER_4()
    {
        GameObject laserScr = Instantiate(laser, new Vector2(transform.position.x + 28, transform.position.y), Quaternion.Euler(0f, 0f, 0f), bossRoomParent.transform.parent);
        GameObject laserScr2 = Instantiate(laser, new Vector2(transform.position.x - 28, transform.position.y), Quaternion.Euler(0f, 180f, 0f), bossRoomParent.transform.parent);
        laserScr.GetComponent<EnemyDamage>().hero = enStats.hero;
        laserScr2.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(laserSpawn);
    }

    public void WHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }
    public void WEAPONSPAWN()
    {
        enStats.hero.GetComponent<HeroController>().play(weaponSpawn);
    }
    public void WEAPONSPAWNDEAD()
    {
        enStats.hero.GetComponent<HeroController>().play(weaponSpawnDead);
    }
    /// <summary>
    /// Plays the dust sound and bursts four spikes from one point. Their velocities fan out
    /// symmetrically, with the outer pair at 40 sideways and 30 up and the inner pair at 25
    /// sideways and 50 up.
    /// </summary>
    public void WEAPDUST()
    {
        enStats.hero.GetComponent<HeroController>().play(weapDust);
        var scr1 = Instantiate(LaserSpike, LaserSpikeSpawn.position, Quaternion.identity, bossRoomParent.transform.parent);
        var scr2 = Instantiate(LaserSpike, LaserSpikeSpawn.position, Quaternion.identity, bossRoomParent.transform.parent);
        var scr3 = Instantiate(LaserSpike, LaserSpikeSpawn.position, Quaternion.identity, bossRoomParent.transform.parent);
        var scr4 = Instantiate(LaserSpike, LaserSpikeSpawn.position, Quaternion.identity, bossRoomParent.transform.parent);
        scr1.GetComponent<EnemyDamage>().hero = enStats.hero;
        scr2.GetComponent<EnemyDamage>().hero = enStats.hero;
        scr3.GetComponent<EnemyDamage>().hero = enStats.hero;
        scr4.GetComponent<EnemyDamage>().hero = enStats.hero;
        scr1.GetComponent<Rigidbody2D>().velocity = new Vector2(-40, 30f);
        scr2.GetComponent<Rigidbody2D>().velocity = new Vector2(-25f, 50f);
        scr3.GetComponent<Rigidbody2D>().velocity = new Vector2(25f, 50f);
        scr4.GetComponent<Rigidbody2D>().velocity = new Vector2(40f, 30f);
    }
    public void TINKLE()
    {
        enStats.hero.GetComponent<HeroController>().play(tinkle);
    }
    public void SCREW()
    {
        enStats.hero.GetComponent<HeroController>().play(screw);
    }

    /// <summary>
    /// Stops all motion, but only while on the ground, so a jump already in the air is not
    /// cancelled.
    /// </summary>
    public void STOPVELOCITY()
    {
        if (OnGround == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        }
    }

    /// <summary>
    /// A Finish-tagged trigger during stage one of attack_4 cuts the dash short and starts stage
    /// two. The at_4 latch keeps later stay frames from resetting attackTimer to 15 again.
    /// </summary>
    void OnTriggerStay2D (Collider2D col)
    {
        if (col.tag == "Finish" && attack_4 == true && at_4 == false)
        {
            attackTimer = 15f;
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_4_2", true);
            at_4 = true;
            MOVE_OFF();
        }
    }
}
