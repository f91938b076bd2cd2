/*
 * Runs a flying enemy as a per-frame state machine with a cooldown phase, two attacks, knockback
 * after a hit, stun and death. Update advances the timers and flags and picks the next attack from
 * the hero's horizontal and vertical offset. FixedUpdate moves the helper transform moveObject
 * during cooldown, knockback and the attack-1 dash, then copies its position onto this object. DMG
 * is the entry point for hits, AGR starts the fight and roomUpdate refreshes the parent for
 * spawned objects. attackTimer and at_1 are shared by both attacks, so only one attack may run at
 * a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HornetCon : MonoBehaviour
{
    public GameObject wing;

    #region Движение
    /// <summary>
    /// Gates attacks and cooldown flight; set by AGR and cleared in dead().
    /// </summary>
    public bool agr;
    /// <summary>
    /// Signed x offset, hero minus this object: positive means the hero is to the right. Several
    /// methods recompute it, so a read may see the value from the previous frame or from
    /// FixedUpdate.
    /// </summary>
    public float rangeToHero;
    public float heightToHero;
    /// <summary>
    /// Delayed turn during cooldown: rotateReady is raised when the hero is on the side opposite
    /// rotateLeft, and the turn happens once rotateTimer passes 0.4 s.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    public bool rotateLeft;
    /// <summary>
    /// This transform is what actually moves and steers; its forward is the flight direction and
    /// this object's position is copied from it.
    /// </summary>
    public Transform moveObject;
    public float moveObjSpeed;
    public float moveObjSpeedRotation;
    #endregion
    #region АТАКА 1
    private float attackTimer;
    public bool attack_1;
    /// <summary>
    /// One-shot flag for both attacks, so the aim/spawn step of attack 1 or the missile launch of
    /// attack 2 runs once per attack; reset when the attack ends or is cancelled.
    /// </summary>
    private bool at_1;
    /// <summary>
    /// Dash speed: set to attack_1_startSpeed at 0.3 s, then reduced by 90 per second between 0.72
    /// s and 1.4 s; with a start of 80 it falls by about 61.2 to about 18.8.
    /// </summary>
    private float attack_1_speed;
    public float attack_1_startSpeed;
    public GameObject hornetDelay;
    /// <summary>
    /// Instance spawned when attack 1 locks on; destroyed at the end of the attack, on stun, on a
    /// hit and on death.
    /// </summary>
    private GameObject hornetDelayObj;
    #endregion
    #region АТАКА 2
    public bool attack_2;
    public GameObject missile;
    public Transform missileSpawn;
    #endregion
    #region КУЛДАУН
    private float cooldownTimer;
    /// <summary>
    /// Rolled between the min and max each time an attack starts, when a stun ends and in Start.
    /// </summary>
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;
    /// <summary>
    /// Local copy of enStats.stun, so the stun sound plays only on the frame the stun begins;
    /// cleared when enStats.stun turns false.
    /// </summary>
    private bool stun;
    #endregion
    #region ПОЛУЧЕНИЕ УРОНА
    public bool dmgTaken;
    /// <summary>
    /// Percent compared in DMG against a roll of 0 to 99 to decide whether a hit causes knockback.
    /// </summary>
    public float dmgChance;
    public Transform dmgObj;
    public float startDmgPush;
    /// <summary>
    /// Knockback speed: starts at dmgStartSpeed and drops by 4 every 0.04 s; with 30 it reaches 2
    /// after seven steps, about 0.28 s.
    /// </summary>
    private float dmgSpeed;
    private float dmgStartSpeed;
    private float dmgTimer;
    #endregion

    #region ЛУТ
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Compared against a roll of 0 to 100 inclusive: 100 always drops, 0 drops only when the roll
    /// is 0.
    /// </summary>
    public int chanceToDrop;
    #endregion

    private EnemyStats enStats;
    /// <summary>
    /// Obj_1 of the hero's nextRoomObjects; its parent is used as the parent of the delay object,
    /// missiles and loot.
    /// </summary>
    private GameObject room;

    /// <summary>
    /// Makes dead() run once and stops every state block afterward.
    /// </summary>
    private bool oneDead;

    public GameObject fightZone;

    #region ЗВУКИ
    [Header("ЗВУКИ")]
    public AudioClip attack_1_whoosh;
    public AudioClip attack_1_rdy;
    public AudioClip attack_2_whoosh;
    public AudioClip attack_2_rdy;
    public AudioClip dmgTakenSound;
    #endregion

    private void Start()
    {
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        dmgStartSpeed = startDmgPush;

        // Difficulty 1 stretches both cooldown bounds by 30%. Difficulty 3 halves them and lowers
        // dmgChance to 80% of itself, so min 2 and max 4 become 1 and 2. Any other value leaves
        // them unchanged.
        if(PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        if(PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }


        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    private void Update()
    {
        // Checked first so dead() runs on the frame health reaches zero; oneDead then blocks the
        // blocks below.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        // Detects the start of a stun reported by EnemyStats.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            stun = true;
        }

        #region ПОЛУЧЕНИЕ УРОНА
        // Only times the knockback; the push itself is applied in FixedUpdate. When it ends, the
        // enemy returns to cooldown.
        if (dmgTaken)
        {
            dmgTimer += Time.deltaTime;
            if(dmgTimer >= 0.04f)
            {
                dmgSpeed -= 4f;
                dmgTimer = 0;
            }

            if(dmgSpeed <= 2)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                dmgTaken = false;
                dmgTimer = 0;
                cooldown = true;
            }
        }
        #endregion
        #region СТАН
        // While stunned, every frame forces the DmgTaken animation with dType 1 and cancels
        // attacks, cooldown and knockback, so whatever was under way is dropped.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            at_1 = false;

            if (hornetDelayObj != null)
            {
                Destroy(hornetDelayObj);
            }
            attackTimer = 0;

            cooldown = false;
            cooldownTimer = 0;

            dmgTaken = false;
            dmgTimer = 0;

            // When the stun ends, the cooldown is rerolled. If the hero is within 19 units
            // horizontally, Random.Range(0, 3) gives 0, 1 or 2, so there is a 2 in 3 chance of an
            // immediate attack 1; otherwise the enemy goes back to cooldown.
            if(enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero >= -19 && rangeToHero <= 19)
                {
                    int k = Random.Range(0, 3);
                    if (k == 0)
                    {
                        cooldown = true;
                    }
                    else
                    {
                        attack_1 = true;
                        enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                    }
                }
                else
                {
                    cooldown = true;
                }
            }
            
        }
        #endregion

        // Attacks advance only while aggroed, alive, not stunned and not knocked back; a hit or
        // stun resets attackTimer.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            #region ЛОГИКА АТАКИ 1
            if (attack_1)
            {
                // Attack 1 timeline: animation on between 0.1 s and 0.6 s, lock-on at 0.3 s, dash
                // and deceleration from 0.72 s to 1.4 s, idle at 1.4 s, cleanup and cooldown at
                // 1.6 s.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if(attackTimer >= 0.3f && at_1 == false)
                {
                    // The dash direction is fixed here: moveObject faces the hero's centre now,
                    // and FixedUpdate later dashes along that forward.
                    moveObject.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
                    hornetDelayObj = Instantiate(hornetDelay, moveObject.position, moveObject.rotation, room.transform.parent);

                    attack_1_speed = attack_1_startSpeed;
                    rot();
                    at_1 = true;
                }

                if(attackTimer >= 0.72f && attackTimer <= 1.4f)
                {
                    attack_1_speed -= Time.deltaTime * 90f;
                }

                if (attackTimer >= 1.4f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.6f)
                {
                    at_1 = false;

                    if (hornetDelayObj != null)
                    {
                        Destroy(hornetDelayObj);
                    }

                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                }
            }
            #endregion
            #region ЛОГИКА АТАКИ 2

            if (attack_2)
            {
                // Attack 2 timeline: animation on between 0.1 s and 0.6 s, one missile at 0.7 s,
                // idle at 1.2 s, back to cooldown at 1.5 s.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 0.7f && at_1 == false)
                {
                    rot();

                    // The missile spawns with identity rotation and receives the hero reference.
                    GameObject wm = Instantiate(missile, missileSpawn.position, Quaternion.identity, room.transform.parent);
                    wm.GetComponent<hornetMissile>().hero = enStats.hero;
                    enStats.hero.GetComponent<HeroController>().play(attack_2_whoosh);

                    at_1 = true;
                }

                if (attackTimer >= 1.2f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.5f)
                {
                    at_1 = false;

                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }
            #endregion

        }

        #region КУЛДАУН
        if (cooldown && !oneDead && !stun)
        {
            // rangeToHero here is the value left from the previous frame or from FixedUpdate,
            // which is recomputed just below.
            if (rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if(rotateTimer > 0.4f)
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
            // A turn is only queued when the hero is on the side opposite the facing and no turn
            // is pending, so the 0.4 s timer is not restarted.
            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
            {
                rotateReady = true;
            }


            cooldownTimer += Time.deltaTime;
            GetComponent<Animator>().SetBool("Idle", true);

            // Close-range attack: once the cooldown has run out, the hero must be between 9 units
            // below and 1 above, and on the facing side at an x distance of 4 to 19. Nearer than 4
            // units, the enemy keeps flying in cooldown.
            if (cooldownTimer >= cooldownDuration && heightToHero < 1 && heightToHero > -9)
            {
                // The two branches mirror each other for left and right facing. Only one can fire
                // in a frame, because rot() keeps rotateLeft as it is while the hero is on the
                // facing side. Each branch has a 1 in 3 chance of attack 2, otherwise attack 1.
                if (rotateLeft && rangeToHero <= -4 && rangeToHero >= -19)
                {
                    int i = Random.Range(0, 3);

                    if (i == 0)
                    {
                        attack_2 = true;
                        enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                    }
                    else
                    {
                        attack_1 = true;
                        enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                    }
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer = 0;

                    GetComponent<Animator>().SetBool("Idle", false);

                }
                
                if(rotateLeft == false && rangeToHero >= 4 && rangeToHero <= 19)
                {
                    int i = Random.Range(0, 3);

                    if (i == 0)
                    {
                        attack_2 = true;
                        enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                    }
                    else
                    {
                        attack_1 = true;
                        enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                    }
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer = 0;

                    GetComponent<Animator>().SetBool("Idle", false);

                }
            }

            // Long-range fallback: if the cooldown lasts 1.6 times its duration, for example 4 s
            // for a 2.5 s roll, and the hero is inside a wider box (x within 44 units, y between
            // 22 below and 16 above), attack 2 is forced. It cannot follow the close-range attack
            // in the same frame, because that attack resets cooldownTimer.
            if (cooldownTimer >= (cooldownDuration * 1.6f) && (heightToHero < 16 && heightToHero > -22) && (rangeToHero <= 44 && rangeToHero >= -44))
            {
                attack_2 = true;
                enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;

                GetComponent<Animator>().SetBool("Idle", false);
            }
        }
        #endregion
    }

    private void FixedUpdate()
    {
        #region ДВИЖЕНИЕ
        // Cooldown flight moves at constant speed along moveObject.forward. z is flattened to 0
        // and the forward is slerped toward an aim point, so the enemy circles in the 2D plane. In
        // FixedUpdate, Unity's Time.deltaTime returns the fixed step.
        if (!oneDead && agr && !dmgTaken && cooldown && !stun)
        {
            moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;

            moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
           
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0)
            {
                // The aim point is the hero's centre shifted 12 units toward this enemy's side
                // (minus 12 when the hero is to the right), so the enemy hovers beside the hero
                // rather than on it.
                Vector3 vector = new Vector3(GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.x - 12,
                        GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.y,
                        GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.z);

                moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(vector - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
            }
            if (rangeToHero < 0)
            {
                Vector3 vector = new Vector3(GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.x + 12,
                        GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.y,
                        GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.z);
                moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(vector - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
            }

            // This object only follows moveObject; nothing moves it directly.
            transform.position = moveObject.position;

        }
        #endregion
        #region ОТБРАСЫВАНИЕ
        // Pushes along dmgObj.forward, which DMG pointed from the hero's centre toward moveObject,
        // so the enemy moves away from the hero. z is not flattened here.
        if (!oneDead && dmgTaken && !stun)
        {
            moveObject.position += dmgObj.forward * dmgSpeed * Time.fixedDeltaTime;
            transform.position = moveObject.position;
        }
        #endregion
        #region ЛОГИКА АТАКИ 1
        // Same window as the deceleration in Update, so the dash slows down as it moves.
        if (agr && !oneDead && !stun && !dmgTaken && attack_1 && attackTimer >= 0.72f && attackTimer <= 1.4f)
        {
            moveObject.position += moveObject.forward * attack_1_speed * Time.fixedDeltaTime;
            moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
            transform.position = moveObject.position;
        }
        #endregion
    }

    private void dead()
    {
        // Marks this enemy as killed in PlayerPrefs under enStats.enemyKey.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if(fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        wing.GetComponent<Animator>().SetBool("Dead", true);

        if(hornetDelayObj != null)
        {
            Destroy(hornetDelayObj);
        }

        enStats.hero.GetComponent<HeroStats>().kills++;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        enStats.bestiaryButton.interactable = true;

        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText. The same rule is used for the trophy texts below.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        #region ВЫПАДЕНИЕ ЛУТА
        // Loot roll: chanceToDrop 30 drops on rolls 0 to 30, 31 of 101 outcomes.
        int k = Random.Range(0, 101);
        if (chanceToDrop >= k)
        {
            // Each trophy has an equal chance. Only trophy 1 sets GetEquip.Number to 2; trophy 2
            // keeps whatever its prefab holds.
            int w = Random.Range(0, 2);
            if (w == 0)
            {
                GameObject wkey = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
                wkey.GetComponent<GetEquip>().itemScript = trophyScript_1;
                wkey.GetComponent<GetEquip>().Number = 2;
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
            if (w == 1)
            {
                GameObject wkey = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
                wkey.GetComponent<GetEquip>().itemScript = trophyScript_2;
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
        #endregion

        GetComponent<Animator>().SetBool("Dead", true);
        // Set last, after all one-time death work is done.
        oneDead = true;
    }

    /// <summary>
    /// Starts the fight only on the first call: it enters cooldown and faces the hero. Later calls
    /// do nothing.
    /// </summary>
    public void AGR()
    {
        if (agr == false)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }

    /// <summary>
    /// Snaps the facing toward the hero by y rotation 0 or 180. When the hero is exactly level in
    /// x, neither the rotation nor rotateLeft changes.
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
    /// Two independent integer rolls of 0 to 99 decide whether the hit causes knockback. With
    /// percent 50 and dmgChance 40 the chance is 51/100 times 41/100, about 21%. A hit is ignored
    /// if the enemy is dead or stunned.
    /// </summary>
    public void DMG(int percent)
    {
        float i = Random.Range(0, 100);
        float k = Random.Range(0, 100);

        if (percent >= i && dmgChance >= k && enStats.health > 0 && !enStats.stun)
        {
            // dmgObj is placed at the hero's centre and turned toward moveObject, giving the
            // knockback direction away from the hero.
            dmgObj.position = GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position;
            dmgObj.LookAt(moveObject);
            dmgSpeed = dmgStartSpeed;
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            at_1 = false;

            if(hornetDelayObj != null)
            {
                Destroy(hornetDelayObj);
            }
            attackTimer = 0;
            cooldown = false;
            // The next cooldown starts partly spent. With a duration of 3, the timer starts at 2,
            // so one second remains after knockback ends and Update sets cooldown again.
            cooldownTimer = cooldownDuration / 1.5f;
            dmgTaken = true;
        }
    }


    /// <summary>
    /// Plays the attack-1 whoosh through the hero's HeroController; it is public and nothing in
    /// this class calls it.
    /// </summary>
    public void attack_1_whoosh_Sound()
    {
        enStats.hero.GetComponent<HeroController>().play(attack_1_whoosh);
    }

    /// <summary>
    /// Rereads room so that later spawns go under the current room's parent.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
