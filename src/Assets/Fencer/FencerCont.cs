/*
 * Runs one enemy's fight behaviour as a flag-driven state machine. The flags attack_1, attack_2,
 * attack_3, runBack, cooldown, stun and dmgTaken decide which branch of Update runs each frame,
 * and FixedUpdate reads the same flags to move the transform. Update first handles death and hit
 * reactions, then the active attack or retreat timeline, then the cooldown phase, which tracks the
 * hero and picks the next action from horizontal distance and height. AGR must be called to start
 * the cycle. The parameterless public methods play sounds, set velocities or spawn the projectile,
 * and are not called from inside this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class FencerCont : MonoBehaviour
{
    /// <summary>
    /// Gates the attack and runBack block in Update; only AGR sets it and dead clears it, while the
    /// cooldown branch and FixedUpdate do not check it.
    /// </summary>
    public bool agr;

    public float speed;

    /// <summary>
    /// Signed horizontal offset, hero x minus own x, so positive means the hero is to the right;
    /// FixedUpdate moves on whatever value Update, rot, DMG or rollRot last stored here.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y; positive means the hero stands higher, and attacks are only chosen while
    /// it is between -2 and 4.
    /// </summary>
    public float heightToHero;
    /// <summary>
    /// Set when the facing disagrees with rangeToHero; the actual turn waits 0.2 s in runBack or
    /// 0.4 s in cooldown, so the enemy does not flip instantly when the hero crosses over.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    public bool rotateLeft;
    /// <summary>
    /// Shared by all three attacks and by runBack, and each of them resets it to 0 when it
    /// finishes, so two of these flags running at once would advance the same clock twice per
    /// frame.
    /// </summary>
    private float attackTimer;
    public bool attack_1;
    public bool attack_2;

    //Сила отталкивания при атаке 2 по оси X
    public float jumpX;
    //Сила подпрыгивания при атаке 2 по оси Y
    public float jumpY;

    //Проигрывается анимация с быстрым бегом до определенного момента
    public bool attack_3;

    //Отправка сюрикена во время анимации атаки 3
    public GameObject surik;

    //Точка с которой вылетит сюрик
    public Transform surikSpawn;

    public bool runBack;
    /// <summary>
    /// Rolled only while attackTimer is still 0, which is the first runBack frame.
    /// </summary>
    private float runBackDuration;

    public bool OnGround;

    private float cooldownTimer;
    private float cooldownDuration;
    public float MinCooldownDuration; //Границы длительности кулдауна
    public float MaxCooldownDuration;

    public bool cooldown;

    /// <summary>
    /// Local latch of enStats.stun, so the stun sound and velocity reset happen once on entry
    /// rather than every frame.
    /// </summary>
    private bool stun;
    private bool dmgTaken;
    private float dmgTakenTimer;

    //Продолжительность реакции атаки
    public float dmgTakenDuration;
    //Отбрасывание при ударе об врага
    public float dmgTakenPush;

    /// <summary>
    /// Percent chance in DMG that a hit causes a reaction, compared with a roll from 0 to 99.
    /// </summary>
    public float dmgChance;

    //Вероятность выпадения трофеев
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Compared with a roll from 0 to 100 inclusive, so for example 30 drops on 31 of 101 outcomes.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    private GameObject room;
    /// <summary>
    /// Set last in dead; blocks a second dead call and switches off nearly every other branch.
    /// </summary>
    private bool oneDead;

    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip jumpSound;
    public AudioClip tinkle;
    public AudioClip surikSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    /// <summary>
    /// Scales the cooldown limits once per Start by the stored difficulty: with Diff 1 a 2–4 s
    /// range becomes 2.6–5.2 s, with Diff 3 it becomes 1–2 s and a dmgChance of 50 becomes 40, and
    /// any other value leaves them as set in the inspector.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // Needs enStats.hero and its nextRoomObjects chain assigned before Start, otherwise this
        // throws; room later parents drops and shurikens.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100f) * 130f;
            MaxCooldownDuration = (MaxCooldownDuration / 100f) * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100f) * 50f;
            MaxCooldownDuration = (MaxCooldownDuration / 100f) * 50f;
            dmgChance = (dmgChance / 100f) * 80f;
        }
        // The float overload of Random.Range can return either bound.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

    }

    // Update is called once per frame
    void Update()
    {
        //ПРИ ГЛАВУ
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }
        // Reacts only on the frame enStats.stun turns on; horizontal and vertical velocity are
        // zeroed only if grounded, so an airborne enemy keeps falling.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }
        // Ends the DMG reaction after dmgTakenDuration; s runs 1 to 100, so values 1–40 give a 40%
        // chance of going straight into the shuriken attack, otherwise back to cooldown.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                int s = Random.Range(1, 101);
                if (s <= 40)
                {
                    attack_3 = true;
                }
                else
                {
                    cooldown = true;
                }

            }
        }
        // While stunned, every frame forces the hurt animation with dType 1 and wipes all action
        // flags and timers, so nothing resumes mid-attack after the stun.
        if (stun && !oneDead)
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
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;
            dmgTaken = false;
            dmgTakenTimer = 0;
            // The stun ends when EnemyStats clears its flag; recovery uses the same 40/60 split as
            // the damage reaction.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                int s = Random.Range(1, 101);
                if (s <= 40)
                {
                    attack_3 = true;
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        //ПОДСМАТРИВАЕТ ЗА ГЛАВОМ
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            //АТАКИ
            //РЕЙДЖ
            if (attack_1)
            {
                // Attack 1 timeline: the animator bool is raised during 0.1–0.5 s, idle returns at
                // 2.9 s, and at 3.1 s the attack ends in cooldown facing the hero.
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 2.9)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.1)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                    rot();

                }

            }
            //ЛЕТЯЩАЯ АТАКА
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                // Landing to idle waits for OnGround, but the attack ends at 2.6 s whether or not
                // the enemy has landed.
                if (attackTimer>=2.4 && OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.6)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
            //ДАЛЬНЯЯ АТАКА
            if (attack_3)
            {
                // During 0.1–0.68 s of this timer FixedUpdate also dashes the enemy forward; the
                // attack itself ends at 2.4 s.
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 2.1 && OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.4)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    cooldown = true;
                    rot();

                }
            }
            //ПОДБЕГАНИЕ
            if (runBack)
            {
                // attackTimer is 0 only on the first runBack frame, since it grows below, so the
                // duration is picked once per retreat.
                if (attackTimer<=0)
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
                    // RunType 1 selects the retreat run variant; the cooldown branch sets it back
                    // to 0.
                    GetComponent<Animator>().SetFloat("RunType", 1);

                if (rotateReady)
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

                    heightToHero = (GetComponent<EnemyStats>().hero.transform.position.y) - (transform.position.y);

                    // An offset of exactly 0 never requests a turn, so the current facing is kept.
                    if (rangeToHero > 0 && rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    if (rangeToHero < 0 && !rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    attackTimer += Time.deltaTime;

                    // When the retreat time is up the next action is picked by distance, but only
                    // when grounded and with the hero within the attack height window; otherwise
                    // it falls back to cooldown.
                    if (attackTimer >= runBackDuration)
                    {
                        if ((OnGround && heightToHero > -2 && heightToHero < 4) && OnGround)
                        {
                            if (rangeToHero >= -16 && rangeToHero <= 16)
                            {
                                //В этом случае враг может выбрать как обычную атаку так и дальнюю с сюрикеном
                                int attackRand = Random.Range(1, 4);
                                 if (attackRand == 1)
                                 {
                                     attack_1 = true;
                                 }
                                 if (attackRand == 2)
                                 {
                                     attack_2 = true;
                                 }
                                 if (attackRand == 3)
                                 {
                                     attack_3 = true;
                                 }

                            }
                            // Between 16 and 35 units away, on either side, only the ranged attack
                            // is used.
                            if ((rangeToHero>=-35 && rangeToHero<-16) || (rangeToHero <= 35 && rangeToHero > 16))
                            {
                                //В этом случае только дальняя атака
                                    attack_3 = true;
                            }
                            if (rangeToHero<-35 || rangeToHero > 35)
                            {
                                //когда главу слишком далеко от противника враг не торопиться и снова начинает подбегание
                                    cooldown = true;
                            }
                        }
                        else
                        {
                            cooldown = true;
                        }
                    // Runs for every outcome above, so the retreat animations are cleared and the
                    // enemy snaps to face the hero before the chosen attack starts.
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

        // The cooldown phase both approaches and keeps timing; the run and idle choices below
        // decide the animation, while FixedUpdate applies the matching movement using the same
        // distance thresholds.
        if (cooldown && !oneDead && !stun)
        {
            GetComponent<Animator>().SetFloat("RunType",0);

            if (rotateReady)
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

            heightToHero = (GetComponent<EnemyStats>().hero.transform.position.y) - (transform.position.y);

            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }


            // Keeps counting in every distance band; it is zeroed only when an action is chosen, a
            // stun runs, or DMG seeds it.
            cooldownTimer += Time.deltaTime;
            if (rangeToHero < -9 || rangeToHero > 9)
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
            // Within 9 units the enemy stops only if the height difference is between -1 and 4;
            // otherwise it keeps running, which matches the FixedUpdate rule.
            if (rangeToHero >= -9 && rangeToHero <= 9)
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

            // Close range after one full cooldown: the roll covers 1 to 4, so each attack and the
            // retreat get 25%, and the phase ends with the enemy facing the hero.
            if (rangeToHero >= -16 && rangeToHero <= 16 && cooldownTimer>=cooldownDuration && (heightToHero > -2 && heightToHero < 4) && OnGround)
            {
                int attackRand = Random.Range(1, 5);
                if (attackRand==1)
                {
                    attack_1 = true;
                }
                if (attackRand == 2)
                {
                    attack_2 = true;
                }
                if (attackRand == 3)
                {
                    attack_3 = true;
                }
                if (attackRand == 4)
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
            // Mid range waits twice as long, for example 6 s for a 3 s cooldownDuration. Beyond 35
            // units nothing is chosen and the enemy just keeps running toward the hero.
            if ((rangeToHero >= -35 && rangeToHero < -16) || (rangeToHero <= 35 && rangeToHero > 16))
            {
                if (cooldownTimer >= (cooldownDuration*2) && (heightToHero > -2 && heightToHero < 4) && OnGround)
                {
                    attack_3 = true;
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
    /// transform.right points the way the enemy faces, because a facing of 180 degrees around y
    /// flips it, so positive speed moves toward the facing side.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown &&!stun && !dmgTaken)
        {

            if (rangeToHero < -9 || rangeToHero > 9)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -9 && rangeToHero <= 9)
            {
                if (heightToHero < -1 || heightToHero > 4)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
        if (!oneDead && runBack && !stun && !dmgTaken)
        {
            // The retreat backs away against the facing at a reduced speed, for example 10 becomes
            // about 5.71 units per second.
            transform.position += transform.right * (-speed/1.75f) * Time.fixedDeltaTime;
        }
        // The forward dash of attack 3 uses attackTimer from Update, so it lasts about 0.58 s at
        // 1.75 times speed.
        if (!oneDead && attack_3 && !stun && !dmgTaken && attackTimer>=0.1 && attackTimer<=0.68)
        {
            transform.position += transform.right * (speed*1.75f) * Time.fixedDeltaTime;
        }

    }

    /// <summary>
    /// Runs once per death. It saves 1 under the enemy's key in PlayerPrefs, notifies the fight
    /// zone if one is linked, and clears the animator. It then credits the hero with a kill and
    /// experience, opens and labels the bestiary entry, and may spawn a trophy.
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
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        enStats.hero.GetComponent<HeroStats>().kills++;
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
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        int inE = Random.Range(0, 101);

        // chanceToDrop 0 still drops when the roll is 0, and 100 or more always drops.
        if (chanceToDrop>= inE)
        {
            int trophyMinMax;
            // The int overload returns 0 or 1, so each trophy is equally likely and at most one
            // spawns.
            trophyMinMax = Random.Range(0, 2);
            if (trophyMinMax == 0)
            {
                // Spawned 4 units above the body under the parent of the current room object,
                // which is why roomUpdate must keep room current.
                GameObject drop = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_1;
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
            if (trophyMinMax == 1)
            {
                GameObject drop = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_2;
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

        // oneDead is set after all the bookkeeping, so Update stops calling dead from the next
        // frame.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }
    /// <summary>
    /// Repeated calls do nothing; the first one starts the cycle in cooldown, facing the hero.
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
    /// Turns at once with no delay, unlike the timed turns in Update; an offset of exactly 0 keeps
    /// the current facing.
    /// </summary>
    void rot()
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
    /// Two independent int rolls from 0 to 99: percent must reach the first, so 100 always passes
    /// and 0 passes only on a roll of 0, and dmgChance must reach the second. Dead or stunned
    /// enemies ignore the hit.
    /// </summary>
    public void DMG(int percent)
    {
        float dmgRand = Random.Range(0, 100);
        float dmgChanc = Random.Range(0, 100);
        if (percent >= dmgRand && dmgChance>=dmgChanc && enStats.health > 0 && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            // The knockback velocity points away from the hero and replaces the whole velocity,
            // including its vertical part.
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
            attackTimer = 0;
            runBack = false;
            cooldown = false;
            // Seeds the next cooldown with a head start: a 3 s cooldownDuration starts the timer
            // at 1.2 s. The reaction end does not reset this timer, so the head start carries into
            // the following cooldown.
            cooldownTimer = cooldownDuration / 2.5f;
            dmgTaken = true;
        }
    }
    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }
    /// <summary>
    /// Sets the velocity to 40 toward the facing side and zeroes its vertical part; PUSH_2 does the
    /// same with 55.
    /// </summary>
    public void PUSH_1()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(40, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-40, 0);
        }
    }
    public void PUSH_2()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(55, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-55, 0);
        }
    }
    /// <summary>
    /// Jumps forward along the facing with the inspector values; jumpY stays upward on both sides.
    /// </summary>
    public void AT_2_JUMP()
    {
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(jumpX, jumpY);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-jumpX, jumpY);
        }
    }

    /// <summary>
    /// If the hero's ice flag is on, attack 1 is cut short and turned into a retreat. Zeroing
    /// attackTimer makes runBack roll a fresh duration on its next frame.
    /// </summary>
    public void at_2_ice()
    {
        if (enStats.hero.GetComponent<HeroController>().ice)
        {
            GetComponent<Animator>().SetBool("Attack_1", false);
            attackTimer = 0;
            attack_1 = false;
            runBack = true;
            rot();
        }
    }
    /// <summary>
    /// Within 22 units the facing is a coin flip, since the roll gives 1 or 2; farther away it
    /// simply faces the hero through rot.
    /// </summary>
    public void rollRot()
    {
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rangeToHero>= -22 && rangeToHero<=22)
        {
            int ran = Random.Range(1, 3);
            if (ran == 1)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
        }
        else
        {
            rot();
        }
    }
    public void JUMPSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }
    public void TINKLESOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(tinkle);
    }
    public void INSTSURIK()
    {
        // The shuriken takes the enemy's rotation, so it inherits the facing, and it is told the
        // hero so EnemyDamage has a target.
        GameObject surK = Instantiate(surik, surikSpawn.position, transform.rotation, room.transform.parent);
        surK.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(surikSound);
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    /// <summary>
    /// Re-reads the same chain as Start; unless this is called after the hero's nextRoomObjects
    /// changes, drops and shurikens keep being parented under the previous room's parent.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }

}
