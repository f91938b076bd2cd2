/*
 * Drives an enemy's fight loop each frame: it waits in a cooldown state, picks one of three
 * attacks or a backward run, and plays each attack on a timer, all through shared flags and
 * Animator parameters. Update decides transitions and animation flags, and FixedUpdate moves the
 * transform from the same flags and the last stored range and height to the hero. Public methods
 * such as AT_1_JUMP, AT_1_END and SLAM apply jumps, sounds and phase changes from outside the
 * timers. Stun clears all attack state until EnemyStats.stun drops again, and dead() runs once
 * when health reaches zero, granting rewards and a possible trophy drop.
 */
using UnityEngine;
using UnityEngine.UI;

public class EliteExecCont : MonoBehaviour
{
    //булевы
    public bool agr; //агрессия
    /// <summary>
    /// Movement in units per second in FixedUpdate: forward along transform.right during cooldown,
    /// backward during runBack.
    /// </summary>
    public float speed; //скорость
    /// <summary>
    /// Signed horizontal offset, hero x minus own x, so positive means the hero is to the right;
    /// FixedUpdate reads whatever value Update, rot or AT_3_JUMP stored last.
    /// </summary>
    public float rangeToHero; //расстояние до героя
    /// <summary>
    /// Positive means the hero is higher; an attack can only start while this is strictly between
    /// -3 and 10.
    /// </summary>
    public float heightToHero;//высота по сравнению с героем
    /// <summary>
    /// Set when the enemy faces away from the hero, so the turn happens after a short delay instead
    /// of at once: 0.2 s while running back, 0.4 s in cooldown.
    /// </summary>
    private bool rotateReady; //готовность крутнуться
    private float rotateTimer; //таймер для поворота
    public bool rotateLeft; //повернут влево
    /// <summary>
    /// One timer shared by all three attacks and by runBack; each of them resets it to 0 when it
    /// ends, which runBack relies on to pick its duration on its first frame.
    /// </summary>
    private float attackTimer; //таймер для атак
    public bool attack_1; //1 атака (в прыжке вниз)

    /// <summary>
    /// Raised by AT_1_MOVE_ON, cleared by AT_1_MOVE_OFF and AT_1_JUMP; while true FixedUpdate
    /// pushes forward at attack_1_Speed, and leaving the ground while it is true ends attack 1
    /// early.
    /// </summary>
    private bool at_1_Move; //движение во время 1 атаки
    public float attack_1_Speed; //скорость во время 1 атаки (передается из босса)
    /// <summary>
    /// Set by AT_1_END to mark the falling phase of attack 1, after which the timer runs freely
    /// until landing.
    /// </summary>
    private bool at_1_1; //1 атака, мы падения

    public bool attack_2; //2 атака (землей)
    public bool attack_3; //3 атака (в спину)
    /// <summary>
    /// Makes the switch to the Attack_3_2 landing animation happen once per attack 3.
    /// </summary>
    private bool at_3_1; //контроль 3 атаки
    public bool runBack; //отбег
    private float runBackDuration; //длительность отбега
    public bool OnGround; //на земле
    /// <summary>
    /// Counts only during cooldown; reset to 0 when an action is chosen or while stunned.
    /// </summary>
    private float cooldownTimer; //таймер перезарядки
    private float cooldownDuration; //длительность перезарядки
    /// <summary>
    /// Both bounds are rescaled once in Start by difficulty before any duration is rolled.
    /// </summary>
    public float MinCooldownDuration; //мин длительность перезарядки
    public float MaxCooldownDuration; //макс длительность перезарядки
    public bool cooldown; //можно отжиматся
    /// <summary>
    /// Local copy of EnemyStats.stun, compared with it every frame to detect the start and end of a
    /// stun.
    /// </summary>
    private bool stun;//в ступоре

    //тофи
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percent-style threshold: a roll of 0..100 drops a trophy when it is not above this value, so
    /// 30 gives 31 chances out of 101.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Its parent becomes the parent of dropped trophies; roomUpdate refreshes it when the hero
    /// changes room.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Latched by dead() so death runs once and every later state block is skipped.
    /// </summary>
    private bool oneDead;

