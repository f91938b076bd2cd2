/*
 * Runs one ground enemy through a loop of chase, wait and four timed attacks, and handles its hit
 * reactions, stuns and death. Update first checks for death and stun, then advances the
 * hit-reaction and attack timers. While cooldown is set, it turns toward the hero, sets the run,
 * idle or jump animation flags and decides when to start the next attack. FixedUpdate moves the
 * body forward during cooldown. The flags agr, cooldown, stun, dmgTaken, attack_1..attack_4 and
 * oneDead gate each other; attack timers run only after AGR sets agr. The hero reference comes
 * from the EnemyStats component that Start reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ExperCont : MonoBehaviour
{   public bool agr; //состояние агрессии врага
    public float speed; //скорость передвижения
    /// <summary>
    /// Rolled by randomRunType with a 40% chance; it selects RunType 1, moves 1.75 times faster and
    /// halves the wait before a close attack.
    /// </summary>
    bool run; //состояние движения - бег или шаг
    /// <summary>
    /// Signed: hero x minus this x, so it is positive when the hero is to the right. Cooldown, rot
    /// and DMG refresh it.
    /// </summary>
    public float rangeToHero; //расстояние до героя от врага
    /// <summary>
    /// Hero y minus this y, so it is positive when the hero is above; only the cooldown branch
    /// refreshes it.
    /// </summary>
    public float heightToHero; //расстояние на уровень выше или ниже от героя до врага
    /// <summary>
    /// Set when the facing disagrees with the sign of rangeToHero; the actual turn waits 0.4 s so
    /// the body does not flip every frame.
    /// </summary>
    bool rotateReady; // готовность вращения
    float rotateTimer; //таймер вращения для плавности персонажа
    /// <summary>
    /// True after the body is rotated 180 degrees about Y; the PUSH methods use it to pick the sign
    /// of the velocity.
    /// </summary>
    public bool rotateLeft; //если враг вращен налево или нет
    /// <summary>
    /// One timer serves whichever attack flag is set; it is zeroed when an attack ends and by DMG
    /// and stun.
    /// </summary>
    float attackTimer; //таймер атаки
    public bool attack_1; //состояние атаки 1
    public bool attack_2; //состояние атаки 2
    public bool attack_3; //состояние атаки 3
    public GameObject missile_2; //выстрел в случае атаки 2
    public Transform missileSpawn_1;
    public Transform missileSpawn_2;
    public Transform missileSpawn_3;
    public bool attack_4; //состояние атаки 4
    public GameObject missile; //выстрел в случае атаки 4
    public Transform missileSpawn;
    public bool OnGround; //нахождение врага на земле
    /// <summary>
    /// Seconds spent in cooldown; it is compared with cooldownDuration, half of it when running, or
    /// twice it for the long-range choice.
    /// </summary>
    float cooldownTimer; //таймер кулдауна
    /// <summary>
    /// Rolled again between the min and max after every attack start, hit recovery and stun
    /// recovery.
    /// </summary>
    float cooldownDuration; //продолжительность кулдауна
    /// <summary>
    /// Start scales both bounds by the "Diff" preference before the first roll.
    /// </summary>
    public float MinCooldownDuration; //минимальное значение кулдауна
    public float MaxCooldownDuration; //максимальное значение кулдауна
    /// <summary>
    /// True while the enemy chases or waits between attacks; false during an attack, a hit reaction
    /// or a stun.
    /// </summary>
    public bool cooldown; //состояние кулдауна
    /// <summary>
    /// Local latch of enStats.stun, so the entry sound and the velocity stop happen once per stun
    /// rather than every frame.
    /// </summary>
    bool stun; //состояние оглушненности
    bool dmgTaken; //состояние получения урона
    float dmgTakenTimer; //таймер времени получения урона
    /// <summary>
    /// Seconds the hit reaction started by DMG lasts before cooldown resumes.
    /// </summary>
    public float dmgTakenDuration; //продолжительность получения урона
    public float dmgTakenPush; //величина отбрасывания при получении урона
    /// <summary>
    /// Percent chance, compared in DMG with a roll from 0 to 99.
    /// </summary>
    public float dmgChance; //шанс получения урона
    public GameObject trophyObject_1; //1 трофей при смерти
    public GameObject trophyObject_2; //2 трофей при смерти
    /// <summary>
    /// Compared with a roll from 0 to 100 inclusive; for example, 30 drops a trophy on 31 of the
    /// 101 outcomes.
    /// </summary>
    public int chanceToDrop; //шанс выпадения 1 или 2 трофея
    public GameObject trophyScript_1; //скрипт 1 трофея 
    public GameObject trophyScript_2; //скрипт 2 трофея    
    EnemyStats enStats; //скрипт статистики врага 
    /// <summary>
    /// Obj_1 of the hero's nextRoomObjects; its parent becomes the parent of spawned trophies and
    /// missiles, and roomUpdate refreshes it.
    /// </summary>
    GameObject room; //дочерний объект-комната героя
    /// <summary>
    /// Set at the end of dead, so dead runs only once; it also stops the stun, attack, cooldown and
    /// movement branches.
    /// </summary>
    bool oneDead; //один раз умереть
    /// <summary>
    /// Optional; when assigned, its FightZone is told about the death.
    /// </summary>
    public GameObject fightZone; //зона битвы

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip weapDust;
    public AudioClip missileSpawnSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    void Start()
    {
        // EnemyStats must sit on the same object and have hero assigned; the room lookup and every
        // sound call go through it.
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // With "Diff" 1 both bounds grow by 30%: min 2 and max 4 become 2.6 and 5.2.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        // With "Diff" 3 both bounds are halved and dmgChance drops to 80%: for example, 50 becomes
        // 40.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }
        // Rolled after the scaling above, so the first wait already uses the adjusted bounds.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }
    
    void Update()
    {
        // Checked first, so the death flags take effect before any other branch in the same frame.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        // Runs only on the frame enStats.stun turns on; the velocity is zeroed only on the ground,
        // so an airborne enemy keeps falling.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }

        // Hit-reaction countdown: when it expires, a new wait is rolled and the chase resumes.
        // cooldownTimer keeps the head start that DMG gave it.
        if (dmgTaken)
        {
            dmgTakenTimer += Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = true;
            }
        }

        // Every frame while stunned, this clears locomotion and attack animations, attacks,
        // cooldown and any hit reaction. It holds DmgTaken with dType 1, while DMG uses 0.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Jump", false);

            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);
            
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;

            dmgTaken = false;
            dmgTakenTimer = 0;

            // Once enStats.stun turns off, recovery rolls a new run type and wait and returns to
            // cooldown with cooldownTimer at zero.
            if (!enStats.stun)
            {
                randomRunType();
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = true;
            }
        }

        // Attack timelines advance only while aggressive and not stunned or recoiling.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            // Each attack follows the same timeline: its flag is set between 0.1 and 0.5 s, it
            // returns to Idle near the end, then it resumes cooldown and faces the hero. Here that
            // is 2.6 s and 2.75 s.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 2.6)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.75)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                    rot();
                }
            }
            // Same timeline with Idle at 2.85 s and the end at 3 s.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 2.85)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
            // Ends at 2.4 s; because it may finish in the air, the closing pose is Jump when
            // OnGround is false and Idle otherwise.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 2.25)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    if (OnGround)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    else
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }
                }
                if (attackTimer >= 2.4)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    cooldown = true;
                    rot();
                }
            }
            // Ranged attack: Idle at 1.85 s, end at 2 s.
            if (attack_4)
            {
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
                if (attackTimer >= 2)
                {
                    attackTimer = 0;
                    attack_4 = false;
                    cooldown = true;
                    rot();
                }
            }
        }

        // Chase phase: delayed turning, locomotion animation and the choice of the next attack. It
        // runs whenever cooldown is set, whether or not agr is set.
        if (cooldown && !oneDead && !stun)
        {
            // When the 0.4 s delay expires, facing follows the sign of rangeToHero; at exactly 0
            // neither branch runs and facing stays unchanged.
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

            // Recomputed after the turn check, so the delayed turn uses the previous frame's
            // value.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            // Arms the delayed turn only when the hero is on the side opposite the current facing.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }


            if (!run)
            {
                GetComponent<Animator>().SetFloat("RunType", 0);
            }
            else
            {
                GetComponent<Animator>().SetFloat("RunType", 1);
            }

            cooldownTimer += Time.deltaTime;

            //вне шага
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

            //в шаге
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

            //диапазон атаки 1-3
            if (rangeToHero >= -16 && rangeToHero <= 16)
            {
                if (cooldownTimer >= cooldownDuration || (cooldownTimer >= cooldownDuration / 2 && run))
                {
                    if (heightToHero > -2 && heightToHero < 4 && OnGround)
                    {
                        int u = Random.Range(1, 4);
                        if (u == 1) { attack_1 = true; }
                        if (u == 2) { attack_2 = true; }
                        if (u == 3) { attack_3 = true; }

                        // Snaps facing toward the hero at once, bypassing the 0.4 s turn delay.
                        rot();

                        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                        // Leaves cooldown, rolls the run type for the next chase, zeroes the timer
                        // and clears the locomotion flags so the attack animation can take over.
                        cooldown = false;
                        randomRunType();
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            }

            //диапазон атаки 4
            if ((rangeToHero >= -45 && rangeToHero < -16) || (rangeToHero <= 45 && rangeToHero > 16))
            {
                if (cooldownTimer >= cooldownDuration * 2)
                {
                    if (heightToHero > -2 && heightToHero < 4 && OnGround)
                    {
                        int u = Random.Range(1, 4);
                        if (u == 1) { run = true; }
                        if (u >= 2) { attack_4 = true; }

                        rot();

                        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                        // On the run result cooldown stays true, so the faster chase continues.
                        // The zeroed timer then counts toward the next check, halved if the enemy
                        // closes within 16 units.
                        if (u != 1)
                        {
                            cooldown = false;
                            randomRunType();
                        }
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves along transform.right, which the 180-degree rotation flips, so after a turn the body
    /// advances toward the hero. With speed 10, running moves it 17.5 units per second. It edits
    /// the transform position rather than the Rigidbody2D velocity.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            //вне шага
            if (rangeToHero < -9 || rangeToHero > 9)
            {
                if (!run)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
                else
                {
                    transform.position += transform.right * (speed * 1.75f) * Time.fixedDeltaTime;
                }
            }

            //в шаге
            if (rangeToHero >= -9 && rangeToHero <= 9)
            {
                // Within 9 units it moves only when the height gap is outside -1..4, matching the
                // Run flag set in Update.
                if (heightToHero < -1 || heightToHero > 4)
                {
                    if (!run)
                    {
                        transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        transform.position += transform.right * (speed * 1.75f) * Time.fixedDeltaTime;
                    }
                }

            }
        }
    }
    void dead()
    {
        // Records the kill under the enemy's key in PlayerPrefs.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }         
        // Clearing agr stops the attack timers on the spot.
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetFloat("RunType", 0);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);

        // Counts the kill and opens this enemy's bestiary entry.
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

        // Awards the experience value stored in EnemyStats.
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        // The integer Range excludes its upper bound, so the roll covers 0 to 100 inclusive.
        int k = Random.Range(0, 100 + 1);
        if (chanceToDrop >= k)
        {
            // Picks one of the two trophies equally. It spawns 4 units above the body under the
            // room's parent and gets its item script, and the matching bestiary text is opened.
            int z = Random.Range(0, 2);
            if (z == 0)
            {
                GameObject trophyObjectCl_1 = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                trophyObjectCl_1.GetComponent<GetEquip>().itemScript = trophyScript_1;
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
            if (z == 1)
            {
                GameObject trophyObjectCl_2 = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                trophyObjectCl_2.GetComponent<GetEquip>().itemScript = trophyScript_2;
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

        // oneDead is set last; Update calls dead only while oneDead is false, so this body runs
        // once.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }   
    /// <summary>
    /// Only the first call has an effect: it starts aggression, enters the chase phase and faces
    /// the hero at once.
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
    /// Immediate turn toward the hero; when rangeToHero is exactly 0 the facing is left as it is.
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
    /// Two independent rolls from 0 to 99: with percent 70 and dmgChance 50, the hit lands when the
    /// first roll is at most 70 and the second at most 50. Hits are ignored once health is zero or
    /// while stunned.
    /// </summary>
    public void DMG(int percent)
    {
        float b = Random.Range(0, 100);
        float h = Random.Range(0, 100);

        if (percent >= b && dmgChance >= h && enStats.health > 0 && !enStats.stun)
        {
            // The knockback pushes away from the hero: a hero on the right gives velocity
            // (-dmgTakenPush, 0).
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
            GetComponent<Animator>().SetBool("Jump", false);

            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            randomRunType();
            attackTimer = 0;
            cooldown = false;
            // Gives a head start for the next wait: with a wait of 5 the timer resumes at 2. After
            // recovery rolls, for example, a wait of 4, the next melee attack comes 2 s later.
            cooldownTimer = cooldownDuration / 2.5f;

            dmgTaken = true;
        }
    }

    /// <summary>
    /// Integer roll from 1 to 100; values 1..40 set run, giving a 40% chance.
    /// </summary>
    public void randomRunType()
    {
        int pr = Random.Range(1, 101);
        if (pr <= 40){run = true;}
        else{run = false;}
    }

    /// <summary>
    /// Sounds are played through the hero's HeroController.
    /// </summary>
    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }
    public void WEAPDUSTSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(weapDust);
    }
    public void DEADEXP()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }

    /// <summary>
    /// Forward lunge of 37 along the current facing; setting velocity replaces any earlier motion.
    /// </summary>
    public void PUSH_1()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(37, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-37, 0);
        }
    }
    /// <summary>
    /// Backward hop of 25, opposite the facing.
    /// </summary>
    public void PUSH_2()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
        }
    }
    /// <summary>
    /// Forward lunge of 45 along the facing.
    /// </summary>
    public void PUSH_3()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(45, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-45, 0);
        }
    }
    /// <summary>
    /// Forward 35 plus 62 upward, which is why attack 3's end checks OnGround.
    /// </summary>
    public void PUSH_4()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(35, 62);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-35, 62);
        }
    }
    /// <summary>
    /// Spawns three copies of missile_2, each at its own spawn point and rotation, under the room's
    /// parent. Each copy is told which hero to damage.
    /// </summary>
    public void MISS_SPAWN_2()
    {
        GameObject shotCl = Instantiate(missile_2, missileSpawn_1.position, missileSpawn_1.rotation, room.transform.parent);
        GameObject shotCl_2 = Instantiate(missile_2, missileSpawn_2.position, missileSpawn_2.rotation, room.transform.parent);
        GameObject shotCl_3 = Instantiate(missile_2, missileSpawn_3.position, missileSpawn_3.rotation, room.transform.parent);

        shotCl.GetComponent<EnemyDamage>().hero = enStats.hero;
        shotCl_2.GetComponent<EnemyDamage>().hero = enStats.hero;
        shotCl_3.GetComponent<EnemyDamage>().hero = enStats.hero;

        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    /// <summary>
    /// Spawns one missile rotated like the body, so it matches the current facing. The hero is set
    /// on it and on its Obj_1 child's groundSound.
    /// </summary>
    public void MISS_SPAWN()
    {
        GameObject shotCl = Instantiate(missile, missileSpawn.position, transform.rotation, room.transform.parent);

        shotCl.GetComponent<EnemyDamage>().hero = enStats.hero;
        shotCl.GetComponent<LinkToObjects>().Obj_1.GetComponent<groundSound>().hero = enStats.hero;

        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    /// <summary>
    /// Re-reads the same chain as Start, so later trophies and missiles are parented under the
    /// hero's current next room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
