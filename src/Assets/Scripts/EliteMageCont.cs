/*
 * Runs an enemy's fight as a set of flags advanced each frame: after AGR, Update cycles between a
 * cooldown phase, in which the enemy faces and approaches the hero, and a timed attack, a
 * retreating run or a back jump, picked by random rolls weighted by horizontal and vertical
 * distance to the hero. FixedUpdate turns the cooldown and runBack flags into movement. DMG and
 * the stun flag in EnemyStats break off any action, clear every action flag and later resume
 * through BACKJUMP or cooldown. dead runs once for rewards and drops; LGHTMISSILE and PILLARSPAWN
 * spawn attacks.
 */
using UnityEngine;
using UnityEngine.UI;


public class EliteMageCont : MonoBehaviour
{
    /// <summary>
    /// agr gates the whole action state machine in Update; it stays false until AGR runs and is
    /// cleared again in dead.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// rangeToHero is hero x minus own x, so a positive value means the hero is to the right;
    /// heightToHero is the same difference on y. Both are refreshed only in the cooldown and
    /// runBack branches, rot and DMG, so FixedUpdate can read a value from an earlier frame.
    /// </summary>
    public float rangeToHero;
    public float heightToHero;
    /// <summary>
    /// rotateReady marks that the hero has crossed to the side the enemy is not facing; rotateTimer
    /// then delays the actual turn, 0.2 s while running back and 0.4 s in cooldown.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    public bool rotateLeft;
    /// <summary>
    /// attackTimer is shared by the attack, backJump and runBack branches, so only one of those
    /// flags is expected to be set at a time; each branch resets it to 0 when it finishes.
    /// </summary>
    float attackTimer;
    public bool attack_1;
    public GameObject lghtMissile;
    public Transform lghtMissileSpawn;
    public Transform lookAtObj;
    public bool attack_2;
    public GameObject pillar;
    public bool attack_3;
    public bool backJump;
    public bool runBack;
    /// <summary>
    /// Rolled between 0.5 and 1.2 s on the first frame of each runBack.
    /// </summary>
    float runBackDuration;
    public bool OnGround;
    /// <summary>
    /// cooldownDuration is re-rolled between the Min and Max bounds after most actions; the
    /// cooldown phase waits this long before a close-range choice and twice as long at mid range.
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;
    /// <summary>
    /// Local latch of enStats.stun, so entry work (sound, stopping the body) happens once and
    /// recovery is detected when EnemyStats clears its own flag.
    /// </summary>
    bool stun;
    bool dmgTaken;
    float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// A 0–100 percentage that DMG tests alongside the hit's own percent before a hit staggers the
    /// enemy.
    /// </summary>
    public float dmgChance;
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    public int chanceToDrop;
    EnemyStats enStats;
    GameObject room;
    /// <summary>
    /// Guards dead so it runs once even though health stays at or below zero on later frames, and
    /// blocks every other branch afterwards.
    /// </summary>
    bool oneDead;
    public GameObject fightZone;
    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip missileSpawn;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    public AudioClip deadSoundWeapDust;
    /// <summary>
    /// Needs EnemyStats with hero set, since both the cached stats and the room lookup go through
    /// it. Diff 1 scales both cooldown bounds by 1.3, Diff 3 halves them and scales dmgChance to
    /// 80%; bounds 2–4 become 2.6–5.2 or 1–2, and dmgChance 50 becomes 40. The first
    /// cooldownDuration is rolled after scaling so it uses the adjusted bounds.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // The parent of this object becomes the parent of every spawned projectile and drop;
        // roomUpdate refreshes it from the hero's current nextRoomObjects.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 130f;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 50f;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 50f;
            dmgChance = (dmgChance / 100) * 80;
        }
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    /// <summary>
    /// Branch order matters: death, stun entry, stagger timeout, stun hold, the active action and
    /// last the cooldown phase, so a flag set by an earlier branch, such as cooldown after a
    /// stagger, is acted on in the same frame.
    /// </summary>
    private void Update()
    {
        if (enStats.health <= 0 && !oneDead)
            dead();

        //--STUN--
        if (enStats.stun && !stun)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            stun = true;
        }

        // A stagger from DMG lasts dmgTakenDuration seconds; afterwards rolls 1..70 of 1..100
        // start a back jump and the rest go straight to cooldown.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                int r = Random.Range(1, 101);
                if (r <= 70) 
                    BACKJUMP();
                else
                    cooldown = true;
            }
        }

        // While stunned, every animator flag and action state is forced off each frame so nothing
        // resumes halfway; dType is 1 here and 0 in DMG, telling the animator which interrupt
        // raised DmgTaken.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            backJump = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;
            dmgTaken = false;
            dmgTakenTimer = 0;

            // Once EnemyStats clears its stun the enemy recovers with an 80% chance of a back
            // jump, otherwise cooldown.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                int r = Random.Range(1, 101);
                if (r <= 80)
                    BACKJUMP();
                else
                    cooldown = true;
            }
        }

        // Action branches run only when aggroed, alive and not interrupted; a stagger or stun
        // freezes them until the interrupt resolves.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            //--ATTACKS--
            if (attack_1)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                GetComponent<Animator>().SetBool("Attack_1", true);
                if (attackTimer >= 3)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.1f)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 25)
                        BACKJUMP();
                    else
                        cooldown = true;
                    rot();
                }
            }
            // attack_2 follows the same pattern, Idle at 2.6 s and done at 2.8 s, with the same
            // 25% back-jump chance.
            if (attack_2)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                    GetComponent<Animator>().SetBool("Attack_2", true);
                if (attackTimer >= 2.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.8f)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 25)
                        BACKJUMP();
                    else
                        cooldown = true;
                    rot();
                }
            }
            // attack_3 goes Idle at 2.15 s, ends at 2.25 s and back-jumps on 40% of rolls.
            if (attack_3)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                    GetComponent<Animator>().SetBool("Attack_3", true);
                if (attackTimer >= 2.15f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.25f)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 40)
                        BACKJUMP();
                    else
                        cooldown = true;
                    rot();
                }
            }
            // The back jump ends only on ground after at least 0.15 s; it then stops the body,
            // re-rolls cooldownDuration and enters cooldown.
            if (backJump)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.15f && OnGround)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("BackJump", false);
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = true;
                    backJump = false;
                }
            }

            // runBack retreats (FixedUpdate moves against transform.right) for runBackDuration
            // while still turning to face the hero, then picks a follow-up by distance.
            if (runBack)
            {
                // attackTimer is 0 only on the first frame of the run, so the duration is rolled
                // once per run.
                if (attackTimer <= 0.0f) runBackDuration = Random.Range(0.5f, 1.2f);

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
                GetComponent<Animator>().SetFloat("RunType", 1);

                if (rotateReady)
                {
                    rotateTimer = rotateTimer + Time.deltaTime;
                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        if (rangeToHero > 0.0f)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0.0f)
                        {
                            transform.rotation = Quaternion.Euler(0, 180f, 0);
                            rotateLeft = true;
                        }
                        rotateTimer = 0;
                    }
                }
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;
                // Arms the delayed turn when the hero is on the side opposite the current facing;
                // the turn itself happens in the rotateReady block on a later frame.
                if (rangeToHero > 0 && rotateLeft && !rotateReady) rotateReady = true;
                if (rangeToHero < 0 && !rotateLeft && !rotateReady) rotateReady = true;

                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= runBackDuration)
                {
                    // A follow-up attack needs ground and the hero between 3 below and 10 above;
                    // otherwise the enemy returns to cooldown.
                    if (OnGround && heightToHero > -3f && heightToHero < 10f && OnGround)
                    {
                        // Within 22 units any of the three attacks is equally likely, since
                        // Random.Range(1, 4) yields 1..3.
                        if (rangeToHero >= -22 && rangeToHero <= 22)
                        {
                            int r = Random.Range(1, 4);
                            if (r == 1) attack_1 = true;
                            if (r == 2) attack_2 = true;
                            if (r == 3) attack_3 = true;
                        }
                        // Between 22 and 45 units only attack_1 or attack_2 is picked, 50% each;
                        // beyond 45 the enemy goes back to cooldown, where FixedUpdate walks it
                        // toward the hero.
                        if (rangeToHero >= -45 && rangeToHero < -22 || rangeToHero <= 45 && rangeToHero > 22)
                        {
                            int r = Random.Range(1, 3);
                            if (r == 1) attack_1 = true;
                            if (r == 2) attack_2 = true;
                        }
                        if (rangeToHero < -45 || rangeToHero > 45)
                            cooldown = true;
                    }
                    else cooldown = true;
                    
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
        //--COOLDOWN--
        if (cooldown && !oneDead && !stun)
        {
            // In cooldown the enemy turns toward the hero with a 0.4 s delay, shows Run or Jump
            // when it will be walking and Idle otherwise, and counts cooldownTimer toward the next
            // action.
            GetComponent<Animator>().SetFloat("RunType", 0);
            if (rotateReady)
            {
                rotateTimer = rotateTimer + Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0.0f)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0.0f)
                    {
                        transform.rotation = Quaternion.Euler(0, 180f, 0);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;
            if (rangeToHero > 0 && rotateLeft && !rotateReady) rotateReady = true;
            if (rangeToHero < 0 && !rotateLeft && !rotateReady) rotateReady = true;
            cooldownTimer = cooldownTimer + Time.deltaTime;
            // These animation cases mirror FixedUpdate, which walks the enemy forward beyond 20
            // units, or within 20 when heightToHero is outside -1..4.
            if (rangeToHero < -20 || rangeToHero > 20)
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
            if (rangeToHero >= -20 && rangeToHero <= 20)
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

            // Close-range choice after cooldownDuration, needing ground and the hero between 2
            // below and 4 above: Random.Range(1, 10) gives 1..9, so each attack has 2/9 and
            // runBack 3/9.
            if (rangeToHero >= -22 && rangeToHero <= 22 && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4f && OnGround)
            {
                int r = Random.Range(1, 10);
                if (r == 1 || r == 2) attack_1 = true;
                if (r == 3 || r == 4) attack_2 = true;
                if (r == 5 || r == 6) attack_3 = true;
                if (r == 7 || r == 8 || r == 9) runBack = true;
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
            // Between 22 and 45 units the wait is doubled, so a 3 s cooldownDuration becomes 6 s,
            // and only attack_1 or attack_2 can follow.
            if (rangeToHero >= -45 && rangeToHero < -22 || rangeToHero <= 45 && rangeToHero > 22)
            {
                if (cooldownTimer >= cooldownDuration * 2 && heightToHero > -3f && heightToHero < 10f && OnGround)
                {
                    int r = Random.Range(1, 3);
                    if (r == 1) attack_1 = true;
                    if (r == 2) attack_2 = true;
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
    /// Moves by setting transform.position, not Rigidbody2D velocity. In cooldown it advances along
    /// transform.right, which rot and the turn logic point at the hero; in runBack it moves the
    /// opposite way at the same speed, in units per second.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -20 || rangeToHero > 20)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -20 && rangeToHero <= 20)
            {
                if (heightToHero < -1f || heightToHero > 4f)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
        if (!oneDead && runBack && !stun && !dmgTaken)
        {
                transform.position += transform.right * -speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Runs once from Update when health reaches zero; setting enemyKey to 1 in PlayerPrefs stores
    /// the kill. agr is cleared so no action branch runs again, then come sounds, animator reset,
    /// kill count, bestiary unlock, experience and a possible drop.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null) fightZone.GetComponent<FightZone>().enemyDead();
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
        GetComponent<Animator>().SetBool("BackJump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText, every other language
        // EngStateText; the trophy texts below use the same rule.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        // Random.Range(0, 101) yields 0..100, so a drop happens on chanceToDrop + 1 of 101 rolls:
        // 100 always drops, and 0 still drops on a roll of 0.
        int r = Random.Range(0, 101);
        if (chanceToDrop >= r)
        {
            // One of the two trophies is chosen 50/50, spawned 4 units above the body under the
            // room's parent, and its trophy text is unlocked; Number is 2 for the first and 3 for
            // the second.
            int q = Random.Range(0, 2);
            if (q == 0)
            {
                GameObject drop = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_1;
                drop.GetComponent<GetEquip>().Number = 2;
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
            if (q == 1)
            {
                GameObject drop = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_2;
                drop.GetComponent<GetEquip>().Number = 3;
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
        GetComponent<Animator>().SetBool("Dead", true);
        // Set last so the whole reward sequence has run before the guard closes.
        oneDead = true;
    }

    /// <summary>
    /// Starts the fight once; repeated calls do nothing. Entering cooldown means the first action
    /// comes only after a full cooldownDuration.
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
    /// Snaps facing to the hero at once, unlike the delayed turn in Update: y rotation 0 faces
    /// right, 180 left, and rotateLeft records which. When the hero has exactly the same x, facing
    /// is left unchanged.
    /// </summary>
    void rot()
    {
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;

            if (rangeToHero > 0.0f)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToHero < 0.0f)
            {
                transform.rotation = Quaternion.Euler(0, 180f, 0);
                rotateLeft = true;
            }
        }
    }

    /// <summary>
    /// Random.Range(0, 100) gives integers 0..99, so a stagger needs both rolls to pass: percent 50
    /// and dmgChance 40 succeed 51/100 × 41/100, about 21% of hits. Ignored at zero health or while
    /// stunned. On success the enemy is pushed away from the hero, every action is cancelled and
    /// cooldownTimer is preset to cooldownDuration / 2.5, so a 5 s cooldown starts 2 s in.
    /// </summary>
    public void DMG(int percent)
    {
        float r = Random.Range(0, 100);
        float q = Random.Range(0, 100);
        if (percent >= r && dmgChance >= q && enStats.health > 0 && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
            if (rangeToHero > 0) GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
            if (rangeToHero < 0) GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            backJump = false;
            attackTimer = 0;
            runBack = false;

            cooldown = false;
            cooldownTimer = cooldownDuration / 2.5f;
            dmgTaken = true;
        }
    }

    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void DEADWEAPDUST()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSoundWeapDust);
    }

    /// <summary>
    /// Turns lookAtObj toward the hero's centre point, then spawns the missile at lghtMissileSpawn
    /// with that transform's rotation, gives it the hero for damage and plays two sounds.
    /// </summary>
    public void LGHTMISSILE()
    {
        lookAtObj.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        GameObject missile = Instantiate(lghtMissile, lghtMissileSpawn.position, lghtMissileSpawn.rotation, room.transform.parent);
        missile.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawn);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    /// <summary>
    /// Places the pillar at the hero's position at the moment of the call, not at the enemy.
    /// </summary>
    public void PILLARSPAWN()
    {
        GameObject skill = Instantiate(pillar, enStats.hero.transform.position, Quaternion.identity, room.transform.parent);
        skill.GetComponent<EnemyDamage>().hero = enStats.hero;
        skill.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    /// <summary>
    /// rot runs first so the jump always goes away from the hero: facing right gives velocity (-62,
    /// 21), facing left (62, 21). backJump makes Update wait for landing before cooldown.
    /// </summary>
    public void BACKJUMP()
    {
        rot();
        if (!rotateLeft)
            GetComponent<Rigidbody2D>().velocity = new Vector2(-62f, 21f);
        if (rotateLeft)
            GetComponent<Rigidbody2D>().velocity = new Vector2(62f, 21f);
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
        backJump = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    /// <summary>
    /// Call when the hero's nextRoomObjects changes so later spawns are parented to the current
    /// room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
