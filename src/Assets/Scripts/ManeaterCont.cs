/*
 * Runs a two-phase melee boss as a per-frame timer state machine. Each frame Update first handles
 * death and stun, then plays the intro timeline and whichever attack flag is set by advancing the
 * shared attackTimer and firing one-shot events at fixed thresholds. After that the cooldown block
 * turns the boss toward the hero, drives the run and idle animations and rolls the next attack
 * from distance and random numbers. FixedUpdate moves the transform only while cooldown is set,
 * reading rangeToHero and backRun as Update last wrote them. AGR or BR_AGR starts the fight, and
 * oneDead makes dead or BRdead run once.
 */
using UnityEngine;

public class ManeaterCont : MonoBehaviour
{
    #region Переменные
    /// <summary>
    /// Set by AGR and BR_AGR and cleared on death; the whole combat block, including intro and
    /// attacks, runs only while this is true.
    /// </summary>
    public bool agr;
    /// <summary>
    /// rangeToHero is the signed horizontal offset hero.x minus boss.x, so positive means the hero
    /// is to the right; it is recomputed in the cooldown block, in rot and in combo checks, and
    /// FixedUpdate uses whatever value was stored last. speed is units per second of cooldown
    /// movement.
    /// </summary>
    public float rangeToHero, speed;
    /// <summary>
    /// backRun makes the boss move away from its facing during cooldown; bk limits the mid-cooldown
    /// backRun reroll to once per cooldown and is cleared whenever a new attack is chosen.
    /// </summary>
    bool backRun, bk;

    /// <summary>
    /// Delayed turn: rotateReady is raised when the hero is behind the boss, and the flip happens
    /// once rotateTimer passes 0.4 s.
    /// </summary>
    bool rotateReady;
    float rotateTimer;

    /// <summary>
    /// True while the transform is rotated 180 degrees on Y; the dash attacks use it to pick the
    /// sign of their horizontal velocity.
    /// </summary>
    public bool rotateLeft;

    public bool OnGround;
    /// <summary>
    /// Intro timeline flag raised by AGR and cleared two seconds later when the boss hands over to
    /// cooldown.
    /// </summary>
    public bool start;
    /// <summary>
    /// One timer shared by the intro, every attack, the phase-change timeline and the death
    /// timeline, so only one of them may be active at a time; each one zeroes it when it ends.
    /// </summary>
    float attackTimer;

    public GameObject startDust, stones, stoneDust;
    public Transform stoneDustSpawnRight, stoneDustSpawnLeft;

    public GameObject trans_1, trans_2;

    /// <summary>
    /// One-shot flags for the intro events; nothing here ever clears them, so each intro effect
    /// fires once per instance, and d is also shared with the BRstart timeline.
    /// </summary>
    bool sh, s, a, d;

    public bool BRstart;
    #region атаки
    /// <summary>
    /// Hit boxes that receive the burning debuff settings during the phase change.
    /// </summary>
    public GameObject hitBox_1, hitBox_2;

    /// <summary>
    /// attack_1 runs the first dash; at_1 is a one-shot event flag reused by every attack, the
    /// phase change and the death timeline; at2s guards each attack's sound cue.
    /// </summary>
    public bool attack_1;
    bool at_1, at2s;


    public bool attack_2;

    public bool attack_3;
    /// <summary>
    /// at_3 marks that attack 3 has landed; at_4 marks that its smash effects have already spawned.
    /// </summary>
    bool at_3, at_4;

    /// <summary>
    /// Combo guard: set once a follow-up has been tried so a chain holds at most one extra attack,
    /// and cleared when the chain finishes.
    /// </summary>
    public bool aft_3;

    public bool attack_4;
    public GameObject flameSpawner;
    public Transform flameSpawnerSpawn;

    /// <summary>
    /// stage_2 stays true once health falls to half; inStage_2 is true only while the short
    /// transformation timeline plays.
    /// </summary>
    bool stage_2, inStage_2;

    public GameObject explosive;
    #endregion

    #region кулдаун
    /// <summary>
    /// cooldownDuration is redrawn from the min/max range before each cooldown; cooldownTimer
    /// counts toward it.
    /// </summary>
    float cooldownTimer, cooldownDuration;
    public float minCooldownDuration, maxCooldownDuration;

    
    /// <summary>
    /// Movement-and-decision phase between attacks; it is raised at the end of every attack and
    /// cleared when the next attack is picked.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Local mirror of enStats.stun, so the stun entry effects fire once and the reset block runs
    /// every frame while stunned.
    /// </summary>
    bool stun;
    #endregion

