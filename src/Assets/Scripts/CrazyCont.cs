/*
 * Runs a boss enemy's fight as a per-frame state machine. Update advances whichever flag-driven
 * state is set: one of five attacks, a back jump, a retreat run, a cooldown approach, a hit
 * reaction or a stun. When a state ends, Update rolls a random number to pick the next one. The
 * states share attackTimer, the cooldown timers and rangeToHero, which is the hero's x minus the
 * boss's x, so a positive value means the hero is to the right. FixedUpdate moves the body during
 * the cooldown and retreat states, AGR or BR_AGR starts the fight, DMG interrupts it, and dead or
 * BRdead runs once when health reaches zero, latched by oneDead.
 */
using UnityEngine;

public class CrazyCont : MonoBehaviour
{
    /// <summary>
    /// The attack, back-jump, retreat and reinforcement logic in Update only runs while this is
    /// true; AGR and BR_AGR set it and both death handlers clear it.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Recomputed in several places as hero x minus boss x; its sign picks the facing, and its
    /// magnitude against 12, 17 and 40 picks between walking, idling and the allowed attacks.
    /// </summary>
    public float rangeToHero;
    public float speed;
    /// <summary>
    /// Delayed-turn flag: it is set when the hero is on the side the boss is not facing, and the
    /// boss flips only after rotateTimer passes 0.2 s during a retreat or 0.4 s during a cooldown.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when the boss is rotated 180 degrees about y, so transform.right points toward negative
    /// x; FixedUpdate, the jumps and the rune launches all read it as the facing.
    /// </summary>
    public bool rotateLeft;
    public bool OnGround;
    public bool backJump;
    /// <summary>
    /// Retreat state: FixedUpdate moves the boss backward, and when runBackDuration elapses Update
    /// picks an attack or a cooldown from the distance.
    /// </summary>
    private bool runBack;
    private float runBackDuration;

    public bool start;
    /// <summary>
    /// Shared by every attack, the back jump and the retreat; each state resets it to zero on exit,
    /// so the logic depends on at most one of these states running at a time.
    /// </summary>
    private float attackTimer;
    private bool stSound;

    private bool attack_1;
    public GameObject expRune;
    public Transform expRuneSpawn;

    private bool attack_2;
    public GameObject snakeRune;

    private bool attack_3;

    private bool attack_4;
    public GameObject lghtMissile;

    private bool attack_5;
    public GameObject spikeTrapRune;


    /// <summary>
    /// cooldownTimer counts up during the cooldown approach and is compared with cooldownDuration,
    /// which is redrawn from the min/max bounds whenever a state hands control back to the
    /// cooldown.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    public float minCooldownDuration;
    public float maxCooldownDuration;
    public bool cooldown;

    private bool stun;
    /// <summary>
    /// Hit-reaction state set by DMG; Update ends it after dmgTakenDuration seconds and then
    /// chooses a back jump or a cooldown.
    /// </summary>
    public bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance compared in DMG against a roll of 0 to 99, so 100 always passes and 0 passes
    /// only on a roll of 0.
    /// </summary>
    public float dmgChance;

    public GameObject lattice;
    /// <summary>
    /// While true, Update plays latticeCycle every 0.12 s until four plays have happened, then
    /// clears it; AGR and dead both start this sequence.
    /// </summary>
    private bool lattOpen;
    private float lattTimer;
    private int lattNumber;

    public GameObject trans_1;
    public GameObject trans_2;

    public GameObject healthBarObj;
    private EnemyStats enStats;
    public GameObject plotObject;
    public GameObject bossRoom;
    public GameObject bossRoomParent;
    /// <summary>
    /// Death latch: it is set at the end of dead and BRdead, so the death handler runs once and the
    /// movement and state logic stop afterward.
    /// </summary>
    private bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip latticeCycle;
    public AudioClip whooshSound;
    public AudioClip lghtExp;
    public AudioClip backJumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;

    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    /// <summary>
    /// One-shot latches so that each New Game+ reinforcement spawns only once per fight.
    /// </summary>
    bool en_1;
    bool en_2;
    bool en_3;

    /// <summary>
    /// Selects BRdead instead of dead on death and skips the reinforcement spawns.
    /// </summary>
    public bool bossRush;
    public GameObject bossRushScript;

