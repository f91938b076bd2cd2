/*
 * Drives a boss fight as a per-frame state machine and then plays the scripted scenes that follow
 * it. AGR or BR_AGR starts the fight in the cooldown state. In that state the boss walks toward
 * the hero and, once its timer expires within 50 units, picks one of five attacks or a back-off
 * run. Each attack ends in cooldown or a back-off run, and a back-off run ends in an attack or
 * cooldown. Update advances these states and FixedUpdate moves the body, both reading the shared
 * rangeToHero, facing flags and state booleans. Hits arrive through DMG, stun through the
 * EnemyStats flag, zero health leads to dead or BRdead, and TOCLIFF and Titles start timed
 * cutscene steps that Update plays out.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoriatRuneCont : MonoBehaviour
{
    public bool agr; // Идёт бой
    /// <summary>
    /// Hero x minus boss x, refreshed before each use; positive means the hero is to the right.
    /// FixedUpdate reads whatever value Update last stored.
    /// </summary>
    public float rangeToHero;// Расстояние до игрока
    public float speed;// Скорость движения

    /// <summary>
    /// Set when the hero has crossed to the side the boss is not facing. The turn then happens
    /// after a short delay counted by rotateTimer: 0.2 s while running back, 0.4 s in cooldown.
    /// </summary>
    private bool rotateReady; // Выполнена ли готовность к повороту
    private float rotateTimer; // Таймер поворота
    /// <summary>
    /// True when the boss has Y rotation 180. It is compared with the sign of rangeToHero to detect
    /// that a turn is needed.
    /// </summary>
    public bool rotateLeft;// Повёрнут ли влево
    public bool OnGround;//На земле ли
    /// <summary>
    /// Retreat state: FixedUpdate moves the boss backward along its facing. It ends after
    /// runBackDuration with an attack or a return to cooldown.
    /// </summary>
    private bool runBack;// Бежит назад
    private float runBackDuration;// Длительность отскока назад
    public bool start;// Начало боя
    /// <summary>
    /// Shared by every attack state and by the run-back state. Each resets it to zero when it ends,
    /// and the run-back state relies on that zero to roll its duration on its first frame.
    /// </summary>
    private float attackTimer;// Таймер атаки
    private bool attack_1;// Атака 1
    public GameObject fireball;// префаб
    public Transform fireballSpawn;// точка спавна
    private bool attack_2; // Атака 2
    public GameObject laserMissile;// префаб
    public Transform laserMissileSpawn;// точка спавна
    private bool attack_3; // Атака 3
    public GameObject lightning;// префаб
    public Transform lightningSpawn;// точка спавна
    private bool attack_4; // Атака 4
    public GameObject cloud;// префаб
    private bool attack_5; // Атака 5
    public GameObject earthballs;// префаб
    private float cooldownTimer;// Кулдаун таймер
    private float cooldownDuration;// Длительность кулдауна
    public float minCooldownDuration; // Минимальный кулдаун
    public float maxCooldownDuration; // Максимальный кулдаун
    /// <summary>
    /// Approach state: the boss walks toward the hero until within 14 units. It picks its next move
    /// once cooldownTimer reaches cooldownDuration.
    /// </summary>
    public bool cooldown; // Кулдаун
    /// <summary>
    /// Local latch of EnemyStats.stun. While set, Update clears every other state each frame, and
    /// the clear-down runs once the external flag drops.
    /// </summary>
    private bool stun; // Оглушён
    public bool dmgTaken; // Получил урон
    private float dmgTakenTimer;// Сколько долго не может двигатся после урона
    public float dmgTakenDuration;// Сколько долго не может двигатся после урона
    public float dmgTakenPush;// на сколько отбрасывает
    public float dmgChance;// Шанс харда
    public GameObject healthBarObj;// Объект бара хп
    private EnemyStats enStats;// Статы 
    public GameObject bossRoom;// Вся комната
    public GameObject bossRoomParent;// Аутпут префабов
    /// <summary>
    /// Set by dead or BRdead. From then on it blocks the death check, stun handling, all AI states,
    /// movement and rot.
    /// </summary>
    private bool oneDead;// Первая смерть
    /// <summary>
    /// Runs the post-death scene timeline in Update, measured by aftDeadTimer.
    /// </summary>
    private bool aftDead;// Вторая смерть
    private float aftDeadTimer;// Таймер вставок
    public GameObject blackBack; // Чёрный фон
    public Transform heroPos; // Позиция на локации 5
    public GameObject Moriat;// Морят
    public GameObject dialogue;// Диалог
    public GameObject extractorAftDead; // Обьект локации 5

    public GameObject cliffDialog; // Диалог обрыва
    private bool toCliff;// Переезд к обрыву
    private float cliffTimer;// Таймер обрыва
    public Transform cliffPos; // Позиция наблюдателей
    public GameObject cliffMoriat; // Морят на обрыве
    public GameObject currentSkybox; // Активный скайбокс
    public GameObject loc_4_Skybox; // Скайбокс последней локации
    public GameObject moriatPlot; // Сюжет - победа над Мориатом

    [Header("ЗВУКИ")]
    public AudioClip whooshSound; // фшшшш
    public AudioClip jumpSound;
    public AudioClip laserSpawn;
    public AudioClip lghtStart;
    public AudioClip lghtSpawn;
    public AudioClip bloodStart;
    public AudioClip earthStart;
    public AudioClip backDashSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    public AudioClip BossMusic;
    public AudioClip MenuMusic;

    // Концовка -------------------------------------------------------------
    public GameObject titles; // титры
    private bool titl; // начались ли титры
    private float titlTimer; // сколько прошло после копье увезли
    public GameObject savePoint_3; // САВ ПОИНТ 3
    public GameObject confirm; // Подтверждение пропуска мира 3
    public GameObject nonNGok; // nong-объекты
    public GameObject NGok; // ng-объекты
    // Ходки-----------------------------------------------------
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    /// <summary>
    /// Each flag lets its NG+ extra enemy spawn at most once per fight instance.
    /// </summary>
    private bool en_1;
    private bool en_2;
    private bool en_3;
    // Босс-раш
    public bool bossRush; // Если в босс-раше
    /// <summary>
    /// Boss-rush controller supplied by BR_AGR; BRdead calls into it.
    /// </summary>
    public GameObject bossRushScript;

    void Start()
    {
        enStats = GetComponent<EnemyStats>(); // Статы 
        // The first cooldown is drawn here, before the difficulty scaling below, so only later
        // draws use the scaled range.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            // Difficulty 1 stretches the cooldown range by 30%, e.g. a range of 2–4 s becomes
            // 2.6–5.2 s.
            minCooldownDuration = (minCooldownDuration / 100) * 130; // Минимальный кулдаун 
            maxCooldownDuration = (maxCooldownDuration / 100) * 130; // Максимальный кулдаун 
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            // Difficulty 3 halves the cooldown range and cuts the stagger chance to 80% of its
            // value, e.g. dmgChance 50 becomes 40.
            minCooldownDuration = (minCooldownDuration / 100) * 50; // Минимальный кулдаун 
            maxCooldownDuration = (maxCooldownDuration / 100) * 50; // Максимальный кулдаун 
            dmgChance = (dmgChance / 100) * 80; // Шанс харда
        }
    }
    void Update()
    {
        // Post-death scene. Each step tests with >= and keeps running every frame until the
        // timeline stops at 10 s, so later frames reapply earlier steps. For example, at 8 s the
        // hero is still pinned to heroPos and the 6.5 s and 7 s animator flags are set again.
        if (aftDead)
        {
            aftDeadTimer += Time.deltaTime;
            // From 0.75 s on, the hero's control, roll and menus are switched off every frame, and
            // the hero is turned to face the boss. A hero to the right (positive range) gets Y
            // rotation 180.
            if (aftDeadTimer >= 0.75f)
            {
                enStats.hero.GetComponent<HeroController>().cancelMoveSneak();
                enStats.hero.GetComponent<HeroController>().ControlOn = false;
                enStats.hero.GetComponent<HeroController>().RollOff();
                enStats.hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero > 0)
                {
                    enStats.hero.transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                if (rangeToHero < 0)
                {
                    enStats.hero.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
            }
            // Between 2 and 4 s the hero's animator switches from Extractor_2 to Extractor_3; at
            // 6.5 s the two are swapped back.
            if (aftDeadTimer >= 2 && aftDeadTimer < 4)
            {

                enStats.hero.GetComponent<Animator>().SetBool("Extractor_2", false);
                enStats.hero.GetComponent<Animator>().SetBool("Extractor_3", true);
            }
            if (aftDeadTimer >= 3.5f)
            {
                blackBack.GetComponent<Animator>().SetBool("On", true);
            }
            // While the black fade covers the screen (on at 3.5 s, off at 5 s), the location
            // object is shown and the hero is moved to heroPos. The camera follows to the hero's
            // follow point at z -42.
            if (aftDeadTimer >= 4.25f)
            {
                extractorAftDead.SetActive(true);
                enStats.hero.transform.position = heroPos.position;
                enStats.hero.GetComponent<HeroController>().cam.transform.position = new Vector3(enStats.hero.GetComponent<HeroController>().camFollowTransform.position.x,
                                                                                                                                                                                                                                                                                                                                        enStats.hero.GetComponent<HeroController>().camFollowTransform.position.y, -42);
            }
            if (aftDeadTimer >= 5)
            {
                blackBack.GetComponent<Animator>().SetBool("On", false);
            }
            if (aftDeadTimer >= 6.5f)
            {
                enStats.hero.GetComponent<Animator>().SetBool("Extractor_3", false);
                enStats.hero.GetComponent<Animator>().SetBool("Extractor_2", true);
            }
            if (aftDeadTimer >= 7)
            {
                Moriat.GetComponent<Animator>().SetBool("Extract", false);
                Moriat.GetComponent<Animator>().SetBool("AfterExtract", true);
            }
            // Ends the timeline by handing over to the dialogue object.
            if (aftDeadTimer >= 10f)
            {
                dialogue.SetActive(true);
                aftDead = false;
            }
        }
        // Cliff transition begun by TOCLIFF, which already turned the fade on. At 1 s the camera
        // stops following and is parked at cliffPos, at 2 s the fade lifts, and at 4 s the cliff
        // dialogue appears and the timeline stops.
        if (toCliff)
        {
            cliffTimer += Time.deltaTime;
            if (cliffTimer >= 1f)
            {
                enStats.hero.GetComponent<HeroController>().camFollow = false;
                enStats.hero.GetComponent<HeroController>().camFollowObject.transform.position = cliffPos.position;
                enStats.hero.GetComponent<HeroController>().cam.transform.position = new Vector3(cliffPos.position.x, cliffPos.position.y, -42);
            }
            if (cliffTimer >= 2f)
            {
                blackBack.GetComponent<Animator>().SetBool("On", false);
            }
            if (cliffTimer >= 4)
            {
                cliffDialog.SetActive(true);
                toCliff = false;
            }
        }
        // Seven seconds after Titles, this saves at save point 3, records the BossRush preference,
        // shows the confirm object and plays the help sound, once.
        if (titl)
        {
            titlTimer += Time.deltaTime;
            if (titlTimer >= 7)
            {
                savePoint_3.GetComponent<SavePoint>().save(false);
                PlayerPrefs.SetInt("BossRush", 1);
                confirm.SetActive(true);
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().helpSound);
                titl = false;
            }
        }
        // Runs once, since both death paths set oneDead. bossRush selects the boss-rush variant,
        // which skips the story rewards and the scene.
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
        // Entry into stun, caught on the first frame EnemyStats.stun is set. A grounded boss has
        // its velocity zeroed; an airborne one keeps it.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }
        // Stagger recovery after DMG. After dmgTakenDuration the hit animation ends and the boss
        // returns to cooldown, using the halved cooldownDuration that DMG chose.
        if (dmgTaken)
        {
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0f;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldown = true;
            }
        }
        // Applied on every stunned frame so that no state or timer survives the stun. Once
        // EnemyStats.stun clears, the boss resumes in cooldown with a fresh duration.
        if (stun && !oneDead)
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
            attackTimer = 0f;
            cooldown = false;
            cooldownTimer = 0f;
            dmgTaken = false;
            dmgTakenTimer = 0f;
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldown = true;
            }
        }
        if (agr && !oneDead && !stun)
        {
            if (!bossRush)
            {
                // NG+ only: extra enemies appear at 90%, 60% and 30% of max health, e.g. with
                // maxHealth 1000 the first comes at 900 or less. They are parented next to Obj_1
                // of the hero's next-room links.
                if (PlayerPrefs.HasKey("NG+") && en_1 == false && enStats.health <= (enStats.maxHealth / 100) * 90)
                {
                    GameObject x = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity,
                        enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
                    x.SetActive(true);
                    en_1 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && en_2 == false && enStats.health <= (enStats.maxHealth / 100) * 60)
                {
                    GameObject x = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity,
                        enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
                    x.SetActive(true);
                    en_2 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && en_3 == false && enStats.health <= (enStats.maxHealth / 100) * 30)
                {
                    GameObject x = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity,
                        enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
                    x.SetActive(true);
                    en_3 = true;
                }
            }
            // Every attack state follows one pattern. The animator bool is set between 0.1 and 0.5
            // s and dropped to Idle shortly before the end. At the end a roll of 1–100 sends the
            // boss to cooldown (1–65, 65%) or a back-off run (66–100, 35%), and rot then faces the
            // hero. Attack 1 ends at 2 s.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 1.85f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2f)
                {
                    attackTimer = 0f;
                    attack_1 = false;
                    int i = Random.Range(1, 101);
                    if (i <= 65)
                    {
                        cooldown = true;
                    }
                    if (i > 65)
                    {
                        runBack = true;
                    }
                    rot();
                }
            }
            // Attack 2 lasts 4.25 s, the longest of the five.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 4.1f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 4.25f)
                {
                    attackTimer = 0f;
                    attack_2 = false;
                    int i = Random.Range(1, 101);
                    if (i <= 65)
                    {
                        cooldown = true;
                    }
                    if (i > 65)
                    {
                        runBack = true;
                    }
                    rot();
                }
            }
            // Attack 3 ends at 2.75 s.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 2.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.75f)
                {
                    attackTimer = 0f;
                    attack_3 = false;
                    int i = Random.Range(1, 101);
                    if (i <= 65)
                    {
                        cooldown = true;
                    }
                    if (i > 65)
                    {
                        runBack = true;
                    }
                    rot();
                }
            }
            // Attack 4 drops its animation at 2.5 s, but the state lasts until 3.75 s, leaving
            // 1.25 s of idle.
            if (attack_4)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                }
                if (attackTimer >= 2.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.75f)
                {
                    attackTimer = 0f;
                    attack_4 = false;
                    int i = Random.Range(1, 101);
                    if (i <= 65)
                    {
                        cooldown = true;
                    }
                    if (i > 65)
                    {
                        runBack = true;
                    }
                    rot();
                }
            }
            // Attack 5 ends at 2.65 s.
            if (attack_5)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_5", true);
                }
                if (attackTimer >= 2.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_5", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.65f)
                {
                    attackTimer = 0f;
                    attack_5 = false;
                    int i = Random.Range(1, 101);
                    if (i <= 65)
                    {
                        cooldown = true;
                    }
                    if (i > 65)
                    {
                        runBack = true;
                    }
                    rot();
                }
            }
            // Runs in the same frame an attack hands over, after that attack's block has zeroed
            // attackTimer.
            if (runBack)
            {
                // attackTimer is zero only on the first run-back frame, so the duration is rolled
                // once, between 0.4 and 0.75 s.
                if (attackTimer <= 0f)
                {
                    runBackDuration = Random.Range(0.4f, 0.75f);
                }
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetFloat("RunType", 1);
                // Delayed turn: it uses rangeToHero from the previous frame and flips only after
                // the 0.2 s timer passes. The boss therefore keeps facing one way briefly after
                // the hero crosses over.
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
                attackTimer += Time.deltaTime;
                // At the end of the run, a hero within 50 units gets one of the five attacks with
                // equal chance, since Random.Range(1, 6) yields 1–5. A farther hero sends the boss
                // back to cooldown.
                if (attackTimer >= runBackDuration)
                {
                    if (rangeToHero >= -50 && rangeToHero <= 50)
                    {
                        int i = Random.Range(1, 6);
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
                            attack_3 = true;
                        }
                        if (i == 4)
                        {
                            attack_4 = true;
                        }
                        if (i == 5)
                        {
                            attack_5 = true;
                        }
                    }
                    if (rangeToHero < -50 || rangeToHero > 50)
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
        if (cooldown && !oneDead && !stun)
        {
            // Same delayed turn as in the run-back state, but with a 0.4 s delay.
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
            GetComponent<Animator>().SetFloat("RunType", 0);
            // 14 units is the stopping distance shared with FixedUpdate. Beyond it the Run
            // animation plays while FixedUpdate walks forward; within it the boss idles.
            if (rangeToHero < -14 || rangeToHero > 14)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
            }
            else
            {
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("Run", false);
            }
            cooldownTimer += Time.deltaTime;
            // If the hero is beyond 50 units when the timer expires, the timer keeps growing. The
            // pick then happens on the first frame the hero comes within range.
            if (cooldownTimer >= cooldownDuration && rangeToHero >= -50 && rangeToHero <= 50)
            {
                // Random.Range(1, 8) gives 1–7: each attack has a 1/7 chance, and a back-off run
                // gets 2/7 (6 or 7).
                int i = Random.Range(1, 8);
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
                    attack_3 = true;
                }
                if (i == 4)
                {
                    attack_4 = true;
                }
                if( i == 5)
                {
                    attack_5 = true;
                }
                if(i >= 6)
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
        }
    }

    /// <summary>
    /// Applies the movement chosen in Update by moving the transform directly, not through
    /// Rigidbody2D velocity. Velocity pushes from DMG or the AT_2 methods run alongside it.
    /// </summary>
    void FixedUpdate()
    {
        if(!oneDead && !stun)
        {
            if (cooldown)
            {
                if (rangeToHero < -14 || rangeToHero > 14)
                {
                    // transform.right follows the Y rotation, so this walks the way the boss
                    // faces, which rot and the delayed turn keep toward the hero. speed is in
                    // units per second.
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
            if (runBack)
            {
                // Negative speed moves the boss backward, away from the hero it is facing.
                transform.position += transform.right * -speed * Time.fixedDeltaTime;
            }
        }
    }
    /// <summary>
    /// Story death: ends the fight, grants rewards, unlocks the bestiary entry and starts the
    /// post-death timeline through aftDead. Clearing stun and agr and setting oneDead stops every
    /// AI branch in Update and FixedUpdate.
    /// </summary>
    private void dead()
    {
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        // In NG+ the non-NG+ object group is swapped for the NG+ one.
        if (PlayerPrefs.HasKey("NG+"))
        {
            nonNGok.SetActive(false);
            NGok.SetActive(true);
        }
        enStats.hero.GetComponent<HeroController>().UnDead = true;
        enStats.hero.GetComponent<HeroStats>().DebuffOff(false);
        moriatPlot.GetComponent<PlotObject>().isTrue = true;
        // Смерть
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        // Disabling the camera's AudioSource stops the boss music that AGR started.
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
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
        // Russian, Ukrainian and Belarusian system languages get stateText; any other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Ukrainian ||
            Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text =
                enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text =
                enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        // AGR clears damageOnBoss at fight start. If it is still false here the reward doubles,
        // e.g. giveExp 500 yields 1000.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss == true)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }
        GetComponent<Animator>().SetBool("Dead", true);
        aftDead = true;
        oneDead = true;
    }
    /// <summary>
    /// Boss-rush death: the same shutdown, sounds and animation as dead, but with no NG+ swap, plot
    /// flag, kill count, bestiary, experience or post-death scene. It hands control to the script
    /// from BR_AGR through TRANS(12).
    /// </summary>
    private void BRdead()
    {
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        enStats.hero.GetComponent<HeroController>().UnDead = true;
        enStats.hero.GetComponent<HeroStats>().DebuffOff(false);
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Attack_5", false);
        GetComponent<Animator>().SetBool("Dead", true);
        bossRushScript.GetComponent<BossRushScr>().TRANS(12);
        oneDead = true;
    }
    /// <summary>
    /// Stagger roll for a hit. Random.Range with int bounds returns 0–99, so a stagger needs
    /// percent &gt;= the first roll and dmgChance &gt;= the second. For example, percent 40 and
    /// dmgChance 50 pass with about 41% × 51% ≈ 21% chance. A dead or stunned boss never staggers.
    /// </summary>
    public void DMG(int percent)
    {
        float Money = Random.Range(0, 100);
        float Exp = Random.Range(0, 100);
        if (percent >= Money && dmgChance >= Exp && enStats.health > 0 && enStats.stun == false)
        {
            // Knockback of dmgTakenPush away from the hero; at a range of exactly zero no velocity
            // is set.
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
            dmgTakenTimer = 0f;
            cooldown = false;
            cooldownTimer = 0f;
            attackTimer = 0f;
            // Halved cooldown, e.g. a 2–4 s range gives 1–2 s. It is used when the dmgTaken timer
            // in Update returns the boss to cooldown.
            cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration) / 2;
            dmgTaken = true;
        }
    }
    /// <summary>
    /// Starts the story fight once; later calls do nothing while agr is set. It enables physics,
    /// shows the health bar, starts the boss music and clears the hero's damageOnBoss flag that
    /// dead reads.
    /// </summary>
    public void AGR()
    {
        if(agr == false)
        {
            agr = true;
            cooldown = true;
            healthBarObj.SetActive(true);
            GetComponent<Rigidbody2D>().simulated = true;
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        }
    }
    // Агр для босс-раша
    public void BR_AGR(GameObject brScr)
    {
        // Unlike AGR it has no guard and leaves damageOnBoss untouched. The stored script is what
        // BRdead calls on defeat.
        agr = true;
        cooldown = true;
        healthBarObj.SetActive(true);
        GetComponent<Rigidbody2D>().simulated = true;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        bossRushScript = brScr;
    }
    /// <summary>
    /// Instant turn toward the hero with no delay, used whenever a state ends. A range of exactly
    /// zero, or a dead boss, leaves the rotation as it is.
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
    /// Nothing in this class calls it. The projectile gets the hero reference and a launch velocity
    /// of the horizontal offset to the hero plus 25 upward, in either facing; e.g. a hero 12 units
    /// to the left gives (-12, 25).
    /// </summary>
    public void FIREBALL()
    {
        var x = Instantiate(fireball, fireballSpawn.position, Quaternion.identity,
            bossRoomParent.transform.parent);
        x.GetComponent<IceSpiritSpike>().hero = enStats.hero;
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rotateLeft == false)
        {
            x.GetComponent<Rigidbody2D>().velocity = new Vector2(rangeToHero, 25f);
        }
        else
        {
            x.GetComponent<Rigidbody2D>().velocity = new Vector2(rangeToHero, 25f);
        }
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
    /// <summary>
    /// Lunge of 60 units/s in the facing direction; the Rigidbody2D velocity is overwritten, not
    /// added to.
    /// </summary>
    public void AT_2_PUSH()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(60, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 0);
        }
    }
    /// <summary>
    /// Leap of 90 units/s opposite the facing, with a sound; StopVelocity zeroes it.
    /// </summary>
    public void AT_2_BACKDASH()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-90, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(90, 0);
        }
        enStats.hero.GetComponent<HeroController>().play(backDashSound);
    }
    public void StopVelocity()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }

    /// <summary>
    /// Spawned with the boss's rotation, so it carries the boss's facing. Like the other spawns, it
    /// goes under bossRoomParent's parent.
    /// </summary>
    public void LASER_SHOT()
    {
        var x = Instantiate(laserMissile, laserMissileSpawn.position, transform.rotation,
            bossRoomParent.transform.parent);
        x.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
    public void WHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(whooshSound);
    }
    public void LASERSPAWN()
    {
        enStats.hero.GetComponent<HeroController>().play(laserSpawn);
    }

    public void LGHTSTART()
    {
        enStats.hero.GetComponent<HeroController>().play(lghtStart);
    }

    /// <summary>
    /// Two copies at one point, rotated 0 and 180 about Y, so they face opposite ways.
    /// </summary>
    public void LGHTSPAWN()
    {
        var x = Instantiate(lightning, lightningSpawn.position, Quaternion.Euler(0, 0, 0),
            bossRoomParent.transform.parent);
        var z = Instantiate(lightning, lightningSpawn.position, Quaternion.Euler(0, 180, 0),
            bossRoomParent.transform.parent);
        x.GetComponent<EnemyDamage>().hero = enStats.hero;
        z.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(lghtSpawn);
    }

    /// <summary>
    /// Placed at the hero's x and the boss's height. It receives bossRoomParent along with the hero
    /// reference.
    /// </summary>
    public void CLOUD_SPAWN()
    {
        var x = Instantiate(cloud, new Vector2(enStats.hero.transform.position.x, transform.position.y), Quaternion.identity,
            bossRoomParent.transform.parent);
        x.GetComponent<MoriatCloud>().hero = enStats.hero;
        x.GetComponent<MoriatCloud>().bossRoomParent = bossRoomParent;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
    public void BLOODSTART()
    {
        enStats.hero.GetComponent<HeroController>().play(bloodStart);
    }
    /// <summary>
    /// The prefab lists its eight parts through LinkToObjects Obj_1–Obj_8. Each part needs the hero
    /// reference set here, as does its playSoundEvent.
    /// </summary>
    public void EARTHBALL_SPAWN()
    {
        var x = Instantiate(earthballs, transform.position, Quaternion.identity,
            bossRoomParent.transform.parent);
        x.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_2.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_3.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_4.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_5.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_6.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_7.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<LinkToObjects>().Obj_8.GetComponent<EnemyDamage>().hero = enStats.hero;
        x.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
    public void EARTHSTART()
    {
        enStats.hero.GetComponent<HeroController>().play(earthStart);
    }
    public void DEADSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }
    /// <summary>
    /// Swaps to the last location's skybox and fades to black. The toCliff block in Update then
    /// moves the camera and lifts the fade.
    /// </summary>
    public void TOCLIFF()
    {
        toCliff = true;
        currentSkybox.SetActive(false);
        loc_4_Skybox.SetActive(true);
        blackBack.GetComponent<Animator>().SetBool("On", true);
    }
    /// <summary>
    /// Turns the cliff copy of the boss to Y 180, the rotation rot uses for facing left.
    /// </summary>
    public void MorRotLeft()
    {
        cliffMoriat.transform.rotation = Quaternion.Euler(0, 180, 0);
    }
    /// <summary>
    /// Shows the titles, switches the camera music to MenuMusic and starts the 7 s timer that
    /// Update uses to save and show the confirm object.
    /// </summary>
    public void Titles()
    {
        titles.SetActive(true);
        titl = true;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = MenuMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
    }
}
