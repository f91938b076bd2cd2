/*
 * Runs a melee enemy as a per-frame state machine: inactive until AGR, then a cooldown phase of
 * chasing and turning toward the hero, then one of two timed attacks, often followed by a
 * back-jump back into cooldown. The attack phases share one attackTimer and a few one-shot flags.
 * Update drives logic and Animator bools, while FixedUpdate moves the transform along its facing.
 * Stun, and DMG outside attack_2, clear all attack state and lead to cooldown or a back-jump. When
 * health reaches zero, dead runs once to record the kill, grant experience and maybe drop a
 * trophy.
 */
using UnityEngine;
using UnityEngine.UI;

public class BerserkCont : MonoBehaviour
{
    /// <summary>
    /// Set by AGR. The attack and back-jump steps in Update run only while it is true.
    /// </summary>
    public bool agr;

    /// <summary>
    /// Units per second along transform.right. The chase uses it as is, and the attack_2 charge
    /// uses 2.5 times it.
    /// </summary>
    public float speed;

    /// <summary>
    /// Hero x minus own x, so a positive value means the hero is to the right. Many steps refresh
    /// it, and FixedUpdate reads whatever value Update last left.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y, so a positive value means the hero is higher.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Armed in cooldown when the enemy faces away from the hero. The turn then waits 0.4 s on
    /// rotateTimer.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when the transform is turned 180 degrees about y, so transform.right points left. It
    /// sets the sign of every lunge, leap and back-jump.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Shared clock for whichever of attack_1, attack_2 or the back-jump landing is active. Each
    /// phase resets it to 0 before the next one starts.
    /// </summary>
    public float attackTimer;

    public bool attack_1;
    /// <summary>
    /// Holds BerserkWeaponDust. Its cd is cleared whenever attack_1 starts, so one dust puff can
    /// spawn per swing.
    /// </summary>
    public GameObject attack_1_dust;

        /// <summary>
        /// Random roll from 0 to 100 that decides back-jumps and the attack_2 follow-up.
        /// </summary>
        private int bj;
        private bool BackJ; // для отката, после атаки
        private bool inBackJ; // для отката, после атаки
        /// <summary>
        /// One-shot guard inside an attack, set when the lunge velocity is applied so it is not
        /// reapplied every frame. In attack_2 it also stops the run sound and the run-to-strike
        /// animation switch.
        /// </summary>
        private bool at_2;

    public bool attack_2;

    /// <summary>
    /// Written by BerserkGround. Attacks start, and back-jumps land, only while it is true.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// Time spent in the current cooldown. It is compared with cooldownDuration, which is rerolled
    /// between the min and max after each attack or back-jump.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;

    /// <summary>
    /// Bounds in seconds for cooldownDuration. Start rescales them once by difficulty.
    /// </summary>
    public float MinCooldownDuration;
    public float MaxCooldownDuration;

    /// <summary>
    /// The chase phase: Update steers and picks attacks, and FixedUpdate walks.
    /// </summary>
    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun, so the stun entry steps run only on the frame the stun begins.
    /// </summary>
    private bool stun;

    /// <summary>
    /// Flinch state started by DMG. It blocks attacks and walking until dmgTakenDuration elapses.
    /// </summary>
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;

    /// <summary>
    /// Horizontal speed applied away from the hero when a flinch lands.
    /// </summary>
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance that a qualifying hit causes a flinch, compared with an integer roll from 0
    /// to 99.
    /// </summary>
    public float dmgChance;

    //TROPHY DROP

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;

    public GameObject trophyScript_1;
    public GameObject trophyScript_2;

    /// <summary>
    /// Percent compared with a roll from 0 to 100 in dead; for example, 30 drops on 31 of 101
    /// rolls.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;

    /// <summary>
    /// Trophies are spawned under this object's parent. It comes from the hero's next-room link in
    /// Start and is refreshed by roomUpdate.
    /// </summary>
    private GameObject room;