    public GameObject healthBarObj;

    public GameObject plotObject;

    public GameObject bossRoom, bossRoomParent;
    EnemyStats enStats;
    /// <summary>
    /// Set at the end of dead and BRdead so the death routine runs once; it also halts combat,
    /// cooldown, movement and rot.
    /// </summary>
    bool oneDead;

    public Color stage_2_color;
    /// <summary>
    /// Indices 0 to 19 are tinted and 20 to 25 switched on during the phase change, so the array
    /// needs at least 26 entries.
    /// </summary>
    public GameObject[] bossSprites;

    [Header("ЗВУКИ")]
    public AudioClip explosion;
    public AudioClip weapDustSound,  attack_1_sound_stage_1, attack_1_sound, slam, whoosh, jump, stoneDestroy, stage_2_delay, deadSound;

    /// <summary>
    /// Extra enemies cloned in NG+ at 90, 60 and 30 percent health; the en flags make each clone
    /// appear once.
    /// </summary>
    public GameObject enemy_1, enemy_2, enemy_3;
    bool en_1, en_2, en_3;

    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;

    public bool bossRush;
    public GameObject bossRushScript;
    #endregion

    #region Start
    /// <summary>
    /// Caches EnemyStats and sets the cooldown range from the difficulty stored in PlayerPrefs.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
      
        //далее идет настройка кулдауна согласна сложности
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

