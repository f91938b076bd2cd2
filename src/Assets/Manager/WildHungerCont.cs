/*
 * Drives a 2D boss as a timer-based state machine run from Update. A cooldown phase walks toward
 * the hero. One of four attacks or a backward retreat then follows, picked by random rolls
 * weighted by the horizontal distance to the hero, and each finished state rolls the next one. The
 * state flags share a single attackTimer, and FixedUpdate moves the body only while cooldown or
 * runBack is set. Hits arrive through DMG and stuns through the stun flag on EnemyStats; both
 * cancel every state and later resume with attack_2 or a cooldown. AGR or BR_AGR starts the fight,
 * the public capitalised methods spawn projectiles, apply impulses and play sounds when invoked,
 * and dead or BRdead end it once via oneDead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WildHungerCont : MonoBehaviour
{
    /// <summary>
    /// Gate for all combat logic in Update; set by AGR or BR_AGR and cleared by both death paths.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Signed horizontal offset, hero x minus boss x, so a positive value means the hero is to the
    /// right. It is refreshed in the retreat, cooldown, rot, ROLL_CHECK and DMG paths, and
    /// FixedUpdate reads the last stored value rather than recomputing it.
    /// </summary>
    public float rangeToHero;
    public float speed;
    /// <summary>
    /// Set when the boss faces away from the hero; rotateTimer then counts a delay, 0.2 s while
    /// retreating and 0.4 s in cooldown, before the turn is applied.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    /// <summary>
    /// True when the body is rotated 180 degrees on Y, so transform.right points toward negative x;
    /// the projectile and impulse methods read it to pick a direction.
    /// </summary>
    public bool rotateLeft;
    public bool OnGround;
    /// <summary>
    /// Retreat state: the boss backs away for runBackDuration seconds, a value drawn between 0.4
    /// and 0.75 on the frame the retreat starts.
    /// </summary>
    bool runBack;
    float runBackDuration;

    public bool start;

    /// <summary>
    /// One timer shared by all four attacks and the retreat. Each resets it to 0 on finishing, and
    /// the retreat relies on that 0 to know it has just started.
    /// </summary>
    float attackTimer;

    bool attack_1;

    public GameObject bomb;

    bool attack_2;
    public GameObject bullet;
    public GameObject shotEffect;
    public Transform bulletSpawn;

    bool attack_3;

    bool attack_4;

    public GameObject bullets;

    /// <summary>
    /// cooldownDuration is redrawn between the two bounds after each use; Start scales the bounds
    /// by difficulty.
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    public float minCooldownDuration;
    public float maxCooldownDuration;
    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun. It is raised on the first frame the external flag is seen and
    /// lowered once that flag clears, so the entry sound and velocity stop run once per stun.
    /// </summary>
    bool stun;

    /// <summary>
    /// Hit reaction state set by DMG; Update counts it against dmgTakenDuration before resuming
    /// combat.
    /// </summary>
    public bool dmgTaken;
    float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, compared in DMG with a roll of 0 to 99, that a hit produces a reaction at
    /// all.
    /// </summary>
    public float dmgChance;

    public GameObject stones;
    public GameObject trans_1;
    public GameObject trans_2;
    public GameObject healthBarObj;

    EnemyStats enStats;

    public GameObject plotObject;
    public GameObject bossRoom;

    public GameObject bossRoomParent;
    /// <summary>
    /// Latches after dead or BRdead so the death path and every state branch stop running.
    /// </summary>
    bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip shotSound;
    public AudioClip whooshSound;
    public AudioClip screw;
    public AudioClip bulletsSpawnSound;
    public AudioClip rollSound;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;

    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    /// <summary>
    /// Each flag marks that its NG+ reinforcement has been spawned, so each one appears at most
    /// once per fight.
    /// </summary>
    bool en_1;
    bool en_2;
    bool en_3;

    /// <summary>
    /// Makes Update call BRdead instead of dead when health runs out; bossRushScript must then be
    /// set, which BR_AGR does.
    /// </summary>
    public bool bossRush;
    public GameObject bossRushScript;
    private void Start()
    {
        // Cached once; Update and every hook reach the hero through enStats, so EnemyStats must
        // sit on the same object.
        enStats = gameObject.GetComponent<EnemyStats>();

        // Генерируем время кулдауна от А до Б
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);


        // Difficulty 1 stretches both cooldown bounds to 130 percent, e.g. 2 and 4 s become 2.6
        // and 5.2 s. Difficulty 3 halves them and cuts dmgChance to 80 percent. The scaling runs
        // after the first cooldownDuration draw, so it applies from the next draw on.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = minCooldownDuration / 100 * 130;
            maxCooldownDuration=maxCooldownDuration / 100 * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = minCooldownDuration / 100 * 50;
            maxCooldownDuration=maxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }
    }

    private void Update()
    {
        // Health at or below zero triggers the matching death path; oneDead, set at its end, stops
        // the check from repeating.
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

        // On the first stunned frame, plays the hit sound and, only if grounded, stops any push or
        // roll; in the air the body keeps its velocity.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            
            stun = true;
        }


        if (dmgTaken && !oneDead)
        {
            // When the hit reaction has lasted dmgTakenDuration, a roll of 0 to 100 resumes with
            // attack_2 for values 0 to 40, 41 of 101, and with a cooldown otherwise.
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;

                gameObject.GetComponent<Animator>().SetBool("DmgTaken", false);

                int i = Random.Range(0, 101);
                if (i <=40 )
                {
                    attack_2 = true;
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // Every frame while stunned, the damage animation is forced and all attack, retreat,
        // cooldown and hit states with their timers are wiped. Combat therefore cannot resume
        // until the stun ends.
        if (stun && !oneDead)
        {
            //Даем анимацию стана
            gameObject.GetComponent<Animator>().SetBool("Idle", false);
            gameObject.GetComponent<Animator>().SetBool("Run", false);
            gameObject.GetComponent<Animator>().SetFloat("RunType", 0);
            gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
            gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
            gameObject.GetComponent<Animator>().SetFloat("Attack_2_Type", 0);
            gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
            gameObject.GetComponent<Animator>().SetBool("Attack_4", false);
            gameObject.GetComponent<Animator>().SetBool("DmgTaken", true);
            gameObject.GetComponent<Animator>().SetFloat("dType", 1);

            //Убираем текущие атаки и редкие действия
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            runBack = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            dmgTaken = false;
            dmgTakenTimer = 0;



            // Leaves the stun once EnemyStats no longer reports it and draws a fresh cooldown
            // length.
            if (!enStats.stun)
            {
                gameObject.GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;

                //Генерируем новый кулдаун, чтобы не бил сразу
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);



                // Values 0 to 65, 66 of 101, resume with attack_2; the rest start a cooldown.
                int i = Random.Range(0, 101);
                if (i <= 65)
                {
                    attack_2 = true;
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        if (agr && !oneDead && !stun)
        {
            if (!bossRush)
            {
                // In NG+ the boss calls one reinforcement each at 90, 60 and 30 percent of max
                // health. Each is created at the prefab's own position and parented under the
                // parent of Obj_1 in the hero's next-room links. With maxHealth 200 the thresholds
                // are 180, 120 and 60.
                if (PlayerPrefs.HasKey("NG+") && !en_1 && enStats.health <= (enStats.maxHealth / 100) * 90)
                {
                    GameObject ob = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    ob.SetActive(true);

                    en_1 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_2 && enStats.health <= (enStats.maxHealth / 100) * 60)
                {

                    GameObject ob = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    ob.SetActive(true);
                    en_2 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_3 && enStats.health <= (enStats.maxHealth / 100) * 30)
                {
                    GameObject ob = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    ob.SetActive(true);
                    en_3 = true;
                }

            }

            //Атаки
            if (attack_1)
            {
                // Each attack follows one timeline. Its animator bool is raised while attackTimer
                // is between 0.1 and 0.5 s, the boss returns to Idle at 2.1 s, and at 2.2 s the
                // next state is rolled and the boss turns to face the hero.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 2.10f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);

                }
                if (attackTimer >= 2.20f)
                {
                    attackTimer = 0;
                    attack_1 = false;

                    // Random.Range(1, 100) yields 1 to 99. Values 1 to 50 lead to a cooldown, 51
                    // to 79 (29 values) to a retreat, and 80 to 99 (20 values) to attack_2.
                    int i = Random.Range(1, 100);
                    if (i <= 50)
                    {
                        cooldown = true;
                    }
                    if ((i > 50)&&(i<80))
                    {
                        runBack = true;
                    }
                    if (i >= 80)
                    {
                        // attack_2 is checked below in this same frame, so the follow-up starts
                        // counting at once from the reset timer.
                        attack_2 = true;
                    }


                    rot();
                }
            }
            if (attack_2)
            {   
                // Same timeline as attack 1, but Idle is also cleared when the attack bool is
                // raised.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                    gameObject.GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 2.10f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);

                }
                if (attackTimer >= 2.20f)
                {
                    attackTimer = 0;
                    attack_2 = false;

                    rot();

                    // Random.Range(1, 75) yields 1 to 74. Values 1 to 50 give a cooldown and 51 to
                    // 74 a retreat, so attack_2 never chains into itself.
                    int i = Random.Range(1, 75);
                    if (i <= 50)
                    {
                        cooldown = true;
                    }
                    if (i > 50)
                    {
                        runBack = true;
                    }
                   

                    // Resets the variant that ROLL_CHECK may have switched to 1.
                    gameObject.GetComponent<Animator>().SetFloat("Attack_2_Type", 0);
                   
                }
            }
            if (attack_3)
            {   
                // Attack 3 runs a longer timeline: back to Idle at 3.9 s and finished at 4.0 s.
                // Its follow-up roll matches attack 1.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 3.90f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 4.00f)
                {
                    attackTimer = 0;
                    attack_3 = false;

                    int i = Random.Range(1, 100);
                    if (i <= 50)
                    {
                        cooldown = true;
                    }
                    if ((i > 50) && (i < 80))
                    {
                        runBack = true;
                    }
                    if (i >= 80)
                    {
                        attack_2 = true;
                    }


                    rot();
                }
            }
            if (attack_4)
            {   
                // Attack 4 uses the 2.1 and 2.2 s timeline and the same follow-up roll as attack
                // 1.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_4", true);
                }
                if (attackTimer >= 2.10f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_4", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.20f)
                {
                    attackTimer = 0;
                    attack_4 = false;

                    int i = Random.Range(1, 100);
                    if (i <= 50)
                    {
                        cooldown = true;
                    }
                    if ((i > 50) && (i < 80))
                    {
                        runBack = true;
                    }
                    if (i >= 80)
                    {
                        attack_2 = true;
                    }


                    rot();
                }
            }

            //Отходит назад
            if (runBack)
            {
                // attackTimer is 0 only on the retreat's first frame, so the duration is drawn
                // once per retreat.
                if (attackTimer <= 0)
                {
                    runBackDuration = Random.Range(0.4f, 0.75f);
                }

                gameObject.GetComponent<Animator>().SetBool("Idle", false);
                gameObject.GetComponent<Animator>().SetBool("Run", true);
                gameObject.GetComponent<Animator>().SetFloat("RunType", 1);

                //Проверка на всякий случай, если бос сдвинулся, а вертикальный скейл не переменился
                if (rotateReady)
                {
                    // Applies a pending turn after 0.2 s, facing the sign of the offset from the
                    // previous frame.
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

                // Recomputed after the turn check, so a turn decided this frame uses the previous
                // frame's offset.
                rangeToHero = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;


                //Поворачиваемся так, чтобы быть смотрящим в сторону героя, но при этом двигаться назад
                if (rangeToHero > 0 && rotateLeft && !rotateReady)
                {
                    // Facing left with the hero to the right, or the reverse below, arms the
                    // delayed turn. Since the retreat moves along minus transform.right, turning
                    // keeps it heading away from the hero.
                    rotateReady = true;
                }
                if (rangeToHero < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                attackTimer += Time.deltaTime;
                if (attackTimer >= runBackDuration)
                {
                    // After the retreat, the next action depends on distance. Within 17 units it
                    // is one of attacks 2, 3 or 4 at equal odds; between 17 and 50 one of attacks
                    // 1, 2 or 4; beyond 50 a cooldown that walks back in. An offset of -30, for
                    // example, falls in the middle band.
                    if (rangeToHero >= -17 && rangeToHero <= 17)
                    {
                        int i = Random.Range(1, 4);
                        if (i == 1)
                        {
                            attack_2 = true;
                        }
                        if (i == 2)
                        {
                            attack_3 = true;
                        }
                        if (i == 3)
                        {
                            attack_4 = true;
                        }
                    }

                    if (((rangeToHero >= -50 && rangeToHero < -17)) || ((rangeToHero <= 50 && rangeToHero > 17)))
                    {
                        int i = Random.Range(1, 4);
                        if (i == 1)
                        {
                            attack_1 = true;
                        }
                        if (i == 2)
                        {
                            attack_2 = true;
                        }
                        if (i == 3)
                        {
                            attack_4 = true;
                        }
                    }
                    

                    if (rangeToHero < -50 || rangeToHero > 50)
                    {
                        cooldown = true;
                    }


                    // The attack blocks sit above this one, so the chosen attack starts its
                    // timeline from 0 on the next frame, after rot has faced the hero.
                    gameObject.GetComponent<Animator>().SetBool("Run", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                    attackTimer = 0;
                    runBack = false;

                    rot();


                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);// Генерируем новое время, чтобы бос не ждал перед первой атакой
                }
            }
        }

        //Перезарядка
        if (cooldown && !oneDead && !stun)
        {
            //Проверка на всякий случай, если бос сдвинулся, а вертикальный скейл не переменился
            if (rotateReady)
            {
                // Same delayed turn as in the retreat, with a 0.4 s delay.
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

            rangeToHero = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            
            
            
            //Поворачиваемся так, чтобы быть смотрящим в сторону героя
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            // Runs only while the hero is more than 12 units away, the same distance FixedUpdate
            // uses to move, and stands Idle inside it.
            gameObject.GetComponent<Animator>().SetFloat("RunType", 0);

            if (rangeToHero < -12 || rangeToHero > 12)
            {
                gameObject.GetComponent<Animator>().SetBool("Idle", false);
                gameObject.GetComponent<Animator>().SetBool("Run", true);
            }
            else
            {
                gameObject.GetComponent<Animator>().SetBool("Idle", true);
                gameObject.GetComponent<Animator>().SetBool("Run", false);
            }


            // After cooldownDuration, the boss acts only if the hero is within 17 units. Rolls 1,
            // 2 and 3 give attacks 2, 3 and 4, and rolls 4 and 5 a retreat, so a retreat has 2 in
            // 5 odds.
            cooldownTimer += Time.deltaTime;
            if (cooldownTimer >= cooldownDuration)
            {
                if (rangeToHero >= -17 && rangeToHero <= 17)
                {
                    int i = Random.Range(1, 6);
                    if (i == 1)
                    {
                        attack_2 = true;
                    }
                    if (i == 2)
                    {
                        attack_3 = true;
                    }
                    if (i == 3)
                    {
                        attack_4 = true;
                    }
                    if (i>=4)
                    {
                        runBack = true;
                    }

                    rot();

                    cooldown = false;//Своевременно отключаем, чтобы в Фиксед перестал ходить
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = 0;

                    gameObject.GetComponent<Animator>().SetBool("Run", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                }
            }


            // A hero in the 17 to 50 band is engaged only after 1.75 times the cooldown, e.g. 3.5
            // s for a 2 s cooldown. Beyond 50 units neither branch fires, and the cooldown keeps
            // walking toward the hero.
            if(cooldownTimer >= cooldownDuration*1.75f)
            {
                if (((rangeToHero >= -50 && rangeToHero < -17)) || ((rangeToHero <= 50 && rangeToHero > 17)))
                {
                    int i = Random.Range(1, 4);
                    if (i == 1)
                    {
                        attack_1 = true;
                    }
                    if (i == 2)
                    {
                        attack_2 = true;
                    }
                    if (i == 3)
                    {
                        attack_4 = true;
                    }

                    rot();

                    cooldown = false;//Своевременно отключаем, чтобы в Фиксед перестал ходить
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = 0;
                    gameObject.GetComponent<Animator>().SetBool("Run", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                }
            }
        }
    }

    /// <summary>
    /// Moves by setting transform position directly. During cooldown the boss goes forward along
    /// transform.right at speed when more than 12 units away; during a retreat it goes backward at
    /// speed / 1.75, so a speed of 20 gives about 11.4 units per second.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead &&!stun)
        {
            if (cooldown)
            {
                if (rangeToHero < -12 || rangeToHero > 12)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }

            if (runBack)
            {
                transform.position += transform.right * (-speed / 1.75f) * Time.fixedDeltaTime;
            }

            
        }
    }

    /// <summary>
    /// Normal death. It disables combat and the health bar, completes the plot object, hides the
    /// boss room, opens the stones and shows both transitions. It also plays the hit and blood
    /// sounds, counts the kill, unlocks the bestiary entry and grants experience.
    /// </summary>
    void dead()
    {
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);

        plotObject.GetComponent<PlotObject>().isTrue= true;
        bossRoom.SetActive(false);

        stones.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);

        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

        // Silences the camera's music source and enables the trigger object for the music that
        // follows.
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        afterBossMusicTrigger.SetActive(true);
        gameObject.GetComponent<Animator>().SetBool("Idle", false);
        gameObject.GetComponent<Animator>().SetBool("Run", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_4", false);

        enStats.hero.GetComponent<HeroStats>().kills += 1;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // Russian, Belarusian and Ukrainian system languages get stateText on the bestiary button;
        // every other language gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else { enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText; }

        //Даем за убийство в 2 раза больше опыта если урона по боссу не было
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss)
        {
            // AGR resets damageOnBoss to false at fight start; when it is still false here, the
            // doubled amount below is given.
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }

        // oneDead is set last, after all effects, and keeps Update from calling this again.
        gameObject.GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death. It repeats the shutdown and sounds of dead but skips plot, exits, kills,
    /// bestiary and experience, and hands control to BossRushScr.TRANS with argument 11.
    /// </summary>
    void BRdead()
    {
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);

        bossRoom.SetActive(false);

        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        gameObject.GetComponent<Animator>().SetBool("Idle", false);
        gameObject.GetComponent<Animator>().SetBool("Run", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_4", false);

        bossRushScript.GetComponent<BossRushScr>().TRANS(11);
        
        gameObject.GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    public void DMG(int percent)
    {
        // Two independent integer rolls of 0 to 99 must both pass: one against percent from the
        // caller and one against dmgChance. With percent 30 and dmgChance 50 the odds are 31 in
        // 100 times 51 in 100, about 16 percent.
        float i = Random.Range(0, 100);

        float u = Random.Range(0, 100);
        if (percent >= i && dmgChance>=u)// Чтобы не было постоянного множества дамагов
        {
            // No reaction once health is gone or while stunned; the stun path clears the same
            // states itself.
            if (enStats.health > 0 && !enStats.stun)
            {
                //Отталкиваем немного
                rangeToHero = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                // Pushes the body away from the hero at dmgTakenPush; when both share the same x,
                // no push is set.
                if (rangeToHero > 0)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
                }
                if (rangeToHero < 0)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
                }

                enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);



                //Даем анимацию ранения
                gameObject.GetComponent<Animator>().SetBool("Idle", false);
                gameObject.GetComponent<Animator>().SetBool("Run", false);
                gameObject.GetComponent<Animator>().SetFloat("RunType",0);
                gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
                gameObject.GetComponent<Animator>().SetFloat("Attack_2_Type", 0);
                gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_4", false);
                gameObject.GetComponent<Animator>().SetBool("DmgTaken",true);
                gameObject.GetComponent<Animator>().SetFloat("dType", 0);

                //Убираем текущие атаки и редкие действия
                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                attack_4 = false;
                runBack = false;
                dmgTakenTimer = 0;
                cooldown = false;
                cooldownTimer = 0;
                attackTimer = 0;

                // With bounds of 2 and 4 s, the post-hit cooldown lands between 1 and 2 s.
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration)/2;//Генерируем новый кулдаун, чтобы подчеркнуть выход из ранения и  чтобы бос не атаковал сразу же, после того как забрали его ранообразный импульс

                dmgTaken = true;
            }
        }
    }

    /// <summary>
    /// Starts the normal fight once; the !agr guard keeps repeated calls from redoing it. It closes
    /// the exits with stones, hides the transitions, shows the health bar and enables physics. It
    /// also clears damageOnBoss for the experience bonus and swaps the camera clip to BossMusic,
    /// toggling the source off and on around the swap.
    /// </summary>
    public void AGR()
    {
        if(!agr) {agr = true; stones.SetActive(true); trans_1.SetActive(false); trans_2.SetActive(false); cooldown = true; healthBarObj.SetActive(true); gameObject.GetComponent<Rigidbody2D>().simulated = true; enStats.hero.GetComponent<HeroController>().damageOnBoss = false; enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false; enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic; enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled=true;}
    }
    /// <summary>
    /// Boss-rush start. It has no once-only guard and leaves stones and transitions alone, and it
    /// stores the caller's object that BRdead later uses for BossRushScr.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        agr = true;
        cooldown = true; healthBarObj.SetActive(true); gameObject.GetComponent<Rigidbody2D>().simulated = true; enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false; enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic; enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        bossRushScript = brScr;

    }

    /// <summary>
    /// Turns at once to face the hero, skipped after death. When the offset is exactly 0, the
    /// facing is left as it was.
    /// </summary>
    void rot()
    {
        if (!oneDead)
        {
            rangeToHero = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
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
    /// Throws five bombs from bulletSpawn, parented beside the boss room's parent object. Their
    /// horizontal speed bands are each 30 wide and shifted by 15, from 10..39 up to 70..99, and
    /// their upward speed runs from 0..24 up to 0..44, so they spread out in flight. Each bomb also
    /// gets a random animator speed and the hero references its damage and sound components need.
    /// </summary>
    public void AT_1_SHOT()
    {
        GameObject a = Instantiate(bomb, bulletSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject b = Instantiate(bomb, bulletSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject c = Instantiate(bomb, bulletSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject d = Instantiate(bomb, bulletSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject e = Instantiate(bomb, bulletSpawn.position, transform.rotation, bossRoomParent.transform.parent);

        a.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        b.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        c.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        d.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        e.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;

        a.GetComponent<playSoundEvent>().hero = enStats.hero;
        b.GetComponent<playSoundEvent>().hero = enStats.hero;
        c.GetComponent<playSoundEvent>().hero = enStats.hero;
        d.GetComponent<playSoundEvent>().hero = enStats.hero;
        e.GetComponent<playSoundEvent>().hero = enStats.hero;

        a.GetComponent<Animator>().SetFloat("speed",Random.Range(0f,1.1f));
        b.GetComponent<Animator>().SetFloat("speed", Random.Range(0f, 1.1f));
        c.GetComponent<Animator>().SetFloat("speed", Random.Range(0f, 1.1f));
        d.GetComponent<Animator>().SetFloat("speed", Random.Range(0f, 1.1f));
        e.GetComponent<Animator>().SetFloat("speed", Random.Range(0f, 1.1f));

        // The facing chooses between positive x speeds and the mirrored negative ones below.
        if (!rotateLeft)
        {
            a.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10, 40), Random.Range(0, 25));
            b.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(25, 55), Random.Range(0, 30));
            c.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(40, 70), Random.Range(0, 35));
            d.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(55, 85), Random.Range(0, 40));
            e.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(70, 100), Random.Range(0, 45));
        }
        else
        {
            a.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10, -40), Random.Range(0, 25));
            b.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-25, -55), Random.Range(0, 30));
            c.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-40, -70), Random.Range(0, 35));
            d.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-55, -85), Random.Range(0, 40));
            e.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-70, -100), Random.Range(0, 45));

        }

        Instantiate(shotEffect, bulletSpawn.position, bulletSpawn.rotation, bossRoomParent.transform.parent);
        enStats.hero.GetComponent<HeroController>().play(shotSound);
    }

    /// <summary>
    /// Picks a side at random, 1 or 2 from Random.Range(1, 3), faces it and sets a velocity of 72
    /// that way, regardless of where the hero is.
    /// </summary>
    public void ROLL()
    {
        int i = Random.Range(1, 3);
        if (i == 1) { transform.rotation = Quaternion.Euler(0, 0, 0); rotateLeft = false; gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(72, 0); }
        if (i == 2) { transform.rotation = Quaternion.Euler(0, 180, 0); rotateLeft = true;gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-72, 0);}

        enStats.hero.GetComponent<HeroController>().play(rollSound);
    }
    /// <summary>
    /// Faces the hero and sets Attack_2_Type to 0 within 15 units and to 1 beyond; attack 2 resets
    /// it to 0 when it finishes.
    /// </summary>
    public void ROLL_CHECK()
    {
        rot();

        rangeToHero = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rangeToHero >= -15 && rangeToHero <= 15)
        {
            gameObject.GetComponent<Animator>().SetFloat("Attack_2_Type", 0);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetFloat("Attack_2_Type", 1);
        }
    }

    /// <summary>
    /// Lunges forward at a velocity of 50 in the facing direction.
    /// </summary>
    public void AT_2_PUSH()
    {
        if (!rotateLeft) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(50, 0); }
        if (rotateLeft) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-50, 0); }
    }

    /// <summary>
    /// Fires one bullet along the current facing, with a muzzle effect and sound, and gives the
    /// bullet the hero reference its damage component needs.
    /// </summary>
    public void AT_2_SHOT()
    {
        GameObject a = Instantiate(bullet, bulletSpawn.position, transform.rotation,bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        Instantiate(shotEffect, bulletSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        enStats.hero.GetComponent<HeroController>().play(shotSound);
    }

    /// <summary>
    /// Leaps with velocity (86, 75), mirrored on x when facing left.
    /// </summary>
    public void AT_3_JUMP()
    {
        if (!rotateLeft) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(86, 75); }
        if (rotateLeft) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-86, 75); }
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }

    /// <summary>
    /// Fires with a fixed -90 degree Z rotation whatever the facing, and places the effect the same
    /// way.
    /// </summary>
    public void AT_3_SHOT()
    {
        GameObject a = Instantiate(bullet, bulletSpawn.position, Quaternion.Euler(0, 0, -90), bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        Instantiate(shotEffect, bulletSpawn.position, Quaternion.Euler(0, 0, -90), bossRoomParent.transform.parent);
        enStats.hero.GetComponent<HeroController>().play(shotSound);
    }

    /// <summary>
    /// Spawns the bullets object 45 units on the side opposite the boss's facing, at the boss's
    /// height.
    /// </summary>
    public void AT_4_SPAWN()
    {
        enStats.hero.GetComponent<HeroController>().play(bulletsSpawnSound);
        if (!rotateLeft) 
        {
            GameObject a = Instantiate(bullets, new Vector3(transform.position.x - 45, transform.position.y), transform.rotation, bossRoomParent.transform.parent);
            a.GetComponent<EnemyDamage>().hero = enStats.hero;
            a.GetComponent<playSoundEvent>().hero = enStats.hero;
        }
        else
        {
            GameObject a = Instantiate(bullets, new Vector3(transform.position.x + 45, transform.position.y), transform.rotation, bossRoomParent.transform.parent);
            a.GetComponent<EnemyDamage>().hero = enStats.hero;
            a.GetComponent<playSoundEvent>().hero = enStats.hero;
        }
    }

    /// <summary>
    /// Like every sound in this class, the clip plays through the hero's HeroController.play.
    /// </summary>
    public void WHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }
    public void SCREW()
    {
        enStats.hero.GetComponent<HeroController>().play(screw);
    }
    /// <summary>
    /// Halts the body only while OnGround, so an airborne jump or push keeps its momentum.
    /// </summary>
    public void STOPVELOCITY()
    {
        if (OnGround) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);}
    }
}