    /// <summary>
    /// Set at the end of dead, so death handling runs only once and every other branch stops.
    /// </summary>
    private bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip attack_1_sound;
    public AudioClip attack_2_rdy;
    private bool at_2_rdy;
    /// <summary>
    /// Run-sound countdown for attack_2. It starts at -0.08, so the first sound plays 0.08 s into
    /// the run, and each play resets it to -0.18, giving a 0.18 s interval. Every later reset sets
    /// it to 0, so only the first charge has the initial delay.
    /// </summary>
    private float at_2_runTimer = -0.08f;
    public AudioClip attack_2_run;
    public AudioClip backJumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    // Start is called before the first frame update
    void Start()
    {
        enStats = GetComponent<EnemyStats>();

        // Requires enStats.hero to carry HeroStats, with nextRoomObjects holding LinkToObjects
        // whose Obj_1 becomes room.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        
        // Difficulty 1 lengthens cooldowns by 30 percent; for example, 2 s becomes 2 / 100 * 130 =
        // 2.6 s.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        // Difficulty 3 halves cooldowns and scales dmgChance to 80 percent, so 50 becomes 40 and
        // flinches get rarer.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }

        // First cooldown length, used once AGR puts the enemy into cooldown.
        cooldownDuration = Random.Range(MinCooldownDuration,MaxCooldownDuration);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked first, so on the dying frame oneDead is set and every later branch is skipped.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }
        // Runs once when enStats.stun turns on. A grounded enemy stops dead, while an airborne one
        // keeps its momentum.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }
        // Flinch countdown. When it ends, bj from 0 to 40 (41 of 101 rolls) picks a back-jump, and
        // any other roll returns to cooldown.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);

                bj = Random.Range(0, 101);