    /// <summary>
    /// Optional; when assigned, it is told about the death in dead().
    /// </summary>
    public GameObject fightZone;//боевая зона босса (если босс из лабиринта)

    //ЗВУКИ

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip rubbing;
    public AudioClip slamSound;
    public AudioClip jumpSound;
    public AudioClip stunSound;
    public AudioClip deadSound;
    public AudioClip deadSoundWeapDust;


    /// <summary>
    /// Caches EnemyStats and the current room, then rolls the first cooldown length.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // Example: bounds 2 and 4 become 2.6 and 5.2 on difficulty 1, or 1 and 2 on difficulty 3;
        // other values leave them unchanged.
        if (PlayerPrefs.GetInt("Diff") == 1) //если низкая сложность, скорость перезарядки казнителя уменьшается 
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3) //если высокая сложность, скорость перезарядки увеличивается 
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
        }
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        // Checked before the stun logic so that the oneDead guards below stop all behaviour on the
        // same frame.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }
        // Entry edge of a stun: the sound and velocity reset happen once, not every stunned frame.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(stunSound);
            if (OnGround)//сбрасываем скорость
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }
        // Every stunned frame clears all attack, runBack and cooldown state, so whatever was in
        // progress is dropped rather than paused.
        if (stun && !oneDead)
        {
            //выключаем все анимации
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Disabled", true);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            at_3_1 = false;
            at_1_1 = false;
            at_1_Move = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;

            // Exit edge: with a fresh cooldown length and cooldown on, the cooldown block below
            // already runs on this same frame.
            if (!enStats.stun && stun) //отключаем ступор
            {
                GetComponent<Animator>().SetBool("Disabled", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration); //задаем перезарядку
                cooldown = true; //включаем перезарядку
            }

        }

        // At most the active phase flags are processed here; a new attack chosen later in this
        // frame by the cooldown block starts running on the next frame.
        if (agr && !oneDead && !stun)
        {

            if (attack_1)
            {
                // Before the fall phase the timer stops just past 2, holding attack 1 in its
                // wind-up until AT_1_END moves it on.
                if (!at_1_1 && attackTimer <= 2) //анимации 1 атаки
                {
                    attackTimer += Time.deltaTime;
                }
                if (at_1_1)
                {
                    attackTimer += Time.deltaTime;
                }
                // The animation flag is set on every frame inside the 0.1 to 0.5 s window; one
                // frame is enough to start the animation.
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                if (at_1_1 && OnGround)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (at_1_1 && !OnGround)
                {
                    GetComponent<Animator>().SetBool("Jump", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                // AT_1_END puts the timer at 3.25, so this ends the attack about one second later,
                // and only once the enemy is grounded.
                if (attackTimer >= 4.25 && at_1_1 && OnGround)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                    at_1_1 = false;
                    rot();
                }
                // Ends attack 1 without waiting for AT_1_END if the enemy leaves the ground while
                // the forward push is still on, and shows the jump animation instead.
                if (at_1_Move && !OnGround)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                    at_1_1 = false;
                    at_1_Move = false;
                    rot();
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }

            // Fixed timeline: animation starts at 0.1 s, returns to idle at 3.1 s, and the attack
            // hands over to cooldown at 3.2 s.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 3.1)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.2)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }

            // Attack 3 rises during its first second and a half, then waits for ground contact to
            // play the landing.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5) //подъем в воздух
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                // On landing the timer jumps to 3, so idle follows at 4 s and the end at 4.1 s,
                // giving a landing phase of about 1.1 s whenever the landing happens.
                if (attackTimer >= 1.4 && OnGround && !at_3_1) //падение
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Attack_3_2", true);
                    attackTimer = 3;
                    at_3_1 = true;


                }
                if (attackTimer >= 4 && OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack_3_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 4.1 && OnGround)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    cooldown = true;
                    at_3_1 = false;
                    rot();
                }
            }

            // Backward run away from the hero, ending in either an attack or a return to cooldown.
            if (runBack)
            {
                // attackTimer is 0 only on the first frame, so the length, between 0.5 and 1.2 s,
                // is rolled once per run.
                if (attackTimer <= 0)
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
                GetComponent<Animator>().SetFloat("RunType", 1); //включаем обычный бег

                // Same delayed turn as in cooldown but with a shorter 0.2 s wait; a range of
                // exactly 0 leaves the facing unchanged.
                if (rotateReady) //поворот
                {
                    rotateTimer += Time.deltaTime;
                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        if (rangeToHero > 0) //поворот вправо
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0) //поворот   влево
                        {
                            transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }
                        rotateTimer = 0;
                    }
                }


                // Range and height are refreshed here so the turn check and the final decision use
                // this frame's positions.
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //вычисление расстояния до цели
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y; //вычисление высоты до цели
                if (rangeToHero > 0 && rotateLeft && !rotateReady) //вызов бега в напр. влево
                {
                    rotateReady = true;
                }
                if (rangeToHero < 0 && !rotateLeft && !rotateReady) //вызов бега в напр. вправо
                {
                    rotateReady = true;
                }
                attackTimer += Time.deltaTime;
                // The follow-up after the run uses the same range bands as cooldown but without
                // waiting for a cooldown timer.
                if (attackTimer >= runBackDuration)
                {


                    if (OnGround && heightToHero > -3 && heightToHero < 10 && OnGround)
                    {
                        // Integer Random.Range excludes the maximum, so r is 1 to 3: attack 2 for
                        // 1 or 2 and attack 1 for 3, a two-to-one split.
                        if (rangeToHero >= -25 && rangeToHero <= 25) //ближние атаки
                        {
                            int r = Random.Range(1, 4);
                            if (r <= 2)
                            {
                                attack_2 = true;
                            }
                            if (r == 3)
                            {
                                attack_1 = true;
                            }
                        }
                        // Range between 25 and 50 on either side: r is 1 or 2, so attack 1 and
                        // attack 3 are equally likely.
                        if ((rangeToHero >= -50 && rangeToHero < -25) || (rangeToHero <= 50 && rangeToHero > 25)) //дальние атаки
                        {
                            int v = Random.Range(1, 3);
                            if (v == 1)
                            {
                                attack_1 = true;
                            }
                            if (v == 2)
                            {
                                attack_3 = true;
                            }
                        }
                        // Beyond 50 units no attack is possible, so control goes straight back to
                        // cooldown.
                        if (rangeToHero < -50 || rangeToHero > 50) //иначе атаки нет
                        {
                            cooldown = true;
                        }
                    }
                    else //атаки нет
                    {
                        cooldown = true;
                    }
                    // Clears the run animation and timer whichever branch ran, so the chosen
                    // attack or cooldown starts from a clean timer.
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    attackTimer = 0;
                    runBack = false;
                    rot();
                    at_1_1 = false;
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                }

            }

        }
        // Cooldown chases or waits for the hero and, once its timer allows, picks the next action.
        if (cooldown && !oneDead && !stun)
        {
            GetComponent<Animator>().SetFloat("RunType", 0); //сбрасываем бег
            if (rotateReady) //поворот
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0) //поворот вправо
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0) //поворот   влево
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }


            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //вычисление расстояния до цели
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y; //вычисление высоты до цели
            if (rangeToHero > 0 && rotateLeft && !rotateReady) //вызов бега в напр. влево
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady) //вызов бега в напр. вправо
            {
                rotateReady = true;
            }
            cooldownTimer += Time.deltaTime;
            // Farther than 15 units the enemy keeps running, or shows the jump animation while
            // airborne.
            if (rangeToHero < -15 || rangeToHero > 15) // если расстояние далеко - бежим не останавливаемся
            {
                if (OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true); //включаем бег/ходьбу
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", false); //включаем бег/ходьбу
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);

                }
            }
            if (rangeToHero >= -15 && rangeToHero <= 15) //если расстояние близко или герой прыгает - стоим, готовимся к атаке
            {
                if (OnGround)
                {
                    // Within 15 units but with the hero too high or too low, it keeps walking so
                    // it can end up on the other side and turn around; FixedUpdate uses the same
                    // test.
                    if (heightToHero < -1 || heightToHero > 4) //второй раз смотрим на условия высоты, что бы босс также разворачивался в боке от цели пока собирается атаковать
                    {
                        GetComponent<Animator>().SetBool("Run", true); //включаем бег/ходьбу
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    else
                    {
                        GetComponent<Animator>().SetBool("Idle", true); //выключаем бег/ходьбу
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Idle", false); //выключаем бег/ходьбу
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }


            // Close attack roll of 1 to 10: 1 to 4 gives attack 2 at 40 percent, 5 to 7 gives
            // attack 1 at 30 percent, and 8 to 10 gives runBack at 30 percent.
            if (rangeToHero >= -25 && rangeToHero <= 25 && cooldownTimer >= cooldownDuration && heightToHero > -3 && heightToHero < 10 && OnGround) //ближние атаки
            {
                int r = Random.Range(1, 11);
                if (r <= 4)
                {
                    attack_2 = true;
                }
                if (r >= 5 && r <= 7)
                {
                    attack_1 = true;
                }
                if (r >= 8)
                {
                    runBack = true;
                }
                rot();
                // Leaving cooldown resets its timer and rolls the next length now, so the
                // following cooldown starts fresh.
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                at_1_1 = false;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
            // Far attacks wait 2.5 times as long as close ones: a rolled length of 2 s means 5 s
            // in cooldown before attack 1 or attack 3 is picked.
            if ((rangeToHero >= -50 && rangeToHero < -25) || (rangeToHero <= 50 && rangeToHero > 25))//дальние атаки
            {
                if (cooldownTimer >= cooldownDuration * 2.5 && heightToHero > -3 && heightToHero < 10 && OnGround)
                {
                    int r = Random.Range(1, 3);
                    if (r == 1)
                    {
                        attack_1 = true;
                    }
                    if (r == 2)
                    {
                        attack_3 = true;
                    }
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer = 0;
                    at_1_1 = false;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }

            }


        }

    }
    /// <summary>
    /// Does the actual movement for cooldown, runBack and attack 1, reading flags that Update sets;
    /// several of these can add motion on the same step.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun)
        {
            // Mirrors the walk rules of the cooldown block: moving along the current facing when
            // far, or when close but at the wrong height.
            if (rangeToHero < -15 || rangeToHero > 15)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -15 && rangeToHero <= 15)
            {
                if (heightToHero < -1 || heightToHero > 4) //второй раз смотрим на условия высоты, что бы босс также разворачивался в боке от цели пока собирается атаковать
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime; //идем обычно
                }
            }
        }
        if (!oneDead && runBack && !stun)
        {
            // Negative speed along the facing moves the enemy backward, which is away from the
            // hero once rot has turned it toward them.
            transform.position += transform.right * -speed * Time.fixedDeltaTime;
        }
        //подпрыг при атаке
        if (!oneDead && at_1_Move && !stun)
        {
            // Forward push of attack 1 at the speed given in attack_1_Speed, active between
            // AT_1_MOVE_ON and AT_1_MOVE_OFF or AT_1_JUMP.
            transform.position += transform.right * attack_1_Speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Records the kill, rewards the hero and may drop one trophy; oneDead is set last, and Update
    /// calls this only while oneDead is still false.
    /// </summary>
    private void dead()
    {
        // Stores 1 under this enemy's key in PlayerPrefs so the kill is kept between sessions.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetFloat("RunType", 0);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Disabled", false);
        enStats.hero.GetComponent<HeroStats>().kills += 1;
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
        // Integer range 0 to 100 inclusive; with chanceToDrop at 100 or more every death drops a
        // trophy.
        int chance = Random.Range(0, 101);
        if (chanceToDrop >= chance)
        {
            // 0 or 1 with equal odds: weapon trophy or armour trophy, never both.
            int giveTrophy = Random.Range(0, 2);
            if (giveTrophy == 0) // выбрасываем оружие
            {
                // Spawned 4 units above the body under the room's parent, and its bestiary entry
                // is opened with localised text.
                GameObject tr_1 = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                tr_1.GetComponent<GetEquip>().itemScript = trophyScript_1;
                tr_1.GetComponent<GetEquip>().Number = 2;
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
            if (giveTrophy == 1) // выбрасываем броню
            {
                GameObject tr_2 = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                tr_2.GetComponent<GetEquip>().itemScript = trophyScript_2;
                tr_2.GetComponent<GetEquip>().Number = 2;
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
        // The Dead animation is started last, after all rewards are handed out.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Only the first call does anything: it starts the fight in cooldown and faces the hero.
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
    /// Instant turn toward the hero that also stores the new range; the rotation state changes only
    /// while alive.
    /// </summary>
    private void rot() //поворот к герою
    {
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0) //поворот вправо
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToHero < 0) //поворот   влево
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
        }
    }

    public void WHOOSHSOUND() //свист
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void AT_1_MOVE_ON() //движение во время 1 атаки вкл
    {
        at_1_Move = true;
    }
    public void AT_1_MOVE_OFF() //движение во время 1 атаки выкл
    {
        at_1_Move = false;
    }

    /// <summary>
    /// Launches a jump of 40 units sideways in the facing direction and 50 up, and stops the
    /// forward push so only the jump velocity moves the enemy.
    /// </summary>
    public void AT_1_JUMP() //прыжок атаки 1ой
    {
        at_1_Move = false;
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(40, 50);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-40, 50);
        }
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }
    public void RUBBING() //потирание во время с 1 атаки
    {
        enStats.hero.GetComponent<HeroController>().play(rubbing);
    }
    /// <summary>
    /// Hands attack 1 over to its falling phase; the 3.25 start makes the end check at 4.25 fire
    /// about a second later once grounded.
    /// </summary>
    public void AT_1_END() //конец 1 атаки (падение вниз)
    {
        GetComponent<Animator>().SetBool("Attack_1", false);
        at_1_1 = true;
        attackTimer = 3.25f;
    }

    /// <summary>
    /// Vertical-only launch for attack 2.
    /// </summary>
    public void AT_2_JUMP()//прыжок 2 атаки
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 60);
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }

    /// <summary>
    /// Horizontal launch speed is twice the current offset, so a hero 20 units to the right gives a
    /// velocity of 40 sideways and 33 up, which carries the jump farther when the hero is farther
    /// away.
    /// </summary>
    public void AT_3_JUMP()//прыжок 3 атаки
    {
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //вычисление расстояния до цели
        GetComponent<Rigidbody2D>().velocity = new Vector2(rangeToHero * 2, 33);
        rot();
        enStats.hero.GetComponent<HeroController>().play(jumpSound);

    }

    /// <summary>
    /// Impact of the attack 3 landing: sound, camera shake, and the sideways velocity from
    /// AT_3_JUMP cleared if already grounded.
    /// </summary>
    public void SLAM()//удар 3 атаки
    {
        enStats.hero.GetComponent<HeroController>().play(slamSound);

        enStats.hero.GetComponent<HeroController>().CameraShake(0.3f, 1.5f);
        if (OnGround)//сбрасываем скорость
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
    public void DEADWEAPDUST() //вторая часть смерти
    {
        enStats.hero.GetComponent<HeroController>().play(deadSoundWeapDust);
    }

    /// <summary>
    /// Re-reads the room reference so trophies dropped after the hero changes room go under the new
    /// room's parent.
    /// </summary>
    public void roomUpdate() //обновить комнату при перемещении, для выпадения тофи
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }

}
