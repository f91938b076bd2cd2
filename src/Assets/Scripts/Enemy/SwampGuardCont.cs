/*
 * Runs one melee enemy's behaviour as a frame-by-frame state machine kept in boolean flags:
 * cooldown (approach and wait), three timed attacks, a back jump, a retreat run, hit recoil, stun
 * and death. Update advances whichever flags are set, using the single attackTimer for every timed
 * action. Most actions end by setting cooldown, and once the cooldown time passes with the hero
 * near, a random next action is drawn. FixedUpdate moves the body along its facing direction
 * during cooldown and retreat, while attack lunges set Rigidbody2D velocity directly. DMG and the
 * public sound and motion methods are entered from outside this class; AGR starts the loop, and
 * dead runs once when EnemyStats health falls to zero.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SwampGuardCont : MonoBehaviour
{
    /// <summary>
    /// Set by AGR. While false, the attack, back-jump and retreat branches in Update are skipped;
    /// cooldown, stun and damage handling have their own gates.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Signed hero-minus-guard offsets in world x and y; a positive rangeToHero means the hero is
    /// to the right. They are refreshed in several places, and FixedUpdate reads whatever Update
    /// last stored.
    /// </summary>
    public float rangeToHero, heightToHero;

    /// <summary>
    /// rotateReady marks a pending turn toward the hero, and rotateTimer delays that turn so the
    /// guard does not flip the instant the hero crosses over. The delay is 0.2 s while retreating
    /// and 0.4 s in cooldown.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;

    /// <summary>
    /// True when facing -x (y rotation 180). Every lunge and back jump takes the sign of its
    /// velocity from this.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// One timer is shared by all three attacks, the back jump and the retreat, so only one of
    /// those flags should be active at a time. Every branch that ends or interrupts an action
    /// resets it to 0.
    /// </summary>
    private float attackTimer;

    public bool attack_1;
    public bool attack_2;

    public GameObject cloud;
    public Transform cloudSpawn;

    public bool attack_3;

    /// <summary>
    /// Phase flags for attack 1. at_1 stops the lunge velocity overrides, at_2 is set by
    /// attack_1_down to start the landing phase, and at_3 limits the whoosh sound to one play.
    /// </summary>
    private bool at_1;
    private bool at_2;
    private bool at_3;

    public bool runBack;
    /// <summary>
    /// Drawn between 0.5 and 1.2 s on the first retreat frame, while attackTimer is still 0.
    /// </summary>
    private float runBackDuration;

    public bool backJump;

    /// <summary>
    /// Read but not written in this class. It gates attack choices, landing steps and the stun
    /// velocity reset.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// cooldownDuration is redrawn from the Min/Max range after most actions. Start rescales that
    /// range by difficulty before the first draw.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;

    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun. It lets Update detect the frame a stun begins (sound, stop) and
    /// the frame it ends.
    /// </summary>
    private bool stun;

    /// <summary>
    /// dmgTaken holds the guard in recoil for dmgTakenDuration seconds after DMG succeeds.
    /// dmgChance is a 0–100 percentage that DMG compares with a random roll.
    /// </summary>
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percent chance of a trophy drop on death, compared with a roll of 0 to 100 inclusive.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;

    /// <summary>
    /// Room object whose parent receives spawned trophies and poison clouds. It is fetched in Start
    /// and again by roomUpdate.
    /// </summary>
    private GameObject room;

    /// <summary>
    /// Set at the end of dead(). Nearly every branch checks it, so death logic runs once and
    /// nothing moves afterwards.
    /// </summary>
    private bool oneDead;

    /// <summary>
    /// Optional; when assigned, dead() notifies its FightZone.
    /// </summary>
    public GameObject fightZone;

    /// <summary>
    /// Each clip below is played through the hero's HeroController.play rather than from this
    /// object.
    /// </summary>
    [Header("ЗВУКИ")]
    public AudioClip attack_1_whoosh;
    public AudioClip attack_1_downSound;
    public AudioClip attack_1_smash;
    public AudioClip attack_2_sound;
    public AudioClip attack_2_rdy;
    public AudioClip backJumpSound;
    public AudioClip ScrewSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    /// <summary>
    /// Becomes true 0.2 s after updates begin; nothing in this class clears it.
    /// </summary>
    public bool startWatSplash;
    private float wtimer;

    // Start is called before the first frame update
    void Start()
    {
        // EnemyStats must be on the same object, because its hero reference is used throughout.
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // Difficulty 1 lengthens cooldowns by 30%. Difficulty 3 halves them and cuts dmgChance to
        // 80%. For example, a 2–4 s range becomes 2.6–5.2 s or 1–2 s; other difficulty values keep
        // the Inspector numbers.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100f * 130f;
            MaxCooldownDuration = MaxCooldownDuration / 100f * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100f * 50f;
            MaxCooldownDuration = MaxCooldownDuration / 100f * 50f;
            dmgChance = dmgChance / 100f * 80f;
        }
        // The first cooldown length is drawn after scaling, so it reflects difficulty.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    // Update is called once per frame
    void Update()
    {
        if (!startWatSplash)
        {
            wtimer = wtimer + Time.deltaTime;
            if (wtimer >= 0.2)
            {
                startWatSplash = true;
            }
        }
        //смерть
        if (enStats.health <= 0f && !oneDead)
        {
            // dead() sets oneDead, so this runs only once even though health stays at or below 0.
            dead();
        }
        //наносим контроль
        if (enStats.stun && !stun && !oneDead)
        {
            // Runs on the first stun frame only. Velocity is zeroed only when grounded, so an
            // airborne guard keeps its motion.
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            }
            stun = true;
        }
        //получили урон
        if (dmgTaken && !oneDead)
        {
            // When recoil ends after dmgTakenDuration, the guard immediately counterattacks or
            // backs off rather than returning to cooldown.
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0f;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
                if (rangeToHero >= -23f && rangeToHero <= 23f && OnGround)
                {
                    // Integer Random.Range excludes the upper bound, so rm is 1–18. Values 1–2
                    // give attack 1, 3 gives attack 2, 4–5 give attack 3, and the other 13 values,
                    // about 72%, give a back jump.
                    int rm = Random.Range(1, 19);
                    if (rm == 1 || rm == 2)
                    {
                        attack_1 = true;
                    }
                    if (rm == 3)
                    {
                        attack_2 = true;
                    }
                    if (rm == 4 || rm == 5)
                    {
                        attack_3 = true;
                    }
                    if (rm >= 6)
                    {
                        backjump();
                    }
                }
                else
                {
                    // If the hero is more than 23 units away horizontally or the guard is
                    // airborne, the guard always back jumps here.
                    backjump();
                }
            }
        }
        //контроль
        if (stun && !oneDead)
        {
            // While the stun flag holds, every frame forces the hit animation and clears all
            // action flags and timers. Any attack in progress is therefore abandoned, not resumed.
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0f);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1f);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            at_1 = false;
            at_2 = false;
            at_3 = false;
            attackTimer = 0f;
            
            cooldown = false;
            cooldownTimer = 0f;
            backJump = false;
            GetComponent<Animator>().SetBool("BackJump", false);

            runBack = false;
            
            dmgTaken = false;
            dmgTakenTimer = 0f;

            // Once enStats.stun clears, the guard leaves stun and picks its next move with the
            // same 1–18 roll as after recoil. When far or airborne it falls back to cooldown
            // instead of a back jump.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
                if (rangeToHero >= -23f && rangeToHero <= 23f && OnGround)
                {
                    int rm = Random.Range(1, 19);
                    if (rm == 1 || rm == 2)
                    {
                        attack_1 = true;
                    }
                    if (rm == 3)
                    {
                        attack_2 = true;
                    }
                    if (rm == 4 || rm == 5)
                    {
                        attack_3 = true;
                    }
                    if (rm >= 6)
                    {
                        backjump();
                    }
                }
                else { cooldown = true; }
            }
        }
        //агр
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            //атака 1
            if (attack_1)
            {
                // The timer runs only up to about 1 s and then stays frozen while at_2 is false.
                // The guard holds that phase until attack_1_down sets at_2 and moves the timer to
                // 3.
                if (!at_2 && attackTimer <= 1f)
                {
                    attackTimer = attackTimer + Time.deltaTime;
                }
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                // From 0.7 s the guard dashes forward at 77. From 0.84 s both checks pass in the
                // same frame, so the later rising leap (51, 37) wins. Velocity is forced every
                // frame until at_1 is set at 0.95 s.
                if (attackTimer >= 0.7 && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(77f, 0f);
                    }
                    else
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-77f, 0f);
                    }
                }
                if (attackTimer >= 0.84 && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(51f, 37f);
                    }
                    else
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-51f, 37f);
                    }
                }
                if (attackTimer >= 0.84 && !at_3)
                {
                    enStats.hero.GetComponent<HeroController>().play(attack_1_whoosh);
                    at_3 = true;
                }
                if (attackTimer >= 0.95 && !at_1)
                {
                    at_1 = true;
                }
                // Landing phase after attack_1_down: time passes only while grounded, the slam
                // animation plays and the body is held still. The span from 3 to 4 s gives about
                // one grounded second before cooldown resumes, facing the hero.
                if (at_2 && OnGround)
                {
                    attackTimer = attackTimer + Time.deltaTime;
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_1_2", true);
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                }
                if (attackTimer >= 3.8 && at_2 && OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack_1_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 4f && at_2 && OnGround)
                {
                    attackTimer = 0f;
                    attack_1 = false;
                    at_2 = false;
                    at_1 = false;
                    at_3 = false;
                    cooldown = true;
                    rot();
                }
            }
            //атака 2
            if (attack_2)
            {
                // Attack 2 is purely timed: its animation is set during 0.1–0.5 s, Idle at 2.2 s,
                // and it ends at 2.4 s. Its sounds and cloud come from the public methods below.
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 2.2)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.4)
                {
                    attackTimer = 0f;
                    attack_2 = false;
                    at_2 = false;
                    at_1 = false;
                    cooldown = true;
                    rot();
                }
            }
            //атака 3
            if (attack_3)
            {
                // Attack 3 follows the same pattern, with Idle at 2.75 s and the end at 2.95 s.
                // Its lunges come from attack_3_1 and attack_3_2.
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 2.75)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.95)
                {
                    attackTimer = 0f;
                    attack_3 = false;
                    at_2 = false;
                    at_1 = false;
                    cooldown = true;
                    rot();
                }
            }

            //бэкджамп
            if (backJump)
            {
                attackTimer = attackTimer + Time.deltaTime;

                // The 0.15 s wait lets the jump lift off before OnGround is tested, so the landing
                // check cannot end the jump on its first frame. Landing stops the body and starts
                // a new cooldown.
                if (attackTimer >= 0.15 && OnGround)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                    attackTimer = 0f;

                    GetComponent<Animator>().SetBool("BackJump", false);
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                    backJump = false;
                    cooldown = true;
                }
            }

            //отбег
            if (runBack)
            {
                // attackTimer is 0 only on the retreat's first frame, so the duration is drawn
                // once per retreat.
                if (attackTimer <= 0f)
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
                GetComponent<Animator>().SetFloat("RunType", 1f);

                //расчет поворота и дистанции
                if (rotateReady)
                {
                    // Turns use the rangeToHero from the previous frame, since the value is
                    // refreshed only below.
                    rotateTimer = rotateTimer + Time.deltaTime;
                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        if (rangeToHero > 0f)
                        {
                            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0f)
                        {
                            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                            rotateLeft = true;
                        }
                        rotateTimer = 0f;
                    }
                }
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - gameObject.transform.position.y;

                // A turn is queued only when the hero is behind the current facing and no turn is
                // already pending.
                if (rangeToHero > 0f && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0f && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                //выбор атаки на расстоянии
                attackTimer = attackTimer + Time.deltaTime;
                // When the retreat time is up, a grounded guard with the hero between 2 below and
                // 7 above and within 25 units attacks, choosing attacks 1, 2 and 3 at odds of
                // 2:1:2 (ra is 1–5). Otherwise it goes to cooldown. Either way it faces the hero
                // and gets a fresh cooldown length.
                if (attackTimer >= runBackDuration)
                {
                    if (OnGround)
                    {
                        if (heightToHero > -2f && heightToHero < 7f)
                        {
                            if (rangeToHero >= -25f && rangeToHero <= 25f)
                            {
                                int ra = Random.Range(1, 6);
                                if (ra == 1 || ra == 2)
                                {
                                    attack_1 = true;
                                }
                                if (ra == 3)
                                {
                                    attack_2 = true;
                                }
                                if (ra == 4 || ra == 5)
                                {
                                    attack_3 = true;
                                }
                            }
                            if (rangeToHero < -25f || rangeToHero > 25f)
                            {
                                cooldown = true;
                            }
                        }
                        else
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
                    attackTimer = 0f;
                    
                    runBack = false;
                    rot();

                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }
        //кулдаун начало
        if (cooldown && !oneDead && !stun)
        {
            // Cooldown both approaches the hero and waits. FixedUpdate does the walking, using the
            // offsets computed here.
            GetComponent<Animator>().SetFloat("RunType", 0f);
            //расчет поворота и дистанции
            if (rotateReady)
            {
                rotateTimer = rotateTimer + Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0f)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0f)
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                        rotateLeft = true;
                    }
                    rotateTimer = 0f;
                }
            }
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - gameObject.transform.position.y;

            if (rangeToHero > 0f && rotateLeft && !rotateReady)
            { rotateReady = true; }
            if (rangeToHero < 0f && !rotateLeft && !rotateReady)
            { rotateReady = true; }

            cooldownTimer = cooldownTimer + Time.deltaTime;

            // This section sets animation only. Beyond 9 units the guard shows run, or the jump
            // pose in the air. Within 9 units it shows run if the height gap is outside -1..4, and
            // idle otherwise.
            if (rangeToHero < -9f || rangeToHero > 9f)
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
            if (rangeToHero >= -9f && rangeToHero <= 9f)
            {
                if (OnGround)
                {
                    if (heightToHero < -1f || heightToHero > 4f)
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

            //выбор атаки на расстоянии
            if (rangeToHero >= -25f && rangeToHero <= 25f && cooldownTimer >= cooldownDuration)
            {
                // Cooldown ends only when its time is up, the hero is within 25 units horizontally
                // and between 2 below and 7 above, and the guard is grounded. Otherwise the guard
                // keeps approaching and the timer keeps growing. ra 1–6 picks attacks 1, 2 and 3
                // at odds of 2:1:2, or a retreat on 6.
                if (heightToHero > -2f && heightToHero < 7f)
                {
                    if (OnGround)
                    {
                        int ra = Random.Range(1, 7);
                        if (ra == 1 || ra == 2)
                        {
                            attack_1 = true;
                        }
                        if (ra == 3)
                        {
                            attack_2 = true;
                        }
                        if (ra == 4 || ra == 5)
                        {
                            attack_3 = true;
                        }
                        if (ra == 6)
                        {
                            runBack = true;
                        }
                        // Facing is snapped before the chosen action starts, so its lunges get the
                        // right sign.
                        rot();
                        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                        cooldown = false;
                        cooldownTimer = 0f;

                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            }
        }
    }

    private void FixedUpdate()
    {
        // Movement changes transform.position along transform.right, which is +x at rotation 0 and
        // -x at 180, so the guard walks toward the hero it faces. For example, speed 10 with 0.02
        // s steps moves 0.2 units per step.
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            //приближение
            if (rangeToHero < -9f || rangeToHero > 9f)
            {
                transform.position = transform.position + transform.right * speed * Time.fixedDeltaTime;
            }
            //отдаление
            if (rangeToHero >= -9f && rangeToHero <= 9f)
            {
                // Within 9 units the guard still walks when the hero is more than 2 below or 7
                // above.
                if(heightToHero < -2f || heightToHero > 7f)
                {
                    transform.position = transform.position + transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
        if (!oneDead && runBack && !stun && !dmgTaken)
        {
            // The retreat backs away from the facing direction at speed/1.4; for example, speed 14
            // gives 10 units per second.
            transform.position = transform.position + transform.right * (-speed / 1.4f) * Time.fixedDeltaTime;
        }
    }

    //смерть
    private void dead()
    {
        // Stores 1 under this enemy's key in PlayerPrefs, so the kill persists between sessions.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if(fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }
        
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetFloat("RunType", 0f);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        // Counts the kill and unlocks this enemy's bestiary button.
        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // The button text becomes stateText for Russian, Belarusian or Ukrainian system languages
        // and EngStateText for any other. It is written only when it differs.
        if ((Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Belarusian ||
            Application.systemLanguage == SystemLanguage.Ukrainian) &&
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text != enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if ((Application.systemLanguage != SystemLanguage.Russian &&
            Application.systemLanguage != SystemLanguage.Belarusian &&
            Application.systemLanguage != SystemLanguage.Ukrainian) &&
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text != enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        // chance is 0–100 inclusive. chanceToDrop 30 drops on 31 of 101 rolls, 0 still drops on a
        // roll of 0, and 100 or more always drops.
        int chance = Random.Range(0, 101);
        if (chanceToDrop >= chance)
        {
            // Picks one of two trophies with equal odds. Each spawns 4 units above the guard under
            // the room's parent, receives its item script and unlocks its bestiary text in the
            // player's language.
            int trRangeToHero = Random.Range(0, 2);
            if (trRangeToHero == 0)
            {
                GameObject itm = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                itm.GetComponent<GetEquip>().itemScript = trophyScript_1;
                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;

                if ((Application.systemLanguage == SystemLanguage.Russian ||
                Application.systemLanguage == SystemLanguage.Belarusian ||
                Application.systemLanguage == SystemLanguage.Ukrainian) &&
                enStats.trophyText_1.text != enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText)
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                if ((Application.systemLanguage != SystemLanguage.Russian &&
                    Application.systemLanguage != SystemLanguage.Belarusian &&
                    Application.systemLanguage != SystemLanguage.Ukrainian) &&
                    enStats.trophyText_1.text != enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText)
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if (trRangeToHero == 1)
            {
                GameObject itm = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                itm.GetComponent<GetEquip>().itemScript = trophyScript_2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;

                if ((Application.systemLanguage == SystemLanguage.Russian ||
                Application.systemLanguage == SystemLanguage.Belarusian ||
                Application.systemLanguage == SystemLanguage.Ukrainian) &&
                enStats.trophyText_2.text != enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText)
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                if ((Application.systemLanguage != SystemLanguage.Russian &&
                    Application.systemLanguage != SystemLanguage.Belarusian &&
                    Application.systemLanguage != SystemLanguage.Ukrainian) &&
                    enStats.trophyText_2.text != enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText)
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }
        // oneDead is set last; Update's guard blocks a second call from the next frame on.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    //активация агра из зоны
    public void AGR()
    {
        // Repeat calls do nothing; the first call enters cooldown facing the hero.
        if (!agr)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }
    //поворот в сторону врага
    private void rot()
    {
        // Snaps facing at once, unlike the delayed turn in Update. At exactly 0 offset the facing
        // is left unchanged.
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
            if (rangeToHero > 0f)
            {
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                rotateLeft = false;
            }
            if (rangeToHero < 0f)
            {
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                rotateLeft = true;
            }
        }
    }

    //наносим урон
    public void DMG(int percent)
    {
        // Both rolls are 0–99, so a hit lands with about (percent+1)% × (dmgChance+1)% odds. For
        // example, percent 50 and dmgChance 40 give 51% × 41% ≈ 21%. Hits on a dead or stunned
        // guard are ignored.
        int multiplyPercent = Random.Range(0, 100);
        int multiplyPercentDmgChance = Random.Range(0, 100);
        if (percent >= multiplyPercent && dmgChance >= multiplyPercentDmgChance && enStats.health > 0f && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
            // Knockback pushes away from the hero: a hero to the right gives -dmgTakenPush.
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
            GetComponent<Animator>().SetFloat("RunType", 0f);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0f);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;

            at_1 = false;
            at_2 = false;
            at_3 = false;
            attackTimer = 0f;

            runBack = false;
            backJump = false;
            GetComponent<Animator>().SetBool("BackJump", false);

            cooldown = false;
            // Cooldown is cancelled, but its timer is preset to 40% of the length; a 3 s duration
            // starts at 1.2 s. The next cooldown keeps that head start unless a stun resets it.
            cooldownTimer = cooldownDuration / 2.5f;

            dmgTaken = true;
        }
    }

    //бэкджамп
    private void backjump()
    {
        // rot() runs first so rotateLeft points at the hero. The jump then goes up and away from
        // the hero at (∓58, 23).
        rot();
        if(!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-58f, 23f);
        }
        if (rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(58f, 23f);
        }
        // The timer restarts so the backJump branch's 0.15 s lift-off wait counts from here.
        attackTimer = 0f;
        enStats.hero.GetComponent<HeroController>().play(backJumpSound);
        backJump = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    //отскок вниз
    public void attack_1_down()
    {
        // Drives the guard steeply down and forward. Jumping attackTimer to 3 and setting at_2
        // starts attack 1's landing phase.
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(18f, -85f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-18f, -85f);
        }
        enStats.hero.GetComponent<HeroController>().play(attack_1_downSound);
        attackTimer = 3f;
        at_2 = true;
    }

    //звук первой атаки, удар о землю
    public void attack_1_2_sound()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_1_smash);
    }

    //1 часть 3 атаки
    public void attack_3_1()
    {
        if (!rotateLeft)
        {
            // Forward lunge for the first hit of attack 3, with attack 1's whoosh. attack_3_2
            // repeats it at 33 instead of 47.
            GetComponent<Rigidbody2D>().velocity = new Vector2(47f, 0f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-47f, 0f);
        }
        enStats.hero.GetComponent<HeroController>().play(attack_1_whoosh);
    }
    //2 часть 3 атаки
    public void attack_3_2()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(33f, 0f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-33f, 0f);
        }
        enStats.hero.GetComponent<HeroController>().play(attack_1_whoosh);
    }

    //звук разворота ко второй атаке
    public void attack_2_rdySound()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
    }
    //звук второй атаки, удар об землю
    public void attack_2_Sound()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_2_sound);
    }
    //иснтансируем облако
    public void InstPoisCloud()
    {
        // The cloud spawns at cloudSpawn under the room's parent and gets this guard's hero
        // reference for its EnemyDamage.
        GameObject poisCloud = Instantiate(cloud, cloudSpawn.position, Quaternion.identity, room.transform.parent) as GameObject;
        poisCloud.GetComponent<EnemyDamage>().hero = enStats.hero;
    }
    //звук мёртвого врага
    public void DEADSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }
    //звук крутящихся лопастей
    public void SCREWSound()
    {
        enStats.hero.GetComponent<HeroController>().play(ScrewSound);
    }
    public void roomUpdate()
    {
        // Repeats Start's lookup, so later trophies and clouds are parented under the hero's
        // current nextRoomObjects target.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
