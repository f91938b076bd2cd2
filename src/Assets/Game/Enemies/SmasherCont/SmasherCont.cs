/*
 * Runs a melee enemy as a set of timed phases. Update checks death, stun and hit recoil first,
 * then plays one of three timed attack sequences, then runs a cooldown phase that faces, chases
 * and picks the next attack; FixedUpdate moves the enemy only during cooldown. The flags
 * attack_1..3, cooldown, stun, dmgTaken and oneDead pick the phase, and within a phase they share
 * attackTimer plus the one-shot latches at_1 and at_2. AGR starts the loop by entering cooldown,
 * the public DMG puts the enemy into recoil, and dead runs once when health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmasherCont : MonoBehaviour {
    /// <summary>
    /// Set by AGR and cleared by dead; the attack sequences advance only while it is true.
    /// </summary>
    public bool agr;

    public float speed;
    /// <summary>
    /// True means the fast run: 2.1x speed in FixedUpdate, and no cooldown wait once within 16
    /// units; rt records that a run type was already rolled for the current cooldown.
    /// </summary>
    private bool rType;
    private bool rt;

    /// <summary>
    /// Horizontal offset hero.x minus self.x, so positive means the hero is to the right;
    /// FixedUpdate reads whatever value Update or rot last stored.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Updated only during cooldown; a new attack starts from cooldown only while it lies strictly
    /// between -2 and 7.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Delays turning in cooldown: once the hero is behind the enemy, more than 0.4 s must
    /// accumulate before it flips.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;

    /// <summary>
    /// True when facing left (y rotation 180); it gives the sign of every lunge velocity.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Shared clock for whichever attack is running; it resets to 0 at each attack end or chain,
    /// and keeps counting after death.
    /// </summary>
    public float attackTimer;

    private bool attack_1;
    private bool attack_2;
    private bool attack_3;

    /// <summary>
    /// One-shot latches inside an attack: at_2 marks that the lunge has fired, and at_1 marks that
    /// the chain roll of attacks 1 and 3 has been made.
    /// </summary>
    private bool at_1;
    private bool at_2;

    public bool OnGround;

    /// <summary>
    /// Drawn from [MinCooldownDuration, MaxCooldownDuration] in Start, at each attack start from
    /// cooldown and at each end of recoil or stun.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;

    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun, used to catch the frame where stun begins and the frame where it
    /// ends.
    /// </summary>
    private bool stun;

    /// <summary>
    /// Recoil state entered by DMG; it lasts dmgTakenDuration seconds.
    /// </summary>
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance that a passing DMG roll actually triggers recoil.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percent compared against a 0..100 roll in dead.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Obj_1 of the hero's next-room link; dropped trophies are parented to its parent, and
    /// roomUpdate refreshes it.
    /// </summary>
    private GameObject room;

    /// <summary>
    /// Death latch: dead runs only while it is false, and most phases stop once it is set.
    /// </summary>
    private bool oneDead;
    /// <summary>
    /// Optional; when assigned, it is told about the death.
    /// </summary>
    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip weapDust;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    void Start () {
        enStats = GetComponent<EnemyStats>();
        // Reads the hero through EnemyStats, so enStats.hero must be set before Start.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty 1 lengthens the cooldown bounds by 30%, e.g. Min 2 -> 2/100*130 = 2.6.
        if (PlayerPrefs.GetInt("Diff") == 1) {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        // Difficulty 3 halves both bounds (2 -> 1) and cuts dmgChance to 80% (50 -> 40), so the
        // enemy attacks more often and flinches less.
        if (PlayerPrefs.GetInt("Diff") == 3) {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }

        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }
	void Update () {

        // Death is handled in the first frame health is at or below zero; oneDead then blocks a
        // second call.
        if (enStats.health <= 0 && !oneDead) {
            dead();
        }
        if (oneDead) {
            attackTimer += Time.deltaTime;
            if (attackTimer >= 0.77f && !at_1) {
                at_1 = true;
            }
        }

        // Start of stun: plays the hit sound and halts horizontal motion only when grounded, so an
        // airborne enemy keeps falling.
        if (enStats.stun && !stun && !oneDead) {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
            }
            stun = true;
        }

        if (dmgTaken && !oneDead){
            dmgTakenTimer += Time.deltaTime;
            // End of recoil: redraw the cooldown, face the hero, then attack right away if within
            // 19 units and grounded, otherwise resume the cooldown chase.
            if (dmgTakenTimer >= dmgTakenDuration) {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                rot();
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero >= -19 && rangeToHero <= 19 && OnGround) {
                    // Random.Range with int bounds excludes the upper bound, so this gives 1 or 2;
                    // 2 maps to attack_3, and attack_2 is never picked here.
                    int attack = Random.Range(1, 3);
                    if (attack == 1) {
                        attack_1 = true;
                    }
                    if (attack == 2) {
                        attack_3 = true;
                    }
                }else {
                    cooldown = true;
                }
            }
        }

        // Each stunned frame clears every attack, cooldown and recoil state so that nothing
        // resumes mid-sequence; when enStats.stun turns false, the same next-attack choice as
        // after recoil is made.
        if (stun && !oneDead) {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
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
            at_1 = false;
            at_2 = false;
            cooldown = false;
            cooldownTimer = 0;
            rt = false;
            dmgTaken = false;
            dmgTakenTimer = 0;

            if (!enStats.stun) {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                rot();
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero >= -19 && rangeToHero <= 19 && OnGround) {
                    int attack = Random.Range(1, 3);
                    if (attack == 1) {
                        attack_1 = true;
                    }
                    if (attack == 2) {
                        attack_3 = true;
                    }
                }
                else {
                    cooldown = true;
                }
            }
        }

        // attack_1 timeline: animation flag 0.1-0.5 s, lunge at 62 at 0.88 s, one chain roll in
        // 1.18-1.45 s, stop at 1.35 s, end and cooldown at 1.65 s.
        if (agr && !oneDead && !stun && !dmgTaken) {
            if (attack_1) {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f) {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 0.88f && !at_2) {
                    if (!rotateLeft) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(62, 0);
                    }
                    if (rotateLeft) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-62, 0);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }
                // Random.Range(1, 6) yields 1..5, so a roll of 3 or less is a 60% chance to chain
                // straight into attack_2 when the hero is within 19 units; attackTimer restarts at
                // 0 and the attack_2 block below also runs in this same frame.
                if (attackTimer >= 1.18f && attackTimer < 1.45f && !at_1) {
                    at_1 = true;
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    int attack = Random.Range(1, 6);
                    if (attack <= 3 && rangeToHero >= -19 && rangeToHero <= 19) {
                        if (OnGround) {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        }
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        attackTimer = 0;
                        attack_1 = false;
                        attack_2 = true;
                        at_2 = false;
                        rot();
                    }
                }
                // Stops the lunge; the chain branch above has already stopped it if the chain was
                // taken.
                if (attackTimer >= 1.35f) {
                    if (OnGround) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // Normal end: every latch is cleared so the next sequence starts fresh, then
                // cooldown resumes facing the hero.
                if (attackTimer >= 1.65f) {
                    attackTimer = 0;
                    attack_1 = false;
                    at_2 = false;
                    at_1 = false;
                    cooldown = true;
                    rot();
                }
            }

            // attack_2 is the chained or cooldown-chosen follow-up: lunge at 30 from 0.87 s, stop
            // at 1.75 s, end at 2.5 s, and it never chains further.
            if (attack_2) {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f) {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    // Clears the at_1 that the chain roll left set in attack_1 or attack_3.
                    at_1 = false;
                }
                if (attackTimer >= 0.87f && !at_2) {
                    if (!rotateLeft) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(30, 0);
                    }
                    if (rotateLeft) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 0);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }
                if (attackTimer >= 1.75f) {
                    if (OnGround) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.5f) {
                    attackTimer = 0;
                    attack_2 = false;
                    at_2 = false;
                    at_1 = false;
                    cooldown = true;
                    rot();
                }
            }

            // attack_3 is a longer jumping lunge, (±90, 18) at 0.76 s; its chain window of
            // 1.43-1.7 s opens before the 1.55 s stop.
            if (attack_3) {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f && attackTimer <= 0.5f) {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 0.76f && !at_2) {
                    if (!rotateLeft) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(90, 18);
                    }
                    if (rotateLeft) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-90, 18);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_2 = true;
                }
                if (attackTimer >= 1.43f && attackTimer < 1.7f && !at_1) {
                    at_1 = true;
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    int attack = Random.Range(1, 6);
                    if (attack <= 3 && rangeToHero >= -19 && rangeToHero <= 19) {
                        if (OnGround) {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        }
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        attackTimer = 0;
                        attack_3 = false;
                        attack_2 = true;
                        at_2 = false;
                        rot();
                    }
                }
                if (attackTimer >= 1.55f) {
                    if (OnGround) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 1.8f) {
                    attackTimer = 0;
                    attack_3 = false;
                    at_2 = false;
                    at_1 = false;
                    cooldown = true;
                    rot();
                }
            }
        }

        // Cooldown phase: turn toward the hero with a delay, set run/idle/jump animations, and
        // start an attack once the wait is over.
        if (cooldown && !oneDead && !stun) {
            // This turn uses rangeToHero from before the recompute below; a value of exactly 0
            // changes nothing.
            if (rotateReady) {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f) {
                    rotateReady = false;
                    if (rangeToHero > 0) {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0) {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            // The hero is on the side the enemy is not facing, so arm the delayed turn.
            if (rangeToHero > 0 && rotateLeft && !rotateReady) {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady) {
                rotateReady = true;
            }

            cooldownTimer += Time.deltaTime;

            // Beyond 11 units the enemy runs, or shows Jump when airborne; these bands match the
            // movement checks in FixedUpdate.
            if (rangeToHero < -11 || rangeToHero > 11) {
                if (OnGround) {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (!OnGround) {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }
            if (rangeToHero >= -11 && rangeToHero <= 11) {
                if (OnGround) {
                    // Within 11 units it still runs when the hero is 2 or more below, or 7 or more
                    // above, so it keeps moving instead of idling under or over a platform.
                    if (heightToHero <= -2 || heightToHero >= 7) {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    else {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
                if (!OnGround) {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }

            // Rolled once per cooldown: 1..5, with 3 or less (60%) the normal run and otherwise
            // the fast run.
            if (!rt) {
                int RunType = Random.Range(1, 6);
                if (RunType <= 3) {
                    GetComponent<Animator>().SetFloat("RunType", 0);
                    rType = false;
                }
                else {
                    GetComponent<Animator>().SetFloat("RunType", 1);
                    rType = true;
                }
                rt = true;
            }

            if (rangeToHero >= -16 && rangeToHero <= 16) {

                // A fast run skips the wait by filling the timer as soon as the hero is within 16
                // units.
                if (rType) {
                    cooldownTimer = cooldownDuration;
                }

                if (cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 7 && OnGround) {
                    // 1..3 picks each of the three attacks with equal chance; the cooldown state
                    // is then reset and a new duration drawn for next time.
                    int attack = Random.Range(1, 4);
                    if (attack == 1) {
                        attack_1 = true;
                    }
                    if (attack == 2) {
                        attack_2 = true;
                    }
                    if (attack == 3) {
                        attack_3 = true;
                    }
                    rot();
                    cooldown = false;
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    rt = false;
                }
            }
            // Beyond 17 units, a cooldown that has lasted 3.5x its duration switches to the fast
            // run; e.g. duration 2 switches after 7 s.
            if (rangeToHero < -17 || rangeToHero > 17) {
                if (cooldownTimer >= cooldownDuration * 3.5f) {
                    GetComponent<Animator>().SetFloat("RunType", 1);
                    rType = true;
                }
            }
        }
    }
    /// <summary>
    /// Moves along transform.right, which flips with the 180 rotation, so the enemy always walks
    /// the way it faces; the distance and height bands match the Run animation conditions in
    /// Update.
    /// </summary>
    void FixedUpdate () {
        if (!oneDead && cooldown && !stun && !dmgTaken) {
            if (rangeToHero < -11 || rangeToHero > 11) {

                if (!rType) {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
                else {
                    transform.position += transform.right * (speed * 2.1f) * Time.fixedDeltaTime;
                }
            }
            if (rangeToHero >= -11 && rangeToHero <= 11) {
                if (heightToHero <= -2 || heightToHero >= 7) {
                    if (!rType) {
                        transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }
                    else {
                        transform.position += transform.right * (speed * 2.1f) * Time.fixedDeltaTime;
                    }
                }
            }
        }   
    }

    /// <summary>
    /// One-time death handling: marks the enemy's key as 1 in PlayerPrefs, grants kill and exp,
    /// unlocks the bestiary entry, may drop a trophy, and finally sets Dead and oneDead.
    /// </summary>
    private void dead() {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null) fightZone.GetComponent<FightZone>().enemyDead();
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        agr = false;
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);

        at_1 = false;
        attackTimer = 0;

        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        } else {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // The int roll is 0..100, and a drop happens when chanceToDrop is at least the roll: 100
        // always drops, and 0 still drops on a roll of 0 (1 in 101).
        int chance = Random.Range(0, 101);
        if (chanceToDrop >= chance) {
            // Picks one of the two trophies with equal chance; it spawns 4 units above the body
            // under room's parent and is linked to its matching item script.
            int index = Random.Range(0, 2);
            if (index == 0) {
                GameObject drop = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_1;

                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if (index == 1) {
                GameObject drop = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_2;

                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }
    /// <summary>
    /// Only the first call has an effect: it enters cooldown facing the hero.
    /// </summary>
    public void AGR() {
        if (!agr) {
            agr = true;
            cooldown = true;
            rot();
        }
    }
    /// <summary>
    /// Faces the hero and refreshes rangeToHero; when the hero has exactly the same x, the facing
    /// is kept.
    /// </summary>
    private void rot() {
        if (!oneDead) {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0) {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToHero < 0) {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
        }
    }
    /// <summary>
    /// Two independent rolls of 0..99; for example percent 30 passes on 0..30, a 31% chance, and
    /// dmgChance is tested the same way. Nothing happens while dead or stunned.
    /// </summary>
    public void DMG(int percent) {
        float ChanceToGet = Random.Range(0, 100);
        float ChanceToTrig = Random.Range(0, 100);
        if (percent >= ChanceToGet && dmgChance >= ChanceToTrig && enStats.health > 0 && enStats.stun == false) {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            // Pushes away from the hero; a range of exactly 0 leaves the velocity as it was.
            if (rangeToHero > 0) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
            }
            if (rangeToHero < 0) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
            }
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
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
            at_1 = false;
            at_2 = false;
            cooldown = false;
            // The cooldown clock is preset to a random duration divided by 2.5, e.g. 0.8-1.6 for
            // bounds 2-4, so a cooldown resumed after recoil has less left to wait.
            cooldownTimer = Random.Range(MinCooldownDuration, MaxCooldownDuration) / 2.5f;
            rt = false;

            dmgTaken = true;
        }
    }
    /// <summary>
    /// Plays the weapDust clip through the hero's HeroController.
    /// </summary>
    public void DEADSOUND() {
        enStats.hero.GetComponent<HeroController>().play(weapDust);
    }
    /// <summary>
    /// Re-reads room so that later drops go to the hero's current next room.
    /// </summary>
    public void roomUpdate() {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