    // Start is called before the first frame update
    void Start()
    {
        // Cached because Update reads health and stun from EnemyStats every frame.
        enStats = GetComponent<EnemyStats>();
        // This first duration is drawn before the difficulty scaling below, so it uses the
        // unscaled Inspector bounds; every later draw uses the scaled bounds.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            // Difficulty 1 stretches both bounds to 130 percent; for example, a bound of 2 s
            // becomes 2 / 100 * 130 = 2.6 s.
            minCooldownDuration = (minCooldownDuration / 100) * 130;
            maxCooldownDuration = (maxCooldownDuration / 100) * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            // Difficulty 3 halves both cooldown bounds, so a bound of 4 s becomes 2 s.
            minCooldownDuration = (minCooldownDuration / 100) * 50;
            maxCooldownDuration = (maxCooldownDuration / 100) * 50;
            // Scales the stagger chance to 80 percent of its value, so 50 becomes 40.
            dmgChance = (dmgChance / 100) * 80;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The oneDead check makes this fire on the first frame health is at or below zero only,
        // because each handler sets oneDead.
        if (enStats.health <= 0 && oneDead == false)
        {
            if(bossRush == false)
            {
                dead();
            }
            if (bossRush == true)
            {
                BRdead();
            }
        }

        // Rising edge: this runs only on the first frame where EnemyStats reports a stun and the
        // local flag is still false.
        if (enStats.stun == true && stun == false)
        {
            enStats.hero.GetComponent<HeroController>().play(deadSound);
            if (OnGround == true)
            {
                // Velocity is zeroed only on the ground, so a boss stunned in the air keeps
                // falling.
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }

        if (dmgTaken == true && oneDead == false)
        {
            // Once the reaction time passes, the boss resumes by a random choice instead of going
            // straight back into an attack.
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                // Random.Range(0, 101) yields 0..100, so r <= 60 gives a back jump for 61 of 101
                // values (about 60 percent) and a cooldown otherwise.
                int r = Random.Range(0, 101);
                if (r <= 60)
                {
                    BACKJUMP();
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // While stunned, every frame forces all attack, retreat, cooldown and hit states and their
        // timers off, and holds the DmgTaken animation with dType 1 (DMG uses 0), so no state
        // resumes mid-stun.
        if (stun == true)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_5", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            attack_5 = false;
            runBack = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            dmgTaken = false;
            dmgTakenTimer = 0;
            // Recovery happens on the first frame EnemyStats has cleared its stun: the local flag
            // drops and a fresh cooldown duration is drawn.
            if (enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                // r is 0..100, so a back jump follows for 76 of 101 values and a cooldown approach
                // otherwise.
                int r = Random.Range(0, 101);
                if (r <= 75)
                {
                    BACKJUMP();
                }
                else
                {
                    cooldown = true;
                }
            }            
        }

        // Lattice sound ticker; it runs regardless of agr or death, so it also works after dead
        // sets lattOpen.
        if (lattOpen == true)
        {
            lattTimer += Time.deltaTime;
            if (lattTimer >= 0.12)
            {
                enStats.hero.GetComponent<HeroController>().play(latticeCycle);
                lattTimer = 0;
                lattNumber++;
                // The fourth tick ends the sequence, so it lasts about 4 × 0.12 = 0.48 s.
                if (lattNumber >= 4)
                {
                    lattTimer = 0;
                    lattNumber = 0;
                    lattOpen = false;
                }
            }
        }

        if (agr == true && oneDead == false && stun == false)
        {
            if (bossRush == false)
            {
                // New Game+ reinforcements: with maxHealth 1000 the thresholds are 900, 600 and
                // 300, and a single large hit that crosses several thresholds spawns several
                // enemies in the same frame.
                if (PlayerPrefs.HasKey("NG+") && en_1 == false && enStats.health <= ((enStats.maxHealth / 100) * 90))
                {
                    GameObject spawn_1;
                    // The copy keeps the prefab object's own position and is parented beside Obj_1
                    // of the hero's next-room objects.
                    spawn_1 = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    spawn_1.SetActive(true);
                    en_1 = true;
                }

                if (PlayerPrefs.HasKey("NG+") && en_2 == false && enStats.health <= ((enStats.maxHealth / 100) * 60))
                {
                    GameObject spawn_2;
                    spawn_2 = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    spawn_2.SetActive(true);
                    en_2 = true;
                }

                if (PlayerPrefs.HasKey("NG+") && en_3 == false && enStats.health <= ((enStats.maxHealth / 100) * 30))
                {
                    GameObject spawn_3;
                    spawn_3 = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    spawn_3.SetActive(true);
                    en_3 = true;
                }
            }

            //атака 1
            if (attack_1 == true)
            {
                // Attack 1: the Animator bool is raised within the 0.1–0.5 s window and cleared at
                // the end, and the attack ends only after 1.5 s and once the boss is grounded, so
                // an airborne boss stays in it longer.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                // Grounding is required here only; attacks 2 to 5 end purely on time.
                if (attackTimer >= 1.5 && OnGround == true)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    // Random.Range(1, 101) yields 1..100: 1–50 start a cooldown (50 percent),
                    // 51–74 a retreat (24 percent), and 75–100 a back jump (26 percent). Attacks 2
                    // to 5 use the same split.
                    int r = Random.Range(1, 101);
                    if (r <= 50)
                    {
                        cooldown = true;
                    }

                    if (r > 50 && r < 75)
                    {
                        runBack = true;
                    }

                    if (r >= 75)
                    {
                        BACKJUMP();
                    }
                    // Faces the hero for whatever follows; BACKJUMP has already faced the hero, so
                    // this repeats the same turn.
                    rot();
                }
            }

            //атака 2
            if (attack_2 == true)
            {
                // Attack 2 switches to Idle at 1.5 s and hands off at 1.75 s, giving a 0.25 s idle
                // tail before the next choice.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                // This condition stays true every frame until the hand-off below, so the two bools
                // are set repeatedly during that 0.25 s.
                if (attackTimer >= 1.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.75)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 50)
                    {
                        cooldown = true;
                    }

                    if (r > 50 && r < 75)
                    {
                        runBack = true;
                    }

                    if (r >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            //атака 3
            if (attack_3 == true)
            {
                // Attack 3 uses 1.8 s to switch to Idle and 1.9 s to hand off.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }

                if (attackTimer >= 1.8)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.9)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 50)
                    {
                        cooldown = true;
                    }

                    if (r > 50 && r < 75)
                    {
                        runBack = true;
                    }

                    if (r >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            //атака 4
            if (attack_4 == true)
            {
                // Attack 4 uses 1.85 s to switch to Idle and 2.1 s to hand off.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                }

                if (attackTimer >= 1.85)
                {
                    GetComponent<Animator>().SetBool("Attack_4", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.1)
                {
                    attackTimer = 0;
                    attack_4 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 50)
                    {
                        cooldown = true;
                    }

                    if (r > 50 && r < 75)
                    {
                        runBack = true;
                    }

                    if (r >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            //атака 5
            if (attack_5 == true)
            {
                // Attack 5 is the longest, switching to Idle at 2.3 s and handing off at 2.5 s.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_5", true);
                }

                if (attackTimer >= 2.3)
                {
                    GetComponent<Animator>().SetBool("Attack_5", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.5)
                {
                    attackTimer = 0;
                    attack_5 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 50)
                    {
                        cooldown = true;
                    }

                    if (r > 50 && r < 75)
                    {
                        runBack = true;
                    }

                    if (r >= 75)
                    {
                        BACKJUMP();
                    }
                    rot();
                }
            }

            //ОТСКОК
            if (backJump == true)
            {
                // Back jump: the BackJump Animator bool set in BACKJUMP is held for only the first
                // 0.05 s.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.05)
                {
                    GetComponent<Animator>().SetBool("BackJump", false);
                }


                // Ending needs both at least 0.15 s of jump time and OnGround; the boss is then
                // stopped and sent into a cooldown with a new duration.
                if (attackTimer >= 0.15 && OnGround == true)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    attackTimer = 0;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldown = true;
                    backJump = false;
                }
            }

            if (runBack == true)
            {
                //расстояние убегания
                if (attackTimer <= 0)
                {
                    // attackTimer is zero only on the first retreat frame, because every state
                    // resets it on exit, so a retreat length of 0.5–1.1 s is drawn once per
                    // retreat.
                    runBackDuration = Random.Range(0.5f, 1.1f);
                }
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetFloat("RunType", 1);
                if (rotateReady == true)
                {
                    // The turn uses the rangeToHero from the previous refresh, because the refresh
                    // below comes after this check.
                    rotateTimer += Time.deltaTime;
                    if(rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        //rotate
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
                // Refreshed every retreat frame so the rearm checks below and the final distance
                // choice use the current positions.
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
                {
                    rotateReady = true;
                }

                if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
                {
                    rotateReady = true;
                }

                //атака если нужное расстояние до героя
                attackTimer += Time.deltaTime;
                // When the retreat ends, the distance picks the next state, and the retreat, its
                // animation and the timer are cleared whatever is chosen.
                if (attackTimer >= runBackDuration)
                {
                    // Within 17 units, Random.Range(1, 6) gives 1..5, so each of the five attacks
                    // has a one-in-five chance.
                    if (rangeToHero >= -17 && rangeToHero <= 17)
                    {
                        int r = Random.Range(1, 6);
                        if (r == 1)
                        {
                            attack_1 = true;
                        }

                        if (r == 2)
                        {
                            attack_2 = true;
                        }

                        if (r == 3)
                        {
                            attack_3 = true;
                        }

                        if (r == 4)
                        {
                            attack_4 = true;
                        }

                        if (r == 5)
                        {
                            attack_5 = true;
                        }
                    }

                    // Between 17 and 40 units (for example, rangeToHero = -25), only attacks 2 to
                    // 5 are possible, so attack 1 is reserved for close range.
                    if ((rangeToHero >= -40 && rangeToHero < -17) ||
                        (rangeToHero <= 40 && rangeToHero > 17))
                    {
                        int r = Random.Range(1, 5);
                        if (r == 1)
                        {
                            attack_2 = true;
                        }

                        if (r == 2)
                        {
                            attack_3 = true;
                        }

                        if (r == 3)
                        {
                            attack_4 = true;
                        }

                        if (r == 4)
                        {
                            attack_5 = true;
                        }
                    }

                    // Beyond 40 units the boss goes back to the cooldown approach to close the
                    // distance.
                    if (rangeToHero > 40 || rangeToHero < -40)
                    {
                        cooldown = true;
                    }
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    attackTimer = 0;
                    runBack = false;
                    // Faces the hero for the new state and draws a fresh cooldown duration for the
                    // next cooldown.
                    rot();
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                }
            }
        }

        //возвращаем мимо, если не достал
        if (cooldown == true && oneDead == false && stun == false)
        {
            // The cooldown approach sits outside the agr block, so it is gated only by the
            // cooldown, death and stun flags; its delayed turn waits 0.4 s, twice the retreat's
            // delay.
            if (rotateReady == true)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    //rotate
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
            // Refreshed each frame; the walk/idle split, the attack timers and FixedUpdate all
            // read this value.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
            {
                rotateReady = true;
            }
            GetComponent<Animator>().SetFloat("RunType", 0);

            // Walks beyond 12 units and idles within them, using the same 12-unit test as
            // FixedUpdate so the animation matches the motion.
            if (rangeToHero < -12 || rangeToHero > 12)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
            }
            else
            {
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("Run", false);
            }
                // The timer keeps running while the boss is out of range, so an attack can start
                // on the first frame the hero comes within reach after the duration has passed.
                cooldownTimer += Time.deltaTime;
            // Close-range pick after cooldownDuration: Random.Range(1, 8) gives 1..7, where values
            // 1–5 choose an attack and 6 or 7 choose a retreat (2 in 7).
            if (cooldownTimer >= cooldownDuration && rangeToHero >= -17 && rangeToHero <= 17)
            {
                int r = Random.Range(1, 8);
                if (r == 1)
                {
                    attack_1 = true;
                }

                if (r == 2)
                {
                    attack_2 = true;
                }

                if (r == 3)
                {
                    attack_3 = true;
                }

                if (r == 4)
                {
                    attack_4 = true;
                }

                if (r == 5)
                {
                    attack_5 = true;
                }

                if (r >= 6)
                {
                    runBack = true;
                }
                rot();
                cooldown = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }

            // Mid-range attacks wait 1.5 times as long; with a 2 s duration, close attacks can
            // start at 2 s and mid-range ones at 3 s, while beyond 40 units nothing fires and the
            // boss keeps walking.
            if (cooldownTimer >= (cooldownDuration * 1.5))
            {
                if ((rangeToHero >= -40 && rangeToHero < -17) ||
                (rangeToHero <= 40 && rangeToHero > 17))
                {
                    int r = Random.Range(1, 5);
                    if (r == 1)
                    {
                        attack_2 = true;
                    }

                    if (r == 2)
                    {
                        attack_3 = true;
                    }

                    if (r == 3)
                    {
                        attack_4 = true;
                    }

                    if (r == 4)
                    {
                        attack_5 = true;
                    }
                    rot();
                    cooldown = false;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
            }
        }
    }

    /// <summary>
    /// Moves the transform directly in the physics step, scaled by fixedDeltaTime, with no
    /// Rigidbody velocity involved.
    /// </summary>
    private void FixedUpdate()
    {
        // The cooldown walk is forward along transform.right, which points at the hero after the
        // delayed turn, and happens only outside 12 units.
        if (oneDead == false && stun == false)
        {
            if (cooldown == true)
            {
                if (rangeToHero < -12 || rangeToHero > 12)
                {

                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }

            if (runBack == true)
            {
                // The retreat moves backward at two thirds of speed; a speed of 30 gives 20 units
                // per second.
                transform.position += transform.right * (-speed / 1.5f) * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Campaign death: ends the fight, clears the stun, reopens the lattice, unlocks the bestiary
    /// entry and awards experience.
    /// </summary>
    private void dead()
    {
        enStats.stun = false;
        stun = false;
        enStats.dontStun = false;
        agr = false;
        healthBarObj.SetActive(false);
        // Marks the linked PlotObject as true once the boss is defeated.
        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);
        lattTimer = 0;
        lattNumber = 0;
        // Restarts the four-tick lattice sound in Update and switches the lattice Animator to its
        // Open state.
        lattOpen = true;
        lattice.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        afterBossMusicTrigger.SetActive(true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Attack_5", false);
        enStats.hero.GetComponent<HeroStats>().kills += 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText on the bestiary button,
        // and all others get EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Ukrainian ||
            Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }



        // The boss pays giveExp when the hero's damageOnBoss flag is true and double otherwise;
        // for example, 100 becomes 200. AGR clears this flag when the fight starts.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss == true)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }
        GetComponent<Animator>().SetBool("Dead", true);
        // Set last, after the Dead animation flag, so that Update's death check and every state
        // block stop on later frames.
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death: skips the lattice, plot, bestiary and experience steps of dead.
    /// </summary>
    private void BRdead()
    {
        enStats.stun = false;
        stun = false;
        enStats.dontStun = false;
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        // Passes control to the BossRushScr stored by BR_AGR; without BR_AGR having run first,
        // bossRushScript is only what the Inspector assigned.
        bossRushScript.GetComponent<BossRushScr>().TRANS(9);
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Attempts to stagger the boss; both the percent roll and the dmgChance roll must pass, and
    /// nothing happens if the boss is dead or already stunned.
    /// </summary>
    public void DMG(int percent)
    {
        // With integer arguments, Random.Range(0, 100) returns 0..99, so percent 30 passes for 31
        // of 100 rolls.
        float r = Random.Range(0, 100);
        float c = Random.Range(0, 100);
        if (percent >= r && dmgChance >= c && enStats.health > 0 && enStats.stun == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0)
            {
                // The boss is pushed away from the hero; at exactly zero distance neither branch
                // runs and the velocity is left unchanged.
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
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_5", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            attack_5 = false;
            runBack = false;
            dmgTakenTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            attackTimer = 0;
            // The halved cooldown lets the boss resume sooner after a stagger; bounds of 2–4 s
            // become 1–2 s.
            cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration) / 2;
            dmgTaken = true;
        }
    }

    /// <summary>
    /// Starts the campaign fight; the agr guard makes repeated calls do nothing.
    /// </summary>
    public void AGR()
    {
        if (agr == false)
        {
            agr = true;
            lattTimer = 0;
            lattNumber = 0;
            // Enables the lattice Animator; trans_1 and trans_2 are hidden here and shown again by
            // dead.
            lattice.GetComponent<Animator>().enabled = true;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
            lattOpen = true;
            // The fight opens in the cooldown approach, so the boss first walks toward the hero
            // before choosing an action.
            cooldown = true;
            healthBarObj.SetActive(true);
            GetComponent<Rigidbody2D>().simulated = true;
            // Clears the flag that dead uses to decide between single and double experience.
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            // The camera AudioSource is disabled before the clip swap and enabled again after it.
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        }
    }

    public void BR_AGR(GameObject brScr)
    {
        // Boss-rush start: unlike AGR it has no agr guard and does not touch the lattice, the
        // trans objects or damageOnBoss.
        agr = true;
        cooldown = true;
        healthBarObj.SetActive(true);
        GetComponent<Rigidbody2D>().simulated = true;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        // Stored so that BRdead can call TRANS on it later.
        bossRushScript = brScr;
    }

    /// <summary>
    /// Turns instantly to face the hero; when the hero is at exactly the same x, the rotation is
    /// left as it was.
    /// </summary>
    private void rot()
    {
        if (oneDead == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            //rotate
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
    /// Faces the hero and then launches away from them; when the boss ends up facing right
    /// (rotateLeft false), the velocity is (-60, 22).
    /// </summary>
    public void BACKJUMP()
    {
        rot();
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 22);
        }

        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(60, 22);
        }
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
        backJump = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        // Draws the cooldown that follows the landing; Update's back-jump block draws it again at
        // landing.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
    }

    public void WHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }

    public void WHOOSHFIRE()
    {
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().FireDamage);
    }

    /// <summary>
    /// Lunges forward along the facing at 36 units per second.
    /// </summary>
    public void AT_3_PUSH()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(36, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-36, 0);
        }
    }

    /// <summary>
    /// Launches the boss straight up at 72 units per second with no horizontal motion.
    /// </summary>
    public void EXPRUNE_JUMP()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 72);
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
    }

    public void INST_EXPRUNE()
    {
        GameObject attackRune;
        // Spawns the rune at expRuneSpawn, rotated -90 degrees about z, under the parent of
        // bossRoomParent, and hands it the hero reference.
        attackRune = Instantiate(expRune, expRuneSpawn.position, Quaternion.Euler(0, 0, -90), bossRoomParent.transform.parent);
        attackRune.GetComponent<IceSpiritSpike>().hero = enStats.hero;
    }

    public void INST_SNAKERUNE()
    {
        GameObject attackRune;
        // The snake rune copies the boss's rotation and uses the same spawn point as the other
        // runes.
        attackRune = Instantiate(snakeRune, expRuneSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        attackRune.GetComponent<IceSpiritSpike>().hero = enStats.hero;
        if (rotateLeft == false)
        {
            // The integer Range excludes its max, so when facing right the launch is 25–44 units
            // per second forward and 20–34 units per second up.
            attackRune.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(25, 45), Random.Range(20, 35));
        }
        else
        {
            attackRune.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-25, -45), Random.Range(20, 35));
        }
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }

    public void INST_LGHTRUNE()
    {
        GameObject attackRune_1;
        // Ten missiles are spawned at the same point, each with its own random z rotation.
        attackRune_1 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);

        GameObject attackRune_2;
        attackRune_2 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_3;
        attackRune_3 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_4;
        attackRune_4 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_5;
        attackRune_5 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_6;
        attackRune_6 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_7;
        attackRune_7 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_8;
        attackRune_8 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_9;
        attackRune_9 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);
        GameObject attackRune_10;
        attackRune_10 = Instantiate(lghtMissile, expRuneSpawn.position, Quaternion.Euler(0, 0, Random.Range(205, -25)), bossRoomParent.transform.parent);

        // Each missile gets the hero reference on both EnemyDamage and playSoundEvent.
        attackRune_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_2.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_3.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_4.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_5.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_6.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_7.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_8.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_9.GetComponent<EnemyDamage>().hero = enStats.hero;
        attackRune_10.GetComponent<EnemyDamage>().hero = enStats.hero;

        attackRune_1.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_2.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_3.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_4.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_5.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_6.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_7.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_8.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_9.GetComponent<playSoundEvent>().hero = enStats.hero;
        attackRune_10.GetComponent<playSoundEvent>().hero = enStats.hero;

        // Only the first missile is given lghtExp as its sound.
        attackRune_1.GetComponent<playSoundEvent>().sound = lghtExp;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    public void INST_SPIKERUNE()
    {
        GameObject attackRune;
        attackRune = Instantiate(spikeTrapRune, expRuneSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        // The spike rune gets the hero reference on IceSpiritSpike, like the exp and snake runes.
        attackRune.GetComponent<IceSpiritSpike>().hero = enStats.hero;
        if (rotateLeft == false)
        {
            // When facing right, the throw is 8–54 units per second forward and 25–59 units per
            // second up, so the landing spot varies widely.
            attackRune.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(8, 55), Random.Range(25, 60));
        }
        else
        {
            attackRune.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-8, -55), Random.Range(25, 60));
        }
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }
}