                if (bj <= 40)
                {
                    backjump();
                }
                else 
                {
                    cooldown = true;
                }
            }
        }


        // While stunned, all attack, back-jump and flinch state is cleared every frame so nothing
        // resumes midway. dType 1 here, versus 0 in DMG, selects the hurt animation variant.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_2_Rdy", false);
            GetComponent<Animator>().SetBool("Attack_2_Run", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            attackTimer = 0;
            at_2 = false;
            at_2_rdy = false;
            at_2_runTimer = 0;
            cooldown = false;
            inBackJ = false;
            BackJ = false;
            cooldownTimer = 0;

            dmgTaken = false;
            dmgTakenTimer = 0;

            // Stun ends when EnemyStats clears its flag, and the enemy goes straight to cooldown
            // with cooldownTimer at 0.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldown = true;
            }
        }

        if (agr && !oneDead && !stun && !dmgTaken)
        {
            // Back-jump landing: after at least 0.15 s and once back on the ground, the enemy
            // halts, rerolls cooldownDuration and returns to cooldown. Without the delay, OnGround
            // could still be true on the takeoff frame and end the jump at once.
            if (inBackJ)
            {
                attackTimer = attackTimer + Time.deltaTime;

                if (attackTimer >= 0.15 && OnGround)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("BackJump", false);
                    cooldownDuration = Random.Range(MinCooldownDuration,MaxCooldownDuration);
                    cooldown = true;
                    inBackJ = false;
                }
            }
            // attack_1 timeline in seconds of attackTimer: 0.1 starts the swing animation, 0.91
            // gives one lunge of 36 units/s along the facing with a sound, 1.6 switches to idle
            // and checks range, and 1.85 ends the attack.
            if (attack_1)
            {   
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack", true);
                }
                if (attackTimer >= 0.91 && !at_2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(36, 0);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-36, 0);
                    }
                    enStats.hero.GetComponent<HeroController>().play(attack_1_sound);
                    bj = Random.Range(0, 101);
                    at_2 = true;
                }
                // At 1.6 s, the hero's position decides whether a follow-up back-jump is allowed,
                // through BackJ.
                if (attackTimer >= 1.6)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                    if (rangeToHero >= -11 && rangeToHero <= 11 && heightToHero >= -7 || rangeToHero >= -11 && rangeToHero <= 11 && heightToHero <= 20)
                    {
                        BackJ = true;
                    }
                }
                // End of attack_1. With BackJ set, a fresh roll from 0 to 60 (61 of 101)
                // back-jumps, and otherwise the enemy returns to cooldown. rot then faces the
                // hero.
                if (attackTimer >= 1.85)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    at_2 = false;
                    bj = Random.Range(0, 101);
                    if (!BackJ)
                    {
                        cooldown = true;
                    }
                    else if (bj <= 60)
                    {
                        backjump();
                    }
                    else 
                    {
                        cooldown = true;
                    }
                    cooldownDuration = Random.Range(MinCooldownDuration,MaxCooldownDuration);
                    rot();
                }
            }

            // attack_2 timeline: 0.1 starts the wind-up animation, 0.36 plays the wind-up sound,
            // 0.55 starts the run animation and the charge in FixedUpdate, 1.85 starts the strike
            // animation, 1.93 leaps 45 forward and 15 up, 3 switches to idle with a possible chain
            // into attack_1, and 3.45 ends the attack.
            if (attack_2)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.45)
                {
                    GetComponent<Animator>().SetBool("Attack_2_Rdy", true);
                }
                if (attackTimer >= 0.36 && !at_2_rdy)
                {
                    enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                    at_2_rdy = true;
                }
                if (attackTimer >= 0.55 && attackTimer <= 0.65)
                {
                    GetComponent<Animator>().SetBool("Attack_2_Rdy", false);
                    GetComponent<Animator>().SetBool("Attack_2_Run", true);
                }
                // The run sound repeats on at_2_runTimer while charging and stops once the leap
                // sets at_2.
                if (attackTimer >= 0.55 && !at_2)
                {
                    at_2_runTimer = at_2_runTimer + Time.deltaTime;
                    if (at_2_runTimer >= 0)
                    {
                        enStats.hero.GetComponent<HeroController>().play(attack_2_run);
                        at_2_runTimer = -0.18f;
                    }
                }
                // From 0.6 s, reaching the hero's band of 8 units horizontally jumps attackTimer
                // to 1.85, which skips the rest of the charge and goes straight to the strike.
                if (attackTimer >= 0.6 && attackTimer < 1.85)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                    if (rangeToHero >= -8 && rangeToHero <= 8 && heightToHero >= -4 || rangeToHero >= -8 && rangeToHero <= 8 && heightToHero <= 10)
                    {
                        attackTimer = 1.85f;
                    }
                }
                // Leaving the ground during the charge also cuts it short to the strike.
                if (!OnGround && attackTimer >= 0.6 && attackTimer < 1.85)
                {
                    attackTimer = 1.85f;
                }
                if (attackTimer >= 1.85 && !at_2)
                {
                    GetComponent<Animator>().SetBool("Attack_2_Run", false);
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 1.93 && !at_2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(45, 15);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-45, 15);
                    }
                    enStats.hero.GetComponent<HeroController>().play(attack_1_sound);
                    bj = Random.Range(0, 101);
                    at_2 = true;
                }
                // At 3 s, if the hero is near, BackJ is set. A bj above 55, rolled at the leap (45
                // of 101 values), then chains straight into attack_1 with no cooldown. attack_2 is
                // cleared here, so the 3.45 step is skipped and BackJ carries over to the end of
                // attack_1.
                if (attackTimer >= 3)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                    if (rangeToHero >= -12 && rangeToHero <= 12 && heightToHero >= -7 || rangeToHero >= -12 && rangeToHero <= 12 && heightToHero <= 20)
                    {
                        BackJ = true;
                        if (bj > 55)
                        {
                            attackTimer = 0;
                            attack_2 = false;
                            at_2 = false;
                            at_2_rdy = false;
                            at_2_runTimer = 0;
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Jump", false);
                            attack_1_dust.GetComponent<BerserkWeaponDust>().cd = false;
                            attack_1 = true;
                            cooldownDuration = Random.Range(MinCooldownDuration,MaxCooldownDuration);
                            rot();
                        }
                    }
                }
                // End of attack_2. A set BackJ always back-jumps here, unlike the 61-of-101 roll
                // after attack_1.
                if (attackTimer >= 3.45)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    at_2 = false;
                    at_2_rdy = false;
                    at_2_runTimer = 0;
                    if (!BackJ)
                    {
                        cooldown = true;
                    }
                    else 
                    {
                        backjump();
                    }
                    cooldownDuration = Random.Range(MinCooldownDuration,MaxCooldownDuration);
                    rot();
                }
            }
        }
        // Cooldown: the enemy turns toward the hero with a delay, picks an animation from distance
        // and height, and starts an attack once cooldownTimer reaches cooldownDuration.
        if (cooldown && !oneDead && !stun)
        {
            // The delayed turn reads rangeToHero before this frame's refresh, so it uses the last
            // computed value. At exactly 0 the facing stays as it is.
            if (rotateReady)
            {
                rotateTimer = rotateTimer + Time.deltaTime;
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

            // Facing the wrong way arms the delayed turn. It is not rearmed while a turn is
            // pending.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            cooldownTimer = cooldownTimer + Time.deltaTime;


            // Beyond 6 units horizontally, the enemy runs on the ground and shows the jump
            // animation in the air. Within 6 units it still runs if the hero is lower than -1 or
            // higher than 4, and otherwise idles. FixedUpdate walks in the same bands.
            if (rangeToHero < -6 || rangeToHero > 6)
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
            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if (OnGround)
                {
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
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }

            // Close range means within 14 units, a height strictly between -2 and 4, on the
            // ground, with the cooldown elapsed. Random.Range(1,4) yields 1 to 3, so attack_1 is
            // picked two times in three and attack_2 one time in three.
            if (rangeToHero >= -14 && rangeToHero <= 14 && cooldownTimer >= cooldownDuration && heightToHero > -2 && heightToHero < 4 && OnGround)
            {
                int q = Random.Range(1,4);
                if (q == 1)
                {
                    attack_1 = true;
                    attack_1_dust.GetComponent<BerserkWeaponDust>().cd = false;
                }
                if (q == 2)
                {
                    attack_2 = true;
                }
                if (q == 3)
                {
                    attack_1 = true;
                    attack_1_dust.GetComponent<BerserkWeaponDust>().cd = false;
                }
                rot();
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
            // Between 14 and 36 units, the enemy waits an extra 0.8 s of cooldown and then starts
            // the charging attack_2. Beyond 36 units it only keeps chasing.
            if (rangeToHero >= -36 && rangeToHero < -14 || rangeToHero <= 36 && rangeToHero > 14)
            {
                if (cooldownTimer >= cooldownDuration + 0.8 && heightToHero > -2 && heightToHero < 4 && OnGround)
                {
                    int q = Random.Range(1,2);
                    if (q == 1)
                    {
                        attack_2 = true;
                    }
                    rot();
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
    /// Moves by setting transform.position along transform.right, so the rotation from rot or the
    /// delayed turn decides the direction. Walking uses the same distance and height bands as the
    /// run animation in Update.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -6 || rangeToHero > 6)
            {
                transform.position = transform.position + transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if(heightToHero < -1 || heightToHero > 4)
                {
                    transform.position = transform.position + transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
        // The attack_2 charge moves at 2.5 times speed from 0.55 to 1.85 s of attackTimer. It
        // stops early when Update jumps the timer to 1.85.
        if (!oneDead && attack_2 && !stun && !dmgTaken && attackTimer >= 0.55 && attackTimer <= 1.85)
        {
            transform.position = transform.position + transform.right * (speed * 2.5f) * Time.fixedDeltaTime;
        }
    }
    /// <summary>
    /// Faces the hero, then launches away from it at 42 across and 27 up. inBackJ hands control to
    /// the landing check in Update. Every caller resets attackTimer beforehand, so the 0.15 s
    /// landing delay counts from 0.
    /// </summary>
    void backjump()
    {
        rot();
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-42, 27);
        }
        if (rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(42, 27);
        }
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
        BackJ = false;
        inBackJ = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        cooldownDuration = Random.Range(MinCooldownDuration,MaxCooldownDuration);
    }
    /// <summary>
    /// Runs once, guarded by oneDead, which is set at the end. It saves enemyKey as 1 in
    /// PlayerPrefs, clears all animator states, counts the kill, opens the bestiary entry, grants
    /// experience and rolls for a trophy drop.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_2_Rdy", false);
        GetComponent<Animator>().SetBool("Attack_2_Run", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        GetComponent<Animator>().SetBool("BackJump", false);
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        // DeadType is 0 when the enemy faces the hero and 1 when it faces away. At rangeToHero
        // exactly 0 it is left unchanged.
        if (rangeToHero > 0)
        {
            if (!rotateLeft)
            {
                GetComponent<Animator>().SetFloat("DeadType",0);
            }
            if (rotateLeft)
            {
                GetComponent<Animator>().SetFloat("DeadType",1);
            }
        }
        if (rangeToHero < 0)
        {
            if (!rotateLeft)
            {
                GetComponent<Animator>().SetFloat("DeadType",1);
            }
            if (rotateLeft)
            {
                GetComponent<Animator>().SetFloat("DeadType",0);
            }
        }

        enStats.hero.GetComponent<HeroStats>().kills = enStats.hero.GetComponent<HeroStats>().kills + 1;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // Russian, Belarusian and Ukrainian system languages get stateText, and all others get
        // EngStateText. The trophy texts follow the same rule.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        
        // Drop roll: n runs from 0 to 100, and a drop happens when chanceToDrop >= n. m then picks
        // one of the two trophies with equal odds.
        int n = Random.Range(0,101);
        if (chanceToDrop >= n)
        {
            int m = Random.Range(0,2);

            if (m == 0)
            {
                // Spawned 4 units above the body under the parent of room, with the matching item
                // script handed to GetEquip.
                GameObject trophy_1 = Instantiate (trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                trophy_1.GetComponent<GetEquip>().itemScript = trophyScript_1;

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
            if (m == 1)
            {
                GameObject trophy_2 = Instantiate (trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                trophy_2.GetComponent<GetEquip>().itemScript = trophyScript_2;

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
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }
    /// <summary>
    /// Only the first call has an effect: it enables attacks and enters cooldown facing the hero.
    /// The first attack then waits the cooldownDuration rolled in Start.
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
    /// Snaps the facing toward the hero at once, without the 0.4 s delay used in cooldown. It does
    /// nothing when dead or when rangeToHero is exactly 0.
    /// </summary>
    private void rot()
    {
        if (!oneDead)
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
    /// Two rolls must pass. The first is percent &gt;= an integer from 0 to 99, so 25 passes on 26
    /// of 100; the second is dmgChance against a second roll. Hits during attack_2, after death or
    /// during stun never cause a flinch. A flinch pushes the enemy away from the hero, clears all
    /// attack state and starts the dmgTaken countdown in Update.
    /// </summary>
    public void DMG(int percent)
    {
        float percentTemp = Random.Range(0,100);
        float dmgChanceTemp = Random.Range(0,100);
        if (percent >= percentTemp && dmgChance >= dmgChanceTemp && !attack_2 && enStats.health > 0 && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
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
            GetComponent<Animator>().SetBool("Attack", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_2_Rdy", false);
            GetComponent<Animator>().SetBool("Attack_2_Run", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attackTimer = 0;
            at_2 = false;
            at_2_rdy = false;
            at_2_runTimer = 0;
            cooldown = false;
            inBackJ = false;
            BackJ = false;
            // The next cooldown starts halfway through a random duration, so the attack after a
            // flinch comes sooner, unless a stun resets the timer. cooldownDuration itself is
            // kept.
            cooldownTimer = Random.Range(MinCooldownDuration, MaxCooldownDuration) / 2;

            dmgTaken = true;
        }
    }
    /// <summary>
    /// Re-reads room through the same hero link chain as Start.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
