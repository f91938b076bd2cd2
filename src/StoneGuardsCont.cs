/*
 * Runs a two-part boss: a golem body on this object and a separately animated GolemMage, driven by
 * boolean phase flags that Update checks each frame. AGR or BR_AGR sets agr and start. After a 1.4
 * s intro the boss enters cooldown, where it runs near the hero while the mage drifts between
 * random targets. When the cooldown expires with the hero in range, one of three attacks is
 * chosen. Each attack ends by setting cooldown again. The intro and attacks 1, 2 and 3 all share
 * attackTimer. FixedUpdate does the movement, and dead or BRdead ends the fight once health
 * reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoneGuardsCont : MonoBehaviour
{
    //МАГОГОЛЕМ

    public GameObject GolemMage;
    /// <summary>
    /// Centre of the mage's roaming area; each new mage target gets a random x between this x − 87
    /// and x + 90, at this y.
    /// </summary>
    public Transform defaultMagePose;

    /// <summary>
    /// Current target the mage drifts toward in FixedUpdate; it is moved to a fresh random point
    /// whenever the mage gets close to it.
    /// </summary>
    public Transform magePos;

    /// <summary>
    /// Mage's horizontal offset from magePos, scaled by 1.5 and clamped to ±15; FixedUpdate uses it
    /// directly as the mage's speed.
    /// </summary>
    private float mageRange;
    private float mageToHero;

    /// <summary>
    /// Set by mageRot; true when the mage has been turned 180° to face left.
    /// </summary>
    public bool mageRotateLeft;

    /// <summary>
    /// True from AGR/BR_AGR until death; the attack logic in Update only runs while it is set, and
    /// the trigger objects check it so they only fire once.
    /// </summary>
    public bool agr;

    /// <summary>
    /// Hero x minus golem x, so positive means the hero is to the right; the run, dash and
    /// attack-choice thresholds (13, 40, 50) are measured on it.
    /// </summary>
    public float rangeToHero;
    public float speed;
    /// <summary>
    /// Delayed turn: rotateReady is raised when the hero is behind the golem, and the turn happens
    /// once rotateTimer passes 0.4 s.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    public bool rotateLeft;
    public bool OnGround;
    /// <summary>
    /// During cooldown, chooses whether FixedUpdate moves the golem backwards along
    /// -transform.right and selects runType 1 in the animator.
    /// </summary>
    bool runBack;
    bool RB; // runBack for attack 3

    //ХОД
    public bool start;

    /// <summary>
    /// Difficulty 1 scales both cooldown bounds by 1.3, so 2–4 s becomes 2.6–5.2 s; difficulty 3
    /// halves them to 1–2 s. The first duration drawn here uses the unscaled bounds, but it is
    /// redrawn when the intro ends.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        cooldownDuration = UnityEngine.Random.Range(minCooldownDuration, maxCooldownDuration);
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = minCooldownDuration / 100f * 130f;
            maxCooldownDuration = maxCooldownDuration / 100f * 130f;
        }
        //HARD
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = minCooldownDuration / 100f * 50f;
            maxCooldownDuration = maxCooldownDuration / 100f * 50f;
        }
    }

    //АТАКА 1
    float attackTimer;
    public bool attack_1;
    /// <summary>
    /// Teleports done in attack 1, counted by attack_1_tp; the attack's closing steps only run once
    /// it reaches 3.
    /// </summary>
    int numberOfTP;

    //АТАКА 2
    public bool attack_2;

    //АТАКА 3
    public bool attack_3;
    /// <summary>
    /// Close-range strike inside attack 3, timed separately by at_3_1_timer so the surrounding
    /// attack 3 timer keeps running.
    /// </summary>
    public bool attack_3_1;
    float at_3_1_timer;
    /// <summary>
    /// Damage gathered through attack_3_stagger during attack 3; reaching 150 sets stag, which
    /// interrupts the attack.
    /// </summary>
    public int at_3_stag;
    public bool stag;

    //КД
    float cooldownTimer; float cooldownDuration; public float minCooldownDuration; public float maxCooldownDuration; public bool cooldown;

    //ЕТО КОИ ЕПТА - камни, трансы и хп
    public GameObject stones, trans_1, trans_2, healthBarObj;
    /// <summary>
    /// Cached in Start; it supplies health, maxHealth and the hero reference used throughout.
    /// </summary>
    EnemyStats enStats;

    //СМЕРТЬ
    public GameObject plotObject;
    public GameObject bossRoom;
    public GameObject bossRoomParent;
    /// <summary>
    /// Latched by dead/BRdead so death runs once; it also stops all attack and movement logic
    /// afterwards.
    /// </summary>
    bool oneDead;

    //ЗВУКИ
    [Header("ЗВУКИ")]
    public AudioClip attack_1_tpSound;
    public AudioClip attack_1_whooshSound;
    public AudioClip attack_1_slamSound;
    public AudioClip Attack_2_Delay;
    public AudioClip Attack_2_Sound;
    public AudioClip deadSound;

    //ТРИГГЕР НЕ ПЕРВОГО НЕ ТРЕТЬЕГО НЕ ВТОРОГО ТИПОВ МУЗЫКИ ПУТИ
    public GameObject afterBossMusicTrigger;

    //БОССМУЗОН
    public AudioClip BossMusic;

    //ДОБИВАЛЬЩИКИ
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;

    /// <summary>
    /// Each flag makes sure its reinforcement is spawned only once per fight.
    /// </summary>
    bool en_1;
    bool en_2;
    bool en_3;

    //BOSS RUSH
    public bool bossRush;
    /// <summary>
    /// Assigned by BR_AGR; BRdead hands control back to it.
    /// </summary>
    public GameObject bossRushScript;

    void Update()
    {
        // Death is checked before any attack logic, so the frame in which health reaches zero runs
        // no attack step. Whether dead or BRdead runs depends only on the bossRush field.
        if (enStats.health <= 0 && oneDead == false)
        {
            if (bossRush == false)
            {
                dead();
            }
            else
            {
                BRdead();

            }
        }
        if (agr == true && oneDead == false)
        {

                // Reinforcements only appear outside boss rush when the "NG+" key exists. With
                // maxHealth 1000 they spawn at ≤900, ≤600 and ≤300 health. The checks are
                // independent, so one hit from 1000 to 250 spawns all three in the same frame.
                if (bossRush == false)
            {
            //ДОБИВАЛЬЩИКИ
            if (PlayerPrefs.HasKey("NG+"))
            {
                if(en_1 == false)
                {
                    if (enStats.health <= enStats.maxHealth / 100f * 90f)
                    {
                        // The clone is placed at the template's position and parented under the
                        // parent of the hero's next-room Obj_1. SetActive follows because a clone
                        // inherits the template's active state.
                        GameObject enemy_1_O = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        enemy_1_O.SetActive(true);
                        en_1 = true;
                    }
                }
                if (en_2 == false)
                {
                    if (enStats.health <= enStats.maxHealth / 100f * 60f)
                    {
                        GameObject enemy_2_O = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        enemy_2_O.SetActive(true);
                        en_2 = true;
                    }
                }
                if (en_3 == false)
                {
                    if (enStats.health <= enStats.maxHealth / 100f * 30f)
                    {
                        GameObject enemy_3_O = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        enemy_3_O.SetActive(true);
                        en_3 = true;
                    }
                }
            }
            }
            // Intro phase. After 1.4 s the camera's AudioSource is switched to the boss clip, the
            // health bar appears and cooldown begins.
            if (start == true)
            {
                
                attackTimer += Time.deltaTime;
                if (attackTimer >= 1.4)
                {
                    start = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Start", false);
                    GolemMage.GetComponent<Animator>().SetBool("Idle", true);
                    magePos.position = new Vector2(Random.Range(defaultMagePose.position.x - 87, defaultMagePose.position.x + 90), defaultMagePose.position.y);
                    cooldown = true;
                    cooldownDuration = UnityEngine.Random.Range(minCooldownDuration, maxCooldownDuration);
                    // Starting the timer at half the duration shortens the first wait: with a
                    // duration of 4 s, the first attack can come after 2 s.
                    cooldownTimer = cooldownDuration / 2f;
                    attackTimer = 0f;
                    healthBarObj.SetActive(true);
                }
            }
            #region АТАКА 1
            // Animation flags are set repeatedly during the 0.1–0.5 s window. The teleports
            // themselves come from attack_1_tp, which jumps attackTimer to 2 on the third one. The
            // golem then returns to idle at 3.5, the mage at 3.7, and the attack ends at 4.1, that
            // is 1.5–2.1 s after the last teleport.
            if (attack_1 == true)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_1", true);

                    GolemMage.GetComponent<Animator>().SetBool("Idle", false);
                    GolemMage.GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (numberOfTP >= 3 && attackTimer >= 3.5)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack_1", false);
                }
                if (numberOfTP >= 3 && attackTimer >= 3.7)
                {
                    GolemMage.GetComponent<Animator>().SetBool("Idle", true);
                    GolemMage.GetComponent<Animator>().SetBool("Attack_1", false);
                }
                if (numberOfTP >= 3 && attackTimer >= 4.1)
                {
                    numberOfTP = 0;
                    attackTimer = 0f;
                    attack_1 = false;
                    cooldown = true;
                }
            }
            #endregion
            #region АТАКА 2
            // Purely time-based: both bodies start at 0.1 s, return to idle at 4.4 s, and control
            // goes back to cooldown at 4.6 s.
            if (attack_2 == true)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_2", true);

                    GolemMage.GetComponent<Animator>().SetBool("Idle", false);
                    GolemMage.GetComponent<Animator>().SetBool("Attack_2", true);
                }
                
                if (attackTimer >= 4.4)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack_2", false);

                    GolemMage.GetComponent<Animator>().SetBool("Idle", true);
                    GolemMage.GetComponent<Animator>().SetBool("Attack_2", false);
                }
                if (attackTimer >= 4.6)
                {
                    attackTimer = 0f;
                    attack_2 = false;
                    cooldown = true;
                }
            }
            #endregion
            #region АТАКА 3
            // The mage starts its animation at 0.1 s. From 1.1 s to 9.1 s the golem runs at the
            // hero, and FixedUpdate supplies the movement in the same window. Once the hero is
            // within 13 units, the golem turns instantly and starts the attack_3_1 strike.
            if (attack_3 == true)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GolemMage.GetComponent<Animator>().SetBool("Idle", false);
                    GolemMage.GetComponent<Animator>().SetBool("Attack_3", true);
                }

                if (attackTimer >= 1.1)
                {
                    //РЫВОК
                    if (attack_3_1 == false)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetFloat("runType", 0);
                        

                        //ПОВОРОТ
                        {
                            // Same delayed turn as in cooldown: the flip uses rangeToHero from the
                            // previous frame, and the value is recomputed just after.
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
                            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
                            {
                                rotateReady = true;
                            }
                            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
                            {
                                rotateReady = true;
                            }
                            // The strike can trigger again after each one finishes if the hero is
                            // still within 13 units and the 9.1 s window hasn't passed.
                            if (rangeToHero >= -13 && rangeToHero <= 13 && attackTimer <= 9.1)
                            {
                                rot();
                                attack_3_1 = true;
                                GetComponent<Animator>().SetBool("Run", false);
                            }
                        }

                        //пассивное лечение
                    }
                    // Healing continues even during a strike: maxHealth/25 per second, so a
                    // 500-health boss regains 20 per second and up to 160 over the 8 s window. At
                    // full health, attackTimer jumps to 10.3, which ends both the healing and the
                    // run at once.
                    if (attackTimer <= 9.1)
                    {
                        enStats.health += (Time.deltaTime * (enStats.maxHealth / 25));
                        enStats.instHealthBar();
                        if (enStats.health >= enStats.maxHealth) { attackTimer = 10.3f; }
                    }
                }


                // Normal ending: the golem idles once past 9.1 s, the mage is released at 9.55 s,
                // and the attack ends at 9.75 s. Both the idle step and the ending wait for any
                // running strike to finish.
                if (stag == false)
                {
                    if (attackTimer > 9.1 && attack_3_1 == false)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Run", false);
                    }
                    if (attackTimer >= 9.55)
                    {
                        GolemMage.GetComponent<Animator>().SetBool("Idle", true);
                        GolemMage.GetComponent<Animator>().SetBool("Attack_3", false);
                    }
                    if (attackTimer >= 9.75 && attack_3_1 == false)
                    {
                        attackTimer = 0f;
                        attack_3 = false;
                        at_3_stag = 0;
                        cooldown = true;
                    }
                }
                else
                {
                    // Staggered ending: attack_3_stagger set the timer to 10, so the mage stays in
                    // its stagger animation until 11.3 s, about 1.3 s later.
                    GolemMage.GetComponent<Animator>().SetBool("Attack_Stagger", true);
                    GolemMage.GetComponent<Animator>().SetBool("Attack_3", false);
                    if (attack_3_1 == false)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Run", false);
                    }
                    if (attackTimer >= 11.3 && attack_3_1 == false)
                    {
                        GolemMage.GetComponent<Animator>().SetBool("Attack_Stagger", false);
                        GolemMage.GetComponent<Animator>().SetBool("Idle", true);
                        stag = false;
                        at_3_stag = 0;
                        attackTimer = 0f;
                        attack_3 = false;
                        cooldown = true;
                    }
                }
            }
            // Strike timing: the animation starts at 0.1 s, idle returns at 1.6 s, and the flag
            // clears at 1.75 s so the run branch of attack 3 can resume.
            if (attack_3_1 == true)
            {
                
                at_3_1_timer += Time.deltaTime;
                if (at_3_1_timer >= 0.1 && at_3_1_timer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_3_1", true);
                }
                if (at_3_1_timer >= 1.6)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Attack_3_1", false);
                }
                if (at_3_1_timer >= 1.75)
                {
                    
                    at_3_1_timer = 0f;
                    attack_3_1 = false;
                }
            }
            #endregion
        }


        //КД
        if (cooldown == true && oneDead == false)
        {
            //ПОВОРОТ
            {
                // Cooldown turning: the golem turns with the 0.4 s delay, while the mage turns
                // instantly through mageRot.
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
                if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
                {
                    rotateReady = true;
                }
                //ПОВОРОТ МАГА
                {
                    mageRot();
                }
            }

            if (runBack == false)
            {
                GetComponent<Animator>().SetFloat("runType", 0);
            }
            else
            {
                GetComponent<Animator>().SetFloat("runType", 1);
            }
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", true);
            GolemMage.GetComponent<Animator>().SetBool("Idle", true);
            // Hysteresis: within 13 units the golem backs away, and beyond 40 it runs forward.
            // Between those distances it keeps its previous direction, so after backing off from
            // 10 units it keeps retreating until the hero is 40 away.
            if (rangeToHero >= -13 && rangeToHero <= 13)
            {
                GetComponent<Animator>().SetFloat("runType", 1);
                runBack = true;
            }
            if (rangeToHero <= -40 || rangeToHero >= 40)
            {
                GetComponent<Animator>().SetFloat("runType", 0);
                runBack = false;
            }
            cooldownTimer += Time.deltaTime;
            // The timer keeps counting while the hero is more than 50 units away, so an overdue
            // attack fires as soon as the hero comes back into range.
            if (rangeToHero >= -50 && rangeToHero <= 50)
            {
                if (cooldownTimer >= cooldownDuration)
                {
                    // The integer Random.Range excludes its upper bound. At ≥70% health, 1–2 picks
                    // attack 1 or 2 at 50% each. Lower, 1–8 gives attack 1 3/8, attack 2 3/8 and
                    // attack 3 2/8.
                    if (enStats.health >= enStats.maxHealth / 100 * 70)
                    {
                        int delay;
                        delay = Random.Range(1, 3);
                        if (delay == 1)
                        {
                            attack_1 = true;
                        }
                        if (delay == 2)
                        {
                            attack_2 = true;
                        }
                    }
                    else
                    {
                        int delay;
                        delay = Random.Range(1, 9);
                        if (delay == 1 || delay == 2 || delay == 3) { attack_1 = true; }
                        if (delay == 4 || delay == 5 || delay == 6) { attack_2 = true; }
                        if (delay == 7 || delay == 8) { attack_3 = true; }
                    }



                    // The golem faces the hero when the attack starts. A new duration and a 50/50
                    // run direction are drawn for the next cooldown.
                    rot();
                    cooldown = false;
                    cooldownDuration = UnityEngine.Random.Range(minCooldownDuration, maxCooldownDuration); cooldownTimer = 0f;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    int delay1;
                    delay1 = Random.Range(1, 3);
                    if (delay1 == 1)
                    {
                        runBack = true;
                    }
                    else
                    {
                        runBack = false;
                    }
                }
            }
        }
    }

     /// <summary>
     /// Movement along transform.right follows the facing, since the 180° flip reverses that
     /// vector; runBack uses the negative of it.
     /// </summary>
     void FixedUpdate()
        {
        if (oneDead == false)
        {
            if (cooldown == true)
            {
                //передобежчик
                if (runBack == false)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
                else
                {
                    transform.position += transform.right * -speed * Time.fixedDeltaTime;
                }

                //pose transform
                {
                    // Mage speed is proportional to distance: 20 units right of the target gives
                    // 30, clamped to 15, so it moves left at 15 units/s. Once within about 2.67
                    // units (|mageRange| ≤ 4), a new random target is picked.
                    mageRange = (GolemMage.transform.position.x - magePos.position.x) * 1.5f;
                    if (mageRange < -15) { mageRange = -15; }
                    if (mageRange > 15) { mageRange = 15; }
                    GolemMage.transform.position += enStats.hero.GetComponent<HeroController>().cam.transform.right * -mageRange * Time.fixedDeltaTime; //mage go to him

                    if (mageRange >= -4 && mageRange <= 4)
                    {
                        magePos.position = new Vector2(Random.Range(defaultMagePose.position.x - 87, defaultMagePose.position.x + 90), defaultMagePose.position.y);

                    }
                }

            }

            // The dash movement uses the same 1.1–9.1 s window as the run logic in Update and
            // pauses during a strike.
            if(attack_3 == true && attackTimer >= 1.1 && attackTimer <= 9.1 && attack_3_1 == false)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            
           }
    }
    

    /// <summary>
    /// Story-mode death. It reverses what AGR set up: agr is cleared, the stones open, the trans
    /// objects return, the music stops and the after-boss music trigger turns on. It also unlocks
    /// the bestiary entry and grants experience.
    /// </summary>
    void dead()
    {


        //возрат обычной игры
        {
            enStats.stun = false;
            agr = false;
            healthBarObj.SetActive(false);
            plotObject.GetComponent<PlotObject>().isTrue = true;
            bossRoom.SetActive(false);
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            afterBossMusicTrigger.SetActive(true);
            stones.GetComponent<Animator>().SetBool("Open", true);
            trans_1.SetActive(true);
            trans_2.SetActive(true);
        }

        //анимки возраат
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            
            GolemMage.GetComponent<Animator>().SetBool("Idle", false);


        }

        //опыт и бестиарий
        {
            enStats.hero.GetComponent<HeroStats>().kills++;
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
            enStats.bestiaryButton.interactable = true;
            // Russian, Ukrainian and Belarusian system languages get stateText; every other
            // language gets EngStateText.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
            }
            else
            {
                enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
            }
            // The reward is doubled while the hero's damageOnBoss is still false; AGR clears that
            // flag at the start of the fight.
            if (enStats.hero.GetComponent<HeroController>().damageOnBoss == true)
            {
                enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
            }
            else
            {
                enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
            }
        }

        attackTimer = 0;

        GetComponent<Animator>().SetBool("Dead", true);

        GolemMage.GetComponent<Animator>().SetBool("Dead", true);

        oneDead = true;

    }
    /// <summary>
    /// Boss-rush death. It does the same combat cleanup without story, bestiary or experience
    /// effects, and then passes control to the boss rush script.
    /// </summary>
    void BRdead()
    {
        //возрат обычной игры
        {
            enStats.stun = false;
            agr = false;
            healthBarObj.SetActive(false);
            bossRoom.SetActive(false);
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        }

        //анимки возраат
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);

            GolemMage.GetComponent<Animator>().SetBool("Idle", false);


        }

        bossRushScript.GetComponent<BossRushScr>().TRANS(5);

        GetComponent<Animator>().SetBool("Dead", true);

        GolemMage.GetComponent<Animator>().SetBool("Dead", true);

        oneDead = true;
    }
    /// <summary>
    /// Guarded by agr, so repeated calls are ignored. It starts the intro and clears the hero's
    /// damageOnBoss. It also activates the stones and hides both trans objects, which dead
    /// restores.
    /// </summary>
    public void AGR()
    {
        if (agr == false)
        {
            agr = true;
            start = true;
            //историю на след. комнату
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            GetComponent<Animator>().SetBool("Start", true);
            stones.SetActive(true);
            trans_1.SetActive(false);
            trans_2.SetActive(false);

            GolemMage.GetComponent<Animator>().SetBool("Start", true);
        }
    }


    /// <summary>
    /// Has no agr guard and leaves the stones, trans objects and damageOnBoss untouched. It stores
    /// the script that BRdead will call, but BRdead only runs if the bossRush field is true, which
    /// this method does not set.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        agr = true;
        start = true;
        GetComponent<Animator>().SetBool("Start", true);

        GolemMage.GetComponent<Animator>().SetBool("Start", true);
        bossRushScript = brScr;
    }
    /// <summary>
    /// Immediate turn with no delay. A rangeToHero of exactly 0 leaves the rotation and rotateLeft
    /// unchanged.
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
    /// Same facing rule for the mage; it is measured from the mage's own x.
    /// </summary>
    void mageRot()
    {
        mageToHero = GetComponent<EnemyStats>().hero.transform.position.x - GolemMage.transform.position.x;
        if (mageToHero > 0)
        {
            GolemMage.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            mageRotateLeft = false;
        }
        if (mageToHero < 0)
        {
            GolemMage.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            mageRotateLeft = true;
        }
    }

    /// <summary>
    /// Random.Range(1, 3) returns 1 or 2, so each call teleports the golem to 13 units left or
    /// right of the hero with equal chance, then counts the teleport and faces the hero. Setting
    /// attackTimer to 2 on the third teleport starts the closing steps of attack 1 in Update.
    /// </summary>
    public void attack_1_tp()
    {
        int delay;
        delay = Random.Range(1, 3);
        if (delay == 1)
        {
            transform.position = new Vector2(enStats.hero.transform.position.x - 13, transform.position.y);
            numberOfTP++;
            rot();
        }
        if (delay == 2)
        {
            transform.position = new Vector2(enStats.hero.transform.position.x + 13, transform.position.y);
            numberOfTP++;
            rot();
        }

        if (numberOfTP >= 3)
        {
            attackTimer = 2f;
        }


        
    }
    /// <summary>
    /// Sound hooks: each plays its clip through the hero's HeroController.play.
    /// </summary>
    public void attack_1_tpS()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_1_tpSound);
    }
    public void attack_1_whoosh()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_1_whooshSound);
    }
    public void attack_1_slam()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_1_slamSound);
    }

    /// <summary>
    /// Damage only counts during attack 3 between 0.75 s and 9.1 s, and not while already
    /// staggered. For example, hits of 40 reach 160 on the fourth hit. Setting the timer to 10 then
    /// stops the healing and the dash, and starts the 11.3 s stagger exit.
    /// </summary>
    public void attack_3_stagger(int weap)
    {
        if (stag == false && attack_3 == true && attackTimer >= 0.75 && attackTimer < 9.1)
        {
            at_3_stag += weap;
            if (at_3_stag >= 150)
            {
                attackTimer = 10;
                at_3_stag = 0;
                stag = true;
            }
        }
    }

    public void Attack_2_SOUNDDELAY()
    {
        enStats.hero.GetComponent<HeroController>().play(Attack_2_Delay);
    }
    public void Attack_2_SOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(Attack_2_Sound);
    }
    public void DEADSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }



}