        // Diff 1 stretches both bounds to 130 percent and Diff 3 halves them; for example a range
        // of 2 to 4 s becomes 2.6 to 5.2 s or 1 to 2 s. The new range is used by later draws.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = (minCooldownDuration / 100) * 130;
            maxCooldownDuration = (maxCooldownDuration / 100) * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = (minCooldownDuration / 100) * 50;
            maxCooldownDuration = (maxCooldownDuration / 100) * 50;
        }
    }
    #endregion
    #region Update
    void Update()
    {
        #region смерть
        // Checked every frame; oneDead makes sure that only one of the two death routines runs,
        // once, depending on bossRush.
        if (enStats.health <= 0)
        {
            if (!oneDead)
            {
                //если смерть не обычная, а в супердемонстрации, то запускается другой метод
                if (!bossRush)
                {
                    dead();
                }
                else
                {
                    BRdead();
                }
            }
        }
        #endregion

        #region работа метода стана
        // Stun begins only when EnemyStats reports stun and the boss is not in attack 3 or the
        // phase change, which are the states that also set dontStun.
        if (enStats.stun && !attack_3 && !inStage_2 && !stun)
        {
            enStats.hero.GetComponent<HeroController>().play(deadSound);

            if (OnGround)
            {
                // Velocity is zeroed only on the ground, so a boss stunned in the air keeps
                // falling.
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }

            stun = true;
        }


        // While stunned, every frame clears all animator bools and attack flags and keeps the
        // cooldown reset, so no attack resumes halfway through.
        if (stun)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_3_Smash", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Stage_2", false);
            GetComponent<Animator>().SetBool("Disabled", true);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            inStage_2 = false;

            at_1 = false;
            at_3 = false;
            at_4 = false;
            aft_3 = false;
            at2s = false;    

            bk = false;
            enStats.dontStun = false;

            cooldown = false;
            cooldownTimer = 0;
            // Redrawn each frame while stunned; only the last value matters once the stun ends.
            cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

            attackTimer = 0;

            // Once EnemyStats drops the stun, the boss goes straight into a fresh cooldown with
            // its timer at zero.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("Disabled", false);
                stun = false;
                cooldown = true;
            }
        }
        #endregion

        #region смерть
        // Death timeline, started by dead zeroing attackTimer and at_1: Dead_2 is raised from
        // 0.683 s, and at 2.26 s the boss shakes the camera, breaks the stones and shows the trans
        // objects once. BRdead does not use it.
        if (oneDead && !bossRush)
        {
            attackTimer += Time.deltaTime;
            if (attackTimer >= 0.683f && !at_1)
            {
                GetComponent<Animator>().SetBool("Dead_2", true);
            }
            #region
            if (attackTimer >= 2.26f && !at_1)
            {
                enStats.hero.GetComponent<HeroController>().CameraShake(0.22f, 3);

                enStats.hero.GetComponent<HeroController>().play(slam);
                enStats.hero.GetComponent<HeroController>().play(stoneDestroy);
                stones.GetComponent<Animator>().SetBool("Destr", true);

                trans_1.SetActive(true);
                trans_2.SetActive(true);
                at_1 = true;
            }
            #endregion  
        }
        #endregion

        //если босс агрится
        if (agr && !oneDead && !stun)
        {
            if (!bossRush)
            {
                #region призыв энемик
                // NG+ reinforcements, each spawned once when health first falls to the threshold;
                // with maxHealth 1000 these are 900, 600 and 300. Clones keep the template's
                // position and are parented next to Obj_1 of the hero's nextRoomObjects.
                if (PlayerPrefs.HasKey("NG+") && !en_1 && enStats.health <= ((enStats.maxHealth / 100) * 90))
                {
                    GameObject enemy = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    enemy.SetActive(true);
                    en_1 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_2 && enStats.health <= ((enStats.maxHealth / 100) * 60))
                {
                    GameObject enemy = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    enemy.SetActive(true);
                    en_2 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_3 && enStats.health <= ((enStats.maxHealth / 100) * 30))
                {
                    GameObject enemy = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    enemy.SetActive(true);
                    en_3 = true;
                }
                #endregion
            }
            #region диалог
            // Intro timeline: stone dust at 0.62 s, shake and slam at 0.64 s, animator on at 1 s,
            // landing dust, music swap and collider at 1.48 s, then control passes to cooldown at
            // 2 s.
            if (start)
            {
                attackTimer += Time.deltaTime;
                #region
                if (attackTimer >= 0.62f && !s)
                {
                    Instantiate(stoneDust, stoneDustSpawnRight.transform.position, Quaternion.identity);
                    Instantiate(stoneDust, stoneDustSpawnLeft.transform.position, Quaternion.identity);
                    s = true;
                }
                #endregion
                #region
                if (attackTimer >= 0.64f && !sh)
                {
                    enStats.hero.GetComponent<HeroController>().CameraShake(0.18f, 2);
                    enStats.hero.GetComponent<HeroController>().play(slam);
                    sh = true;
                }
                #endregion
                #region
                if (attackTimer >= 1f && !a)
                {
                    GetComponent<Animator>().enabled = true;
                    a = true;
                }
                #endregion
                #region
                if (attackTimer >= 1.48f && !d)
                {
                    // Parenting to bossRoomParent's parent puts the dust beside the boss room
                    // rather than inside it.
                    Instantiate(startDust, transform.position, Quaternion.identity, bossRoomParent.transform.parent);

                    enStats.hero.GetComponent<HeroController>().CameraShake(0.26f, 4);
                    enStats.hero.GetComponent<HeroController>().play(slam);

                    // The camera's AudioSource is turned off before its clip is swapped to
                    // BossMusic and then turned back on.
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;

                    GetComponent<CapsuleCollider2D>().enabled = true;
                    d = true;
                }
                #endregion
                #region
                if (attackTimer >= 2f)
                {
                    start = false;
                    cooldown = true;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    // Starting at half the duration means the first attack comes sooner; with a 3
                    // s duration the timer starts at 1.5 s, so the mid-cooldown backRun roll also
                    // fires on the first cooldown frame.
                    cooldownTimer = cooldownDuration / 2;
                    attackTimer = 0;

                    healthBarObj.SetActive(true);
                    enStats.dontStun = false;

                    // Gravity is raised only when the fight begins.
                    GetComponent<Rigidbody2D>().gravityScale = 20;
                }
                #endregion
            }
            #endregion
            #region старт битвы в суперрежиме
            // Shorter intro used after BR_AGR: landing effects, music and collider at 0.48 s and
            // hand-over to cooldown at 1 s; it shares the d flag with the normal intro.
            if (BRstart)
            {
                attackTimer += Time.deltaTime;
                #region
                if (attackTimer >= 0.48f && !d)
                {
                    Instantiate(startDust, transform.position, Quaternion.identity, bossRoomParent.transform.parent);

                    enStats.hero.GetComponent<HeroController>().CameraShake(0.26f, 4);
                    enStats.hero.GetComponent<HeroController>().play(slam);

                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;

                    GetComponent<CapsuleCollider2D>().enabled = true;
                    d = true;
                }
                #endregion

                #region возврат аи
                if (attackTimer >= 1f)
                {
                    BRstart = false;
                    cooldown = true;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = cooldownDuration / 2;
                    attackTimer = 0;

                    healthBarObj.SetActive(true);
                    enStats.dontStun = false;

                    GetComponent<Rigidbody2D>().gravityScale = 20;
                }
                #endregion
            }
            #endregion
            #region атака 1
            // Dash attack: wind-up animation from 0.1 s, dash at 1.05 s, sound at 1.15 s, a
            // possible stage-2 combo from 1.7 to 1.93 s, idle and stop at 1.93 s, and back to
            // cooldown at 2.03 s.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                //анимация
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }


                //закидываем босса в направлении его поворота
                if (attackTimer >= 1.05f && !at_1)
                {
                    // The dash speed is 70 units per second in phase one and 90 in phase two,
                    // negated when facing left; velocity is zeroed again at the idle step.
                    if (!stage_2)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(70, 0);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-70, 0);
                        }
                    }
                    else
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(90, 0);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-90, 0);
                        }
                    }
                   
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }
                
                if(attackTimer >= 1.15f && !at2s)
                {
                    if (!stage_2)
                    {
                        enStats.hero.GetComponent<HeroController>().play(attack_1_sound_stage_1);
                    }
                    else
                    {
                        enStats.hero.GetComponent<HeroController>().play(attack_1_sound);
                    }
                    at2s = true;
                     


                }

                //комба атак
                if (attackTimer >= 1.7f && attackTimer < 1.93f && stage_2)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    if (rangeToHero >= -32 && rangeToHero <= 32)
                    {
                        if (!aft_3)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0); ;

                            attackTimer = 0.1f;
                            attack_1 = false;
                            at_1 = false;
                            at_3 = false;
                            at_4 = false;

                            GetComponent<Animator>().SetBool("Attack_1", false);
                            GetComponent<Animator>().SetBool("Attack_2", true);

                            // Attack 2's block comes later in the same Update, so the chained
                            // attack already advances this frame.
                            attack_2 = true;

                            rot();
                            // Because aft_3 stays set, the chained attack 2 cannot chain back into
                            // attack 1; attack 2's end step clears it.
                            aft_3 = true;
                        }
                    }
                }

                //если не было комб, то аниматор возвращается к птоле покоя
                if (attackTimer >= 1.93f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);

                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                }

                //остальное
                if (attackTimer >= 2.03f)
                {
                    attackTimer = 0;

                    attack_1 = false;
                    at_1 = false;
                    aft_3 = false;

                    //уязвимость к контроль
                    enStats.dontStun = false;

                    cooldown = true;

                    at2s = false;

                    rot();
                }
            }
            #endregion
            #region атака 2
            // Second dash: the same shape as attack 1 with speeds of 60 or 72, a combo window from
            // 1.4 to 1.56 s that chains into attack 1, idle at 1.56 s and the end step at 1.66 s.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                //анимация
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                if (attackTimer >= 1.05f && !at_1)
                {

                    if (!stage_2)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(60, 0);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 0);
                        }
                    }
                    else
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(72, 0);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-72, 0);
                        }
                    }

                    enStats.hero.GetComponent<HeroController>().play(whoosh);

                    at_1 = true;
                }

                if (attackTimer >= 1.15 && !at2s)
                {
                    enStats.hero.GetComponent<HeroController>().play(weapDustSound);
                    at2s = true;
                }


                //комба атак
                if (attackTimer >= 1.4f && attackTimer < 1.56f && stage_2)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    if (rangeToHero >= -32 && rangeToHero <= 32)
                    {
                        if (!aft_3)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0); ;

                            attackTimer = 0.1f;
                            attack_2 = false;
                            at_1 = false;
                            at_3 = false;
                            at_4 = false;

                            GetComponent<Animator>().SetBool("Attack_2", false);
                            GetComponent<Animator>().SetBool("Attack_1", true);

                            // Attack 1's block runs before this one, so the chained attack 1 first
                            // advances on the next frame.
                            attack_1 = true;

                            rot();
                            aft_3 = true;
                        }
                    }
                }

                //если не было комб, то аниматор возвращается к птоле покоя
                if (attackTimer >= 1.56f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);

                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                }

                //остальное
                if (attackTimer >= 1.66f)
                {
                    attackTimer = 0;

                    attack_2 = false;
                    at_1 = false;
                    aft_3 = false;

                    at2s = false;

                    cooldown = true;

                    //уязвимость к контроль
                    enStats.dontStun = false;

                    rot();
                }
            }
            #endregion
            #region атака 3
            // Leap attack, chosen with dontStun set: it jumps toward the hero at 0.6 s, waits for
            // landing, then smashes and may chain into attack 4 in phase two.
            if (attack_3)
            {
                
                attackTimer += Time.deltaTime;

                //анимация подготовки
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }

                //запускаем босса в воздух в сторону игрока
                if (attackTimer >= 0.6f && !at_1)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    // The horizontal speed scales with the distance so the jump lands near the
                    // hero; a hero 20 units to the right gives a velocity of (40, 75).
                    GetComponent<Rigidbody2D>().velocity = new Vector2(rangeToHero * 2, 75);
                    rot();

                    enStats.hero.GetComponent<HeroController>().play(jump);

                    at_1 = true;
                }

                //когда он мягко приземлился то меняет анимацию на разрыв земли
                if (attackTimer >= 0.9f && OnGround && !at_3)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Attack_3_Smash", true);

                    attackTimer = 0.9f;

                    at_3 = true;

                }

                //вывод партиклов и шек
                if (attackTimer >= 0.93f && !at_4 && at_3)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0); ;

                    GameObject dust = Instantiate(startDust, transform.position, Quaternion.identity, bossRoomParent.transform.parent);
                    // The impact dust is larger in phase two.
                    if (!stage_2)
                        dust.transform.localScale = new Vector2(3.5f, 4);
                    else
                        dust.transform.localScale = new Vector2(4.5f, 5.25f);

                    dust.GetComponent<Animator>().SetBool("Inst", true);

                    enStats.hero.GetComponent<HeroController>().CameraShake(0.2f, 1.5f);
                    enStats.hero.GetComponent<HeroController>().play(slam);

                    at_4 = true;
                }


                //комба атак
                if (attackTimer >= 1.15f && at_3 && !aft_3 && stage_2)
                {
                    int t = Random.Range(0, 101);

                    if (t <= 70)
                    {
                        attackTimer = 0.1f;
                        attack_3 = false;
                        at_1 = false;
                        at_3 = false;
                        at_4 = false;

                        GetComponent<Animator>().SetBool("Attack_3_Smash", false);
                        GetComponent<Animator>().SetBool("Attack_4", true);
                        GetComponent<Animator>().SetBool("Idle", false);

                        attack_4 = true;

                        // Attack 3 was picked with dontStun on; the chained attack 4 is stunnable
                        // again.
                        enStats.dontStun = false;

                        rot();

                    }

                    aft_3 = true;
                }

                //если не было комб, то аниматор возвращается к позе покоя
                if (attackTimer >= 1.6f && at_3)
                {
                    GetComponent<Animator>().SetBool("Attack_3_Smash", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.8f && at_3)
                {
                    attackTimer = 0;

                    attack_3 = false;
                    at_1 = false;
                    at_3 = false;
                    at_4 = false;


                    aft_3 = false;

                    cooldown = true;

                    //уязвимость к контроль
                    enStats.dontStun = false;

                    rot();
                }
            }
            #endregion
            #region атака 4
            // Fire attack: whoosh at 0.9 s, then at 1.02 s it spawns the flame spawner at
            // flameSpawnerSpawn with the boss's rotation and gives it the hero and room
            // references; idle from 1.5 s and back to cooldown at 1.85 s.
            if (attack_4)
            {
                attackTimer += Time.deltaTime;

                //анимация
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (attackTimer >= 0.9f && !at2s)
                {
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at2s = true;
                }

                //спавн огонька
                if (attackTimer >= 1.02f && !at_1)
                {

                    GameObject burningField = Instantiate(flameSpawner, flameSpawnerSpawn.position, transform.rotation, bossRoomParent.transform.parent);
                    // The ThornSpawner on the spawned object gets its hero and bossRoomParent from
                    // this boss.
                    burningField.GetComponent<ThornSpawner>().hero = enStats.hero;
                    burningField.GetComponent<ThornSpawner>().bossRoomParent = bossRoomParent;
                    at_1 = true;
                }

                //если не было комб, то аниматор возвращается к птоле покой
                if (attackTimer >= 1.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                //остальное
                if (attackTimer >= 1.85f)
                {
                    attackTimer = 0;

                    attack_4 = false;

                    at_1 = false;

                    aft_3 = false;

                    at2s = false;

                    enStats.dontStun = false;

                    cooldown = true;

                    rot();
                }
            }
            #endregion


            // Phase-change timeline started from the cooldown block: at 1.6 s an explosion,
            // recolouring, faster cooldowns and burning hit boxes; idle from 1.9 s; back to
            // cooldown at 2.7 s.
            if (inStage_2)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 1.6f && !at_1)
                {
                    // The explosion effect spawns at the first boss sprite's position.
                    GameObject explosiveStart = Instantiate(explosive, bossSprites[0].transform.position, Quaternion.identity, bossRoomParent.transform.parent);

                    //кошмар!!!
                    bossSprites[0].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[1].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[2].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[3].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[4].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[5].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[6].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[7].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[8].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[9].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[10].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[11].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[12].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[13].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[14].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[15].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[16].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[17].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[18].GetComponent<SpriteRenderer>().color = stage_2_color;
                    bossSprites[19].GetComponent<SpriteRenderer>().color = stage_2_color;

                    bossSprites[20].gameObject.SetActive(true);
                    bossSprites[21].gameObject.SetActive(true);
                    bossSprites[22].gameObject.SetActive(true);
                    bossSprites[23].gameObject.SetActive(true);
                    bossSprites[24].gameObject.SetActive(true);
                    bossSprites[25].gameObject.SetActive(true);
                    // Index 25 is activated and then takes the hero's StatusBarScript FireColor
                    // instead of stage_2_color.
                    bossSprites[25].GetComponent<SpriteRenderer>().color = enStats.hero.GetComponent<StatusBarScript>().FireColor;

                    enStats.hero.GetComponent<HeroController>().CameraShake(0.2f, 2.5f);

                    // Halving stacks on top of the difficulty scaling; for example a Diff 3
                    // minimum of 4 s becomes 2 s in Start and 1 s here.
                    maxCooldownDuration /= 2;
                    minCooldownDuration /= 2;

                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

                    // From here on both hit boxes carry a burning debuff: 75 chance, 6 time, 3
                    // damage and 10 minusArmor.
                    hitBox_1.GetComponent<EnemyDamage>().debuff = EnemyDamage.Debuff.Burning;
                    hitBox_2.GetComponent<EnemyDamage>().debuff = EnemyDamage.Debuff.Burning;

                    hitBox_1.GetComponent<EnemyDamage>().DebuffTime = 6;
                    hitBox_2.GetComponent<EnemyDamage>().DebuffTime = 6;
                    hitBox_1.GetComponent<EnemyDamage>().DebuffChance = 75;
                    hitBox_2.GetComponent<EnemyDamage>().DebuffChance = 75;
                    hitBox_1.GetComponent<EnemyDamage>().DebuffDamage = 3;
                    hitBox_2.GetComponent<EnemyDamage>().DebuffDamage = 3;
                    hitBox_1.GetComponent<EnemyDamage>().minusArmor = 10;
                    hitBox_2.GetComponent<EnemyDamage>().minusArmor = 10;
                    enStats.hero.GetComponent<HeroController>().play(explosion);
                    at_1 = true;
                }
                if (attackTimer >= 1.9f)
                {
                    GetComponent<Animator>().SetBool("Stage_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.7f)
                {
                    attackTimer = 0;
                    inStage_2 = false;
                    enStats.dontStun = false;
                    at_1 = false;
                    cooldown = true;
                }
            }
        }

        #region кулдаун до следующей атаки
        // Cooldown phase: turning, run or idle animation, retreat decisions, attack selection and
        // the phase-two trigger all run here, and only while alive and not stunned.
        if (cooldown && !oneDead && !stun)
        {
            //работа плавного разворота
            if (rotateReady)
            {
                rotateTimer += Time.deltaTime;

                if(rotateTimer > 0.4f)
                {
                    rotateReady = false;

                    if (rangeToHero > 0)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                        rotateLeft = false;
                    }

                    if (rangeToHero < 0)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
                        rotateLeft = true;
                    }

                    rotateTimer = 0;
                }
            }

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if(rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if(rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }



            cooldownTimer += Time.deltaTime;

            //если дистанция до игрока такая, что боссу нужно подойти, то он будет бежать
            if (rangeToHero < -13 || rangeToHero > 13)
            {
                if (!backRun)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetFloat("RunType", 0);
                }
            }

            //если дистанция до игрока такая, что боссу не нужно подходить, то он будет стоять
            if (rangeToHero >= -13 && rangeToHero <= 13)
            {
                if (!backRun)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
            }

            //если активирован метод отбегания, то босс убежит
            if (backRun)
            {
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetFloat("RunType", 1);

                //если босс убежал далеко, то он перестает бежать
                if (rangeToHero < -70 || rangeToHero > 70)
                {
                    backRun = false;
                    GetComponent<Animator>().SetFloat("RunType", 0);
                }
            }


            //в ходе кулдауна босс может решить либо остановиться где стоит, если до это он бежал, либо наоборот
            if (backRun && cooldownTimer >= cooldownDuration / 2 && !bk)
            {
                int t = Random.Range(1, 4);

                if (t == 1)
                {
                    backRun = false;
                    GetComponent<Animator>().SetFloat("RunType", 0);
                }

                bk = true;
            }
            if (!backRun && cooldownTimer >= cooldownDuration / 2 && !bk)
            {
                int t = Random.Range(1, 3);

                if (t == 1)
                {
                    backRun = true;
                    GetComponent<Animator>().SetFloat("RunType", 1);
                }

                bk = true;
            }



            #region возможность начать атаку, если игрок уже подошел
            // Close range is within 25 units and needs a full cooldown. Phase one draws 1 to 5:
            // attack 1 or 2 at 2/5 each, attack 3 at 1/5. Phase two draws 1 to 9: attack 1 or 2 at
            // 3/9 each, attack 3 at 1/9, attack 4 at 2/9.
            if (rangeToHero >= -25 && rangeToHero <= 25 && cooldownTimer >= cooldownDuration)
            {
                if (!stage_2)
                {
                    int t = Random.Range(1, 6);

                    if (t == 1 || t == 2)
                    {
                        attack_1 = true;
                    }

                    if (t == 3 || t == 4)
                    {
                        attack_2 = true;
                    }
                    if (t == 5)
                    {
                        attack_3 = true;
                        // The leap is the only attack that starts with dontStun, so it cannot be
                        // stunned from its start.
                        enStats.dontStun = true;
                    }
                }
                else
                {
                    int t = Random.Range(1, 10);

                    if (t == 1 || t == 2 || t == 3)
                    {
                        attack_1 = true;
                    }

                    if (t == 4 || t == 5 || t == 6)
                    {
                        attack_2 = true;
                    }
                    if (t == 7)
                    {
                        attack_3 = true;
                        enStats.dontStun = true;
                    }
                    if (t == 8 || t == 9)
                    {
                        attack_4 = true;
                    }
                }

                rot();

                cooldown = false;

                // Presets the next cooldown's movement: Range(1, 101) gives 1 to 100, so there is
                // a 37 percent chance to hold position and 63 percent to retreat.
                int b = Random.Range(1, 101);

                if (b <= 37)
                {
                    backRun = false;
                }
                else
                {
                    backRun = true;
                }
                bk = false;

                // Drawing the next duration now means the following cooldown is ready as soon as
                // the attack ends.
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;

                // Clearing Run and Idle leaves the animator free for the attack bool set during
                // the attack's first half second.
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }
            #endregion

            #region возможность начать атаку, если игрок уже не подошел, но близко
            // && binds tighter than ||, so this is the band 25 to 55 units on either side. After
            // an extra 0.4 s it picks a gap-closing attack: always the leap in phase one, or in
            // phase two the leap at 3/5 and fire at 2/5. Beyond 55 units no attack is picked.
            if (rangeToHero >= -55 && rangeToHero < -25 || rangeToHero <= 55 && rangeToHero > 25)
            {
                if (cooldownTimer >= cooldownDuration + 0.4f)
                {
                    if (!stage_2)
                    {
                        attack_3 = true;
                        enStats.dontStun = true;
                    }
                    else
                    {
                        int t = Random.Range(1, 6);

                        if (t == 1 || t == 2 || t == 3)
                        {
                            attack_3 = true;
                            enStats.dontStun = true;
                        }
                        if (t == 4 || t == 5)
                        {
                            attack_4 = true;
                        }
                    }

                    rot();

                    cooldown = false;

                    int b = Random.Range(1, 101);

                    if (b <= 37)
                    {
                        backRun = false;
                    }
                    else
                    {
                        backRun = true;
                    }
                    bk = false;

                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = 0;

                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
            }
            #endregion

            //если хп босса низкое, то его AI меняется
            if (!stage_2 && enStats.health <= enStats.maxHealth / 2)
            {
                inStage_2 = true;
                enStats.dontStun = true;
                enStats.hero.GetComponent<HeroController>().play(stage_2_delay);
                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                attack_4 = false;
                at_1 = false;
                at_3 = false;
                at_4 = false;
                bk = false;
                cooldown = false;
                // The retreat preset here is 50/50.
                int b = Random.Range(1, 101);

                if (b <= 50)
                {
                    backRun = false;
                }
                else
                {
                    backRun = true;
                }
                bk = false;

                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;

                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Stage_2", true);
                GetComponent<Animator>().SetBool("Disabled", false);


                stage_2 = true;
            }
        }
        #endregion
    } 
    #endregion
    #region FixedUpdate
    /// <summary>
    /// Cooldown movement moves the transform directly along transform.right, which flips with the Y
    /// rotation, so positive speed goes toward the facing. At speed 20 and a 0.02 s step this is
    /// 0.4 units per step.
    /// </summary>
    void FixedUpdate()
    {
        //в течении кулдауна босс имеет движение
        if (!oneDead && cooldown && !stun)
        {
            // It approaches only beyond the 13-unit band; retreat ignores distance because Update
            // stops backRun past 70 units.
            if (rangeToHero < -13 || rangeToHero > 13)
            {
                if (!backRun)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }

            if (backRun)
            {
                transform.position += transform.right * -speed * Time.fixedDeltaTime;
            }
        }     
    }
    #endregion

    #region обычная смерть
    /// <summary>
    /// Normal death: stops combat and stun, hides the health bar and room, switches the music,
    /// counts the kill, opens the bestiary entry, grants experience and starts the post-death
    /// timeline in Update.
    /// </summary>
    void dead()
    {
        //открывает дверь после боссфайта, проигрывает анимацию смерти, вызывает плотную карту и
        //дает герою очки опыта
        enStats.stun = false;
        stun = false;
        enStats.dontStun = false;
        agr = false;

        healthBarObj.SetActive(false);

        // PlotObject.isTrue is set on the assigned plotObject.
        plotObject.GetComponent<PlotObject>().isTrue = true;

        bossRoom.SetActive(false);

        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        // The boss music stops here and afterBossMusicTrigger is switched on.
        afterBossMusicTrigger.SetActive(true);


        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Disabled", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_3_Smash", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Stage_2", false);

        enStats.hero.GetComponent<HeroStats>().kills++;

        //открывает монстра в бестиарии
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        // damageOnBoss is cleared by AGR; if it is still false at death, the boss gives double
        // experience, otherwise the base amount.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }

        // Starts the post-death timeline in Update from zero with a cleared at_1.
        attackTimer = 0;
        at_1 = false;

        GetComponent<Animator>().SetBool("Dead", true);

        // Set last, so the routine finishes before the per-frame death check stops calling it.
        oneDead = true;
    }
    #endregion

    #region смерть в супер режиме
    /// <summary>
    /// Death on the bossRush path: the same shutdown and death animation, but without the plot
    /// object, kill count, bestiary, experience, music trigger or post-death timeline; it calls
    /// TRANS(2) on the stored BossRushScr.
    /// </summary>
    void BRdead()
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


        //проигрывание анимации смерти
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Disabled", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_3_Smash", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Stage_2", false);

        GetComponent<Animator>().SetBool("Dead", true);

        //запуск транзишона
        bossRushScript.GetComponent<BossRushScr>().TRANS(2);

        oneDead = true;
    }
    #endregion

    #region триггер запуска агра (он на игроке)
    /// <summary>
    /// Public start of the normal fight; the agr guard makes repeated calls do nothing. It clears
    /// damageOnBoss, starts the stones animator and hides both trans objects until the death
    /// timeline shows them again.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;

            start = true;

            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            stones.GetComponent<Animator>().enabled = true;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
        }
    }
    #endregion
    #region старт битвы в суперрежиме
    /// <summary>
    /// Starts the shorter intro and stores the script used by BRdead. It turns the animator on
    /// directly because the intro step that does this is skipped. It does not set bossRush, which
    /// is the flag that routes death to BRdead.
    /// </summary>
    public void BR_AGR(GameObject brScript)
    {
        bossRushScript = brScript;
        agr = true;
        BRstart = true;
        GetComponent<Animator>().enabled = true;
    }
    #endregion

    #region метод разворота
    /// <summary>
    /// Instant turn toward the hero, used when each attack starts and ends; a distance of exactly
    /// zero leaves the facing and rotateLeft unchanged, and nothing happens after death.
    /// </summary>
    void rot()
    {
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                rotateLeft = false;

            }

            if (rangeToHero < 0)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
                rotateLeft = true;

            }
        }
    }
    #endregion
}
