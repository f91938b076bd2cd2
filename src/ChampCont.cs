/*
 * Runs a two-stage boss fight for the object it is attached to. Update drives a frame-timed state
 * machine whose phases are boolean flags, and FixedUpdate moves the body during the cooldown
 * pacing and the attack-two charge. AGR or BR_AGR starts the intro phase. After that the boss
 * alternates between a cooldown, where it walks, runs or backs off and picks a move by distance
 * and elapsed time, and an attack or dodge phase that hands control back to cooldown when it ends.
 * Every phase advances the shared attackTimer and fires its timed steps once through the shared
 * at_ flags, so each handoff resets or presets them. DMG from outside can interrupt any phase,
 * half health switches to stage two, and zero health runs dead or BRdead once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChampCont : MonoBehaviour
{
    /// <summary>
    /// Horizontal offset of the hero from the boss, hero x minus boss x, so a positive value means
    /// the hero is to the right. It is refreshed in many places, and FixedUpdate reads whatever
    /// Update last stored. Example: with the boss at x 10 and the hero at x 4 the value is -6, so
    /// the hero is on the left.
    /// </summary>
    public float rangeToHero;
    public float speed;
    /// <summary>
    /// Set by AGR or BR_AGR and cleared on death; the attack and dodge phases in Update run only
    /// while it is true.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Allows only one mid-cooldown re-roll of runType per cooldown. It is cleared when a new
    /// attack is chosen, on a stagger and during stun.
    /// </summary>
    bool bk;
    /// <summary>
    /// Marks that the hero is behind the boss during cooldown. The turn itself waits until
    /// rotateTimer passes 0.4 seconds, so the boss turns late rather than at once.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    /// <summary>
    /// Matches the facing set through Quaternion.Euler: true when the body is rotated 180 degrees
    /// on Y. Every lunge, dash and missile direction is chosen from this flag, so it must stay in
    /// step with transform.rotation.
    /// </summary>
    public bool rotateLeft;
    /// <summary>
    /// Only read in this class. The flip ending, the stun halt, the jump landing and the late
    /// attack-five steps all wait on whatever component keeps it updated.
    /// </summary>
    public bool OnGround;
    /// <summary>
    /// Intro phase flag, set by AGR or BR_AGR and cleared 1.2 seconds later, when the first
    /// cooldown begins.
    /// </summary>
    public bool start;
    /// <summary>
    /// Shared clock for whichever phase is active: the intro, the stage change, every attack, both
    /// dodges, the flip and the post-death trophy delay. Because all of them reuse it, every
    /// handoff either resets it to 0 or presets it, for example to 0.1 when one attack chains into
    /// another.
    /// </summary>
    float attackTimer;
    /// <summary>
    /// Phase flags for the five attacks. Transitions in this class clear the old phase flag when
    /// they set a new one.
    /// </summary>
    bool attack_1;
    bool attack_2;
    bool attack_3;
    bool attack_4;
    bool attack_5;
    /// <summary>
    /// Flip attack phase; it is only chosen in stage two, at mid range.
    /// </summary>
    bool flips;
    /// <summary>
    /// One-shot step flags shared by every phase. Each marks that a timed step such as a lunge, a
    /// sound or a spawn has already fired. Their meaning differs from phase to phase, so a phase
    /// that leaves one set would skip the matching step of the next phase; that is why phase
    /// endings and chains clear them.
    /// </summary>
    bool at_1;
    bool at_2;
    bool at_3;
    bool at_4;
    bool at_5;
    /// <summary>
    /// Dodge phases started after a stagger, after a stun or from an attack's decision window. The
    /// roll dashes away while facing away from the hero; the jump leaps away while facing the hero
    /// and fires missiles.
    /// </summary>
    bool roll;
    /// <summary>
    /// Turned on 0.25 seconds into the stage change and never turned off in this class.
    /// </summary>
    public GameObject rollTrail;
    bool jump;

    public GameObject lghtExp;
    public Transform lghtExpSpawn;
    /// <summary>
    /// Seconds between lightning explosions during the stage-one charge. Stage two divides it by
    /// 1.75 for the charge and by 1.25 during a roll.
    /// </summary>
    public float lghtExpSpawnCycle;
    /// <summary>
    /// Counts up toward the next lightning explosion during the charge and the stage-two roll; it
    /// is set back to 0 after each spawn.
    /// </summary>
    float attack_2_Timer;
    /// <summary>
    /// Keeps the intro sound to one play; nothing in this class clears it.
    /// </summary>
    bool stSound;

    public GameObject axeExp;
    public Transform axeExpSpawn;
    /// <summary>
    /// Paces the charge run sound and the flip sound. It is set negative after each play, and the
    /// sound plays again once the timer climbs back to zero.
    /// </summary>
    float at_2_runTimer;

    public GameObject missile;
    public GameObject bigMissile;
    public Transform missileSpawn;
    public Transform bigMissileSpawn;

    /// <summary>
    /// True only during the 0.75-second stage-change phase; DMG ignores hits while it is set.
    /// </summary>
    bool inStage_2;
    /// <summary>
    /// Set once, at the change to stage two, and never cleared in this class. It selects the longer
    /// stage-two variant of each attack, faster lightning spawns and the flip attack.
    /// </summary>
    bool stage_2;
    public GameObject axeHand;
    public GameObject axeSpine_1;
    public GameObject axeSpine_2;

    /// <summary>
    /// Time spent in the current cooldown. The mode re-roll, the close attacks and the mid-range
    /// moves all compare it against multiples of cooldownDuration.
    /// </summary>
    float cooldownTimer;
    /// <summary>
    /// A fresh random draw between the cooldown bounds for each cooldown. It is halved after a
    /// stagger or a stun, so the boss strikes back sooner.
    /// </summary>
    float cooldownDuration;
    /// <summary>
    /// Cooldown movement mode, read by Update and FixedUpdate. Mode 1 walks toward the hero at
    /// speed, mode 2 backs away at speed, and mode 3 runs toward the hero at twice speed and
    /// attacks as soon as it is within 15 units.
    /// </summary>
    private int runType = 1;
    public float minCooldownDuration;
    public float maxCooldownDuration;
    /// <summary>
    /// True while the boss is between actions; the Cooldown region of Update and the pacing code in
    /// FixedUpdate run only then.
    /// </summary>
    public bool cooldown;

    /// <summary>
    /// Local copy of the EnemyStats stun flag; comparing the two detects when a stun starts and
    /// when it ends.
    /// </summary>
    bool stun;
    /// <summary>
    /// Set by DMG and cleared after dmgTakenDuration, when the boss either dodges or goes back to
    /// cooldown.
    /// </summary>
    public bool dmgTaken;
    float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance that DMG actually staggers the boss. It is compared against a whole-number
    /// roll from 0 to 99, so a value of 100 or more passes this roll every time.
    /// </summary>
    public float dmgChance;

    public GameObject lattice;
    /// <summary>
    /// While true, Update plays the lattice sound four times, 0.12 seconds apart, and then clears
    /// it.
    /// </summary>
    bool lattOpen;
    float lattTimer;
    /// <summary>
    /// Counts the lattice sounds played in the current run of the lattice effect.
    /// </summary>
    int lattNumber;
    public GameObject trans_1;
    public GameObject trans_2;

    public GameObject healthBarObj;
    EnemyStats enStats;
    public GameObject plotObject;
    public GameObject bossRoom;
    public GameObject bossRoomParent;
    public GameObject trophyObj;

    /// <summary>
    /// Set at the end of dead or BRdead. It keeps the death routine from running twice and stops
    /// the attack, stagger, cooldown and movement code.
    /// </summary>
    bool oneDead;

    #region sounds
    [Header("ЗВУКИ")]
    public AudioClip latticeCycle;
    public AudioClip whoosh;
    public AudioClip lightExp;
    public AudioClip stormSound;
    public AudioClip attack_2_prep;
    public AudioClip attack_2_run;
    public AudioClip flipCycle;
    public AudioClip rollSound;
    public AudioClip step_1;
    public AudioClip step_2;
    public AudioClip step_3;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    /// <summary>
    /// Activated in dead right after the camera music source is disabled; BRdead does not touch it.
    /// </summary>
    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;
    #endregion

    /// <summary>
    /// Templates for the extra enemies spawned in NG+; each is copied once, when health first falls
    /// to its threshold.
    /// </summary>
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    /// <summary>
    /// One-shot guards so each NG+ enemy is spawned only once per fight.
    /// </summary>
    bool en_1;
    bool en_2;
    bool en_3;

    /// <summary>
    /// Selects BRdead instead of dead on death, and turns off the NG+ spawns and the trophy delay.
    /// </summary>
    public bool bossRush;
    public GameObject bossRushScript;

    /// <summary>
    /// Caches EnemyStats and, once before the first Update, scales the cooldown bounds and the
    /// stagger chance by difficulty. Later draws of cooldownDuration use the scaled bounds.
    /// </summary>
    private void Start()
    {
        enStats = GetComponent<EnemyStats>();

        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

        // PlayerPrefs returns 0 for a missing key; 0 matches neither branch, so the inspector
        // values stay as they are.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            // Scales both bounds to 130 percent, so the boss waits longer between attacks; for
            // example, 2 and 4 seconds become 2.6 and 5.2.
            minCooldownDuration = (minCooldownDuration / 100) * 130;
            maxCooldownDuration = (maxCooldownDuration / 100) * 130;
        }
        else if (PlayerPrefs.GetInt("Diff") == 3) //Кошмар
        {
            // Halves both bounds, so 2 and 4 seconds become 1 and 2, and cuts the stagger chance
            // to 80 percent of its value, so 50 becomes 40.
            minCooldownDuration = (minCooldownDuration / 100) * 50;
            maxCooldownDuration = (maxCooldownDuration / 100) * 50;
            dmgChance = (dmgChance / 100) * 80;
        }
    }

    /// <summary>
    /// Runs the state machine each frame in a fixed order: death check, stun entry, stagger
    /// recovery, stun hold, lattice sound, trophy delay, NG+ spawns, the intro or stage change, the
    /// active attack or dodge, and finally cooldown. A phase set earlier in the frame is processed
    /// by any later block in the same frame, so the order of the phase blocks decides whether a new
    /// phase starts advancing this frame or the next.
    /// </summary>
    private void Update()
    {
        // Death is handled once, guarded by oneDead. Because oneDead is set inside, every later
        // block that checks it is skipped from this same frame on.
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

        // Stun entry is detected by comparing EnemyStats.stun with the local flag, so the sound
        // and the grounded halt happen once per stun.
        if (enStats.stun && !stun)
        {
            enStats.hero.GetComponent<HeroController>().play(deadSound);

            // Only a grounded boss is stopped; in the air it keeps its current velocity.
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }

            stun = true;
        }

        #region DmgTaken
        // After a stagger that has lasted dmgTakenDuration, the boss decides whether to dodge.
        // This runs only while it is alive.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer += Time.deltaTime;

            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);

                // Random.Range with int arguments excludes the upper bound, so action is 0 to 100;
                // values up to 75 lead to a dodge attempt in 76 of 101 cases.
                int action = Random.Range(0, 101);
                if (action <= 75)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    // A dodge is only tried when the hero is within 19 units horizontally. Farther
                    // away, or on the other 25 of 101 rolls, the boss goes straight to cooldown.
                    if (rangeToHero >= -19 && rangeToHero <= 19)
                    {
                        // act is 1 or 2 with even odds: 1 rolls and 2 jumps. The roll faces away
                        // from the hero and the jump faces toward it, and both phases then move
                        // the boss away from the hero. With the hero exactly level, neither facing
                        // branch runs and the current facing is kept.
                        int act = Random.Range(1, 3);
                        if (act == 1)
                        {
                            if (rangeToHero > 0)
                            {
                                transform.rotation = Quaternion.Euler(0, 180, 0);
                                rotateLeft = true;
                            }
                            if (rangeToHero < 0)
                            {
                                transform.rotation = Quaternion.Euler(0, 0, 0);
                                rotateLeft = false;
                            }
                            GetComponent<Animator>().SetBool("Roll", true);
                            enStats.hero.GetComponent<HeroController>().play(rollSound);
                            roll = true;
                        }
                        if (act == 2)
                        {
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
                            GetComponent<Animator>().SetBool("Jump", true);
                            enStats.hero.GetComponent<HeroController>().play(rollSound);
                            jump = true;
                        }
                    }

                    else
                    {
                        cooldown = true;
                    }
                }

                else
                {
                    cooldown = true;
                }

            }
        }
        #endregion

        #region Stun
        // Held every frame while stunned: all phase flags, one-shot flags, timers and animator
        // bools are cleared and dontStun is released, so whatever was running cannot resume when
        // the stun ends.
        if (stun)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_5", false);
            GetComponent<Animator>().SetBool("Roll", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Disabled", true);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            attack_5 = false;
            flips = false;
            roll = false;
            jump = false;
            at_1 = false;
            at_2 = false;
            at_3 = false;
            at_4 = false;
            attack_2_Timer = 0;
            at_2_runTimer = 0;
            bk = false;

            enStats.dontStun = false;

            dmgTaken = false;
            dmgTakenTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            // Drawn at half length so the first attack after a stun comes sooner. It is redrawn
            // every stunned frame, and the draw from the last frame is the one used; bounds of 2
            // and 4 give 1 to 2 seconds.
            cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration) / 2;
            attackTimer = 0;

            // The stun ends when EnemyStats clears its flag. A hero within 19 units then always
            // gets a roll or a jump, with even odds, facing chosen as after a stagger; a farther
            // hero sends the boss to cooldown.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("Disabled", false);
                stun = false;
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                if (rangeToHero >= -19 && rangeToHero <= 19)
                {
                    int action = Random.Range(1, 3);
                    if (action == 1)
                    {
                        if (rangeToHero > 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }
                        if (rangeToHero < 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        GetComponent<Animator>().SetBool("Roll", true);
                        enStats.hero.GetComponent<HeroController>().play(rollSound);
                        roll = true;
                    }
                    if (action == 2)
                    {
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
                        GetComponent<Animator>().SetBool("Jump", true);
                        enStats.hero.GetComponent<HeroController>().play(rollSound);
                        jump = true;
                    }
                }

                else
                {
                    cooldown = true;
                }
            }
        }
        #endregion

        // Plays the lattice sound on a 0.12-second beat. The timer resets after each play and the
        // fourth play stops the effect, so it lasts about 0.48 seconds.
        if (lattOpen)
        {
            lattTimer += Time.deltaTime;
            if (lattTimer >= 0.12f)
            {
                enStats.hero.GetComponent<HeroController>().play(latticeCycle);
                lattTimer = 0;

                lattNumber++;
                if (lattNumber >= 4)
                {
                    lattTimer = 0;
                    lattNumber = 0;
                    lattOpen = false;
                }
            }
        }

        #region OneDead Effect
        // After a story death the trophy is granted once, 1.5 seconds later; dead zeroed
        // attackTimer and at_1 to set up this delay.
        if (oneDead && !bossRush)
        {
            attackTimer += Time.deltaTime;
            if (attackTimer >= 1.5f && !at_1)
            {
                trophyObj.GetComponent<GetEquip>().Get(enStats.hero);
                at_1 = true;
            }
        }
        #endregion

        #region Aggr
        // Everything in this region runs only while the boss is aggressive, alive and not stunned.
        if (agr && !oneDead && !stun)
        {
            if (!bossRush)
            {
                // In NG+, extra enemies appear at 90, 60 and 30 percent health, one each; for a
                // maxHealth of 1000 the thresholds are 900, 600 and 300. One heavy hit can cross
                // several thresholds, and every matching spawn then happens in the same frame.
                if (PlayerPrefs.HasKey("NG+") && !en_1 && enStats.health <= (enStats.maxHealth / 100) * 90)
                {
                    // The copy keeps the template's world position and is parented under the
                    // parent of Obj_1 from the hero's nextRoomObjects. It is activated explicitly,
                    // so the template itself can stay inactive.
                    GameObject en = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    en.SetActive(true);
                    en_1 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_2 && enStats.health <= (enStats.maxHealth / 100) * 60)
                {
                    GameObject en = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    en.SetActive(true);
                    en_2 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_3 && enStats.health <= (enStats.maxHealth / 100) * 30)
                {
                    GameObject en = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    en.SetActive(true);
                    en_3 = true;
                }
            }

            #region Start
            // Intro: a lightning sound plays at 0.75 seconds, and at 1.2 seconds the boss turns to
            // the hero and the fight proper begins in cooldown.
            if (start)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.75f && !stSound)
                {
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().LightningDamage);
                    stSound = true;
                }

                if (attackTimer >= 1.2f)
                {
                    rot();

                    start = false;
                    cooldown = true;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    // The first cooldown starts half spent, so the first attack comes early. With
                    // a 3-second draw the timer starts at 1.5, and a walking boss attacks 1.5
                    // seconds later once it is within 15 units.
                    cooldownTimer = cooldownDuration / 2;
                    // The fight gravity, the collider, the health bar and stun vulnerability are
                    // switched on here, at the end of the intro.
                    GetComponent<Rigidbody2D>().gravityScale = 14;
                    GetComponent<CapsuleCollider2D>().enabled = true;
                    attackTimer = 0;

                    healthBarObj.SetActive(true);
                    enStats.dontStun = false;

                    // The boss track is swapped in while the camera source is disabled, and the
                    // source is then enabled again; no Play call is made in this class.
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
                }
            }
            #endregion

            #region Stage_2
            // Stage change, started from cooldown at half health. At 0.25 seconds the axe moves to
            // the hand and the trail appears, at 0.48 a lightning sound plays, and at 0.75 the
            // boss returns to cooldown with shorter timings.
            if (inStage_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.25f && !at_1)
                {
                    axeHand.SetActive(true);
                    axeSpine_1.SetActive(false);
                    axeSpine_2.SetActive(false);

                    rollTrail.SetActive(true);

                    at_1 = true;
                }

                if (attackTimer >= 0.48f && !at_2)
                {
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().LightningDamage);
                    at_2 = true;
                }

                if (attackTimer >= 0.75f)
                {
                    attackTimer = 0;
                    // Both bounds shrink by a factor of 1.5 for the rest of the fight, so 3 and 6
                    // seconds become 2 and 4. This happens once, because stage_2 prevents a second
                    // transition; the dontStun set when the change began is released here.
                    maxCooldownDuration /= 1.5f;
                    minCooldownDuration /= 1.5f;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    enStats.dontStun = false;

                    GetComponent<Animator>().SetBool("Stage_2", false);
                    at_1 = false;
                    at_2 = false;

                    inStage_2 = false;
                    cooldown = true;
                }
            }
            #endregion

            // Attack one: animation from 0.1 seconds, a lunge at 25 with a whoosh at 1.2, and a
            // storm sound at 1.26. A stage-specific tail then chains into another attack, dodges,
            // or winds down into cooldown.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                // The animator bool is set on every frame from 0.1 to 0.5 seconds rather than
                // once. Chained attacks preset the timer to 0.1, which puts them straight into
                // this window on their first update.
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                // The lunge direction follows rotateLeft: +25 when facing right and -25 when
                // facing left. The one-shot flag makes it a single impulse rather than a push
                // every frame.
                if (attackTimer >= 1.2f && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(25f, 0);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-25f, 0);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                if (attackTimer >= 1.26f && !at_2)
                {
                    enStats.hero.GetComponent<HeroController>().play(stormSound);
                    at_2 = true;
                }

                #region stage_1
                // Stage-one tail: a decision window from 1.6 to 1.9 seconds, idle at 2.0 and
                // cooldown at 2.2.
                if (!stage_2)
                {
                    // The decision needs the hero within 16 units and not flagged as damaged by
                    // HeroController. The first frame both hold ends attack one one way or the
                    // other; if they never hold, the attack simply winds down.
                    if (attackTimer >= 1.6f && attackTimer < 1.9f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f)
                        {
                            // chance runs from 0 to 100. At 70 or less, 71 of 101 rolls, the boss
                            // chains into attack three, four or five with equal odds; otherwise it
                            // dodges.
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 4);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_1", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_1 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    // Presetting the shared timer to 0.1 lets the next attack
                                    // start its animation at once. The attack-three to attack-five
                                    // blocks run later in this Update, so the chosen attack also
                                    // advances in this same frame.
                                    attackTimer = 0.1f;
                                    attack_3 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_1", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_1 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_4 = true;
                                }

                                if (act == 3)
                                {
                                    GetComponent<Animator>().SetBool("Attack_1", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_1 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_5 = true;
                                }
                            }
                            else
                            {
                                // On a dodge the timer goes back to 0 for the roll or jump, and
                                // facing is chosen as after a stagger: the roll faces away from
                                // the hero and the jump faces toward it.
                                GetComponent<Animator>().SetBool("Attack_1", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_1 = false;
                                at_1 = false;
                                at_2 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }
                    // Idle from 2.0 seconds stops the lunge; the phase then waits until 2.2
                    // seconds before handing over to cooldown, facing the hero.
                    if (attackTimer >= 2f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    if (attackTimer >= 2.2f)
                    {
                        attackTimer = 0;
                        attack_1 = false;
                        at_1 = false;
                        at_2 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion

                #region stage_2
                // Stage-two tail: a stop and re-aim at 1.65 seconds, a second lunge at 45 at 2.12,
                // an axe explosion at 2.26, a decision window from 2.4 to 2.75, idle at 2.8 and
                // cooldown at 3.0.
                if (stage_2)
                {
                    // Clearing at_5 here arms the second lunge for this attack. at_5 is used only
                    // by this tail and otherwise stays set from the last time.
                    if (attackTimer >= 1.65f && !at_4)
                    {
                        rot();
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        at_4 = true;
                        at_5 = false;
                    }

                    if (attackTimer >= 2.12f && !at_5)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(45f, 0f);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-45f, 0f);
                        }
                        enStats.hero.GetComponent<HeroController>().play(whoosh);
                        at_5 = true;
                    }

                    // The explosion's EnemyDamage is given the hero, as with the other hazards
                    // spawned in this class.
                    if (attackTimer >= 2.26f && !at_3)
                    {
                        GameObject axExp = Instantiate(axeExp, axeExpSpawn.position, Quaternion.identity, bossRoomParent.transform.parent);
                        axExp.GetComponent<EnemyDamage>().hero = enStats.hero;

                        enStats.hero.GetComponent<HeroController>().play(lightExp);
                        enStats.hero.GetComponent<HeroController>().play(stormSound);
                        at_3 = true;
                    }

                    if (attackTimer >= 2.4f && attackTimer < 2.75f)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        // Same choice as in stage one, but at_3 and at_4 are also cleared, because
                        // this tail used them.
                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 4);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_1", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_1 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    at_4 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_3 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_1", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_1 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    at_4 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_4 = true;
                                }
                                if (act == 3)
                                {
                                    GetComponent<Animator>().SetBool("Attack_1", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_1 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    at_4 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_5 = true;
                                }
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_1", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_1 = false;
                                at_1 = false;
                                at_2 = false;
                                at_3 = false;
                                at_4 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }
                    if (attackTimer >= 2.8f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    // Cleanup clears every one-shot flag the stage-two tail used, releases
                    // dontStun and faces the hero before cooldown.
                    if (attackTimer >= 3f)
                    {
                        attackTimer = 0;
                        attack_1 = false;
                        at_1 = false;
                        at_2 = false;
                        at_3 = false;
                        at_4 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion
            }

            // Attack two is the mid-range charge. The animation starts at 0.1 seconds and a
            // wind-up sound plays at 0.59. From 0.85 to 2.0 FixedUpdate drives the boss forward
            // while lightning explosions and run sounds repeat. Idle follows at 2.0 and cooldown
            // at 2.2.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (attackTimer >= 0.59f && !at_2)
                {
                    enStats.hero.GetComponent<HeroController>().play(attack_2_prep);
                    at_2 = true;
                }

                if (attackTimer >= 0.85f && !at_1)
                {
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    // Priming attack_2_Timer to a full cycle makes the first explosion spawn on
                    // the first charging frame.
                    attack_2_Timer = lghtExpSpawnCycle;
                    at_1 = true;
                }

                // This charge window matches the one FixedUpdate uses for movement, so explosions
                // and run sounds accompany the boss only while it is moving.
                if (attackTimer >= 0.85f && attackTimer <= 2f)
                {
                    attack_2_Timer += Time.deltaTime;

                    #region stage_1
                    if (!stage_2)
                    {
                        // In stage one an explosion spawns each time the timer reaches
                        // lghtExpSpawnCycle. With a 0.3-second cycle, the 1.15-second charge gives
                        // about four explosions, the first at its start.
                        if (attack_2_Timer >= lghtExpSpawnCycle)
                        {
                            // The explosion copies the boss rotation, so it faces the charge
                            // direction; its EnemyDamage and SoundCycle both receive the hero.
                            GameObject lghtEx = Instantiate(lghtExp, lghtExpSpawn.position, transform.rotation, bossRoomParent.transform.parent);
                            lghtEx.GetComponent<EnemyDamage>().hero = enStats.hero;
                            lghtEx.GetComponent<SoundCycle>().hero = enStats.hero;
                            attack_2_Timer = 0;
                        }

                        // Run sound pacing: the timer starts at 0, so the first sound plays at
                        // once, and each play sets it to -0.15, so the next comes 0.15 seconds
                        // later.
                        at_2_runTimer += Time.deltaTime;
                        if (at_2_runTimer >= 0f)
                        {
                            enStats.hero.GetComponent<HeroController>().play(attack_2_run);
                            at_2_runTimer = -0.15f;
                        }
                    }
                    #endregion

                    #region stage_2
                    else
                    {
                        // Stage two spawns faster: a 0.35-second cycle divided by 1.75 gives one
                        // explosion every 0.2 seconds, and the run sound repeats every 0.09
                        // seconds.
                        if (attack_2_Timer >= lghtExpSpawnCycle / 1.75f)
                        {
                            GameObject lghtEx = Instantiate(lghtExp, lghtExpSpawn.position, transform.rotation, bossRoomParent.transform.parent);
                            lghtEx.GetComponent<EnemyDamage>().hero = enStats.hero;
                            lghtEx.GetComponent<SoundCycle>().hero = enStats.hero;
                            attack_2_Timer = 0;
                        }

                        at_2_runTimer += Time.deltaTime;
                        if (at_2_runTimer >= 0f)
                        {
                            enStats.hero.GetComponent<HeroController>().play(attack_2_run);
                            at_2_runTimer = -0.09f;
                        }
                    }
                    #endregion
                }

                if (attackTimer >= 2f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // Cleanup zeroes the sound pacing timer so the next charge or flip starts with an
                // immediate sound.
                if (attackTimer >= 2.2f)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    at_1 = false;
                    at_2 = false;
                    at_2_runTimer = 0;
                    enStats.dontStun = false;
                    cooldown = true;
                    rot();
                }
            }

            // Attack three: animation from 0.1 seconds and a lunge at 38 at 0.8, then a
            // stage-specific tail.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (attackTimer >= 0.8f && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(38f, 0f);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-38f, 0f);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                #region Stage_1
                // Stage-one tail: the decision window from 1.3 to 1.8 seconds overlaps the idle
                // switch at 1.75, which is why the chain and dodge branches clear Idle again.
                // Cooldown follows at 2.1.
                if (!stage_2)
                {
                    if (attackTimer >= 1.75f)
                    {
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    if (attackTimer >= 1.3f && attackTimer < 1.8f)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                // From attack three the chain goes only to attack four or five,
                                // with even odds; no attack chains into itself.
                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_3", false);
                                    GetComponent<Animator>().SetBool("Idle", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_3 = false;
                                    at_1 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_4 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_3", false);
                                    GetComponent<Animator>().SetBool("Idle", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_3 = false;
                                    at_1 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_5 = true;
                                }
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_3", false);
                                GetComponent<Animator>().SetBool("Idle", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_3 = false;
                                at_1 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }

                    // Only at_1 was used by the stage-one tail, so only it needs clearing before
                    // cooldown.
                    if (attackTimer >= 2.1f)
                    {
                        attackTimer = 0;
                        attack_3 = false;
                        at_1 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion

                #region Stage_2
                // Stage-two tail: a stop and re-aim at 1.11 seconds, a dash at 60 at 1.22, a
                // decision window from 1.7 to 2.3, idle at 2.4 and cooldown at 2.6.
                if (stage_2)
                {
                    // The re-aim through rot falls between the two lunges, so the second dash
                    // heads toward the hero even if the first carried the boss past.
                    if (attackTimer >= 1.11f && !at_2)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        at_2 = true;
                        rot();
                    }

                    if (attackTimer >= 1.22f && !at_3)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(60f, 0f);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-60f, 0f);
                        }
                        enStats.hero.GetComponent<HeroController>().play(whoosh);
                        at_3 = true;
                    }

                    // Same two-way chain or dodge as in stage one; every one-shot flag this tail
                    // used is cleared before handing over.
                    if (attackTimer >= 1.7f && attackTimer < 2.3f)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_3", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_3 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    at_4 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_4 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_3", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_3 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    at_4 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_5 = true;
                                }
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_3", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_3 = false;
                                at_1 = false;
                                at_2 = false;
                                at_3 = false;
                                at_4 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }

                    if (attackTimer >= 2.4f)
                    {
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    if (attackTimer >= 2.6f)
                    {
                        attackTimer = 0;
                        attack_3 = false;
                        at_1 = false;
                        at_2 = false;
                        at_3 = false;
                        at_4 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion
            }

            // Attack four: animation from 0.1 seconds and a lunge at 38 at 0.78, then a
            // stage-specific tail.
            if (attack_4)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (attackTimer >= 0.78f && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(38f, 0f);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-38f, 0f);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                #region Stage_1
                // Stage-one tail: a decision window from 1.4 to just under 1.8 seconds, idle from
                // 1.8 and cooldown at 2.2.
                if (!stage_2)
                {
                    if (attackTimer >= 1.8f)
                    {
                        GetComponent<Animator>().SetBool("Attack_4", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    // The chain goes to attack three or five. Attack three's block runs earlier in
                    // Update, so that chain starts advancing next frame, while a chain to attack
                    // five advances in this same frame.
                    if (attackTimer >= 1.4f && attackTimer < 1.8f)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_4", false);
                                    GetComponent<Animator>().SetBool("Idle", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_4 = false;
                                    at_1 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_3 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_4", false);
                                    GetComponent<Animator>().SetBool("Idle", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_4 = false;
                                    at_1 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_5 = true;
                                }
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_4", false);
                                GetComponent<Animator>().SetBool("Idle", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_4 = false;
                                at_1 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }

                    // Only at_1 was used by this tail, so only it is cleared before cooldown.
                    if (attackTimer >= 2.2f)
                    {
                        attackTimer = 0;
                        attack_4 = false;
                        at_1 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion

                #region Stage_2
                // Stage-two tail: a stop and re-aim at 1.1 seconds, a dash at 32 at 1.4, a
                // decision window from 1.8 to 2.2, idle at 2.3 and cooldown at 2.5.
                if (stage_2)
                {
                    if (attackTimer >= 1.1f && !at_2)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        rot();
                        at_2 = true;
                    }

                    if (attackTimer >= 1.4f && !at_3)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(32f, 0f);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-32f, 0f);
                        }
                        enStats.hero.GetComponent<HeroController>().play(whoosh);
                        at_3 = true;
                    }

                    // Same chain or dodge as in stage one, clearing the three one-shot flags this
                    // tail used.
                    if (attackTimer >= 1.8f && attackTimer < 2.2f)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_4", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_4 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_3 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_4", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_4 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_5 = true;
                                }
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_4", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_4 = false;
                                at_1 = false;
                                at_2 = false;
                                at_3 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }

                    if (attackTimer >= 2.3f)
                    {
                        GetComponent<Animator>().SetBool("Attack_4", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    if (attackTimer >= 2.5f)
                    {
                        attackTimer = 0;
                        attack_4 = false;
                        at_1 = false;
                        at_2 = false;
                        at_3 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion
            }

            // Attack five: animation from 0.1 seconds and a lunge at 54 at 0.83, then a
            // stage-specific tail.
            if (attack_5)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_5", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (attackTimer >= 0.83f && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(54f, 0f);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-54f, 0f);
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                #region Stage_1
                // Stage-one tail: a decision window from 1.3 to 1.7 seconds chaining to attack
                // three or four, idle and a stop from 1.65, and cooldown at 2.0. Both chain
                // targets run earlier in Update, so a chain from here starts advancing next frame.
                if (!stage_2)
                {
                    if (attackTimer >= 1.65f)
                    {
                        GetComponent<Animator>().SetBool("Attack_5", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    if (attackTimer >= 1.3f && attackTimer < 1.7f)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_5", false);
                                    GetComponent<Animator>().SetBool("Idle", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_5 = false;
                                    at_1 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_3 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_5", false);
                                    GetComponent<Animator>().SetBool("Idle", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_5 = false;
                                    at_1 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_4 = true;
                                }
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_5", false);
                                GetComponent<Animator>().SetBool("Idle", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_5 = false;
                                at_1 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                            }
                        }
                    }

                    if (attackTimer >= 2f)
                    {
                        attackTimer = 0;
                        attack_5 = false;
                        at_1 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion

                #region Stage_2
                // The stage-two tail adds a dash at 48 at 1.35 seconds and a leap at 1.5 that is
                // 60 forward and 52 up, so its later steps wait for landing.
                if (stage_2)
                {
                    // The dash velocity is taken from rotateLeft before rot re-aims the boss; the
                    // leap that follows uses the new facing.
                    if (attackTimer >= 1.35f && !at_3)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(48f, 0f);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-48f, 0f);
                        }
                        rot();
                        at_3 = true;
                    }

                    if (attackTimer >= 1.5f && !at_2)
                    {
                        if (!rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(60f, 52f);
                        }
                        if (rotateLeft)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-60f, 52f);
                        }
                        enStats.hero.GetComponent<HeroController>().play(whoosh);
                        at_2 = true;
                    }

                    // From 2.3 seconds the animation goes idle, but velocity is only cleared on
                    // the ground, so a leap still in the air is not stopped.
                    if (attackTimer >= 2.3f)
                    {
                        GetComponent<Animator>().SetBool("Attack_5", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        if(OnGround)
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    // The decision only opens while grounded, between 1.9 and 2.4 seconds. This
                    // window overlaps the idle switch at 2.3, so both branches clear Idle at the
                    // end.
                    if (attackTimer >= 1.9f && attackTimer < 2.4f && OnGround)
                    {
                        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                        if (rangeToHero >= -16f && rangeToHero <= 16f && !enStats.hero.GetComponent<HeroController>().damageTaken)
                        {
                            int chance = Random.Range(0, 101);
                            if (chance <= 70)
                            {
                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    GetComponent<Animator>().SetBool("Attack_5", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_5 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_3 = true;
                                }

                                if (act == 2)
                                {
                                    GetComponent<Animator>().SetBool("Attack_5", false);
                                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                    attack_5 = false;
                                    at_1 = false;
                                    at_2 = false;
                                    at_3 = false;
                                    enStats.dontStun = false;
                                    rot();

                                    attackTimer = 0.1f;
                                    attack_4 = true;
                                }
                                GetComponent<Animator>().SetBool("Idle", false);
                            }
                            else
                            {
                                GetComponent<Animator>().SetBool("Attack_5", false);
                                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                attackTimer = 0;
                                attack_5 = false;
                                at_1 = false;
                                at_2 = false;
                                at_3 = false;
                                enStats.dontStun = false;

                                int act = Random.Range(1, 3);
                                if (act == 1)
                                {
                                    if (rangeToHero > 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 180, 0);
                                        rotateLeft = true;
                                    }
                                    if (rangeToHero < 0)
                                    {
                                        transform.rotation = Quaternion.Euler(0, 0, 0);
                                        rotateLeft = false;
                                    }
                                    GetComponent<Animator>().SetBool("Roll", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    roll = true;
                                }
                                if (act == 2)
                                {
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
                                    GetComponent<Animator>().SetBool("Jump", true);
                                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                                    jump = true;
                                }
                                GetComponent<Animator>().SetBool("Idle", false);
                            }
                        }
                    }

                    // This cleanup has no ground check, so the phase ends at 2.6 seconds even if
                    // the boss is airborne or the hero was out of reach.
                    if (attackTimer >= 2.6f)
                    {
                        attackTimer = 0;
                        attack_5 = false;
                        at_1 = false;
                        at_2 = false;
                        at_3 = false;
                        enStats.dontStun = false;
                        cooldown = true;
                        rot();
                    }
                }
                #endregion
            }

            // The flip attack: animation from 0.1 seconds, a launch of 160 forward and 50 up at
            // 0.87, flip sounds while airborne, and landing steps that all wait for OnGround.
            if (flips)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Flips", true);
                }

                // DMG ignores hits while flips is true, and dontStun has been set since the flip
                // was chosen in cooldown.
                if (attackTimer >= 0.87f && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(160f, 50f);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-160f, 50f);
                    }
                    enStats.hero.GetComponent<HeroController>().play(rollSound);
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                // The flip sound repeats every 0.1 seconds while airborne between 0.87 and 1.6
                // seconds, using the same negative-timer pacing as the charge.
                if (attackTimer >= 0.87f && attackTimer < 1.6f && !OnGround)
                {
                    at_2_runTimer += Time.deltaTime;
                    if (at_2_runTimer >= 0f)
                    {
                        enStats.hero.GetComponent<HeroController>().play(flipCycle);
                        at_2_runTimer = -0.1f;
                    }
                }

                if (attackTimer >= 1.6f && OnGround)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                }

                if (attackTimer >= 1.7f && OnGround)
                {
                    GetComponent<Animator>().SetBool("Flips", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // The phase only ends once the boss is grounded at or after 2.0 seconds, so a long
                // fall simply extends it.
                if (attackTimer >= 2f && OnGround)
                {
                    attackTimer = 0;
                    flips = false;
                    enStats.dontStun = false;
                    at_1 = false;
                    at_2_runTimer = 0;
                    enStats.dontStun = false;
                    cooldown = true;
                    rot();
                }
            }

            // Jump dodge: at 0.1 seconds the boss leaps 60 against its facing and 65 up, and at
            // 0.54 it fires a fan of six missiles. On landing it either ends or, in stage two,
            // continues into a big-missile shot.
            if (jump)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && !at_2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-60f, 65f);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(60f, 65f);
                    }
                    at_2 = true;
                    // at_1 is cleared at the leap, which arms the missile fan below for this jump.
                    at_1 = false;
                }

                // Six missiles spread from -5 to -80 degrees around Z in 15-degree steps, mirrored
                // by a 180-degree Y turn when the boss faces left; each gets the hero through its
                // EnemyDamage.
                if (attackTimer >= 0.54f && !at_1)
                {
                    if (!rotateLeft)
                    {
                        GameObject miss = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -5), bossRoomParent.transform.parent);
                        GameObject miss_1 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -20), bossRoomParent.transform.parent);
                        GameObject miss_2 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -35), bossRoomParent.transform.parent);
                        GameObject miss_3 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -50), bossRoomParent.transform.parent);
                        GameObject miss_4 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -65), bossRoomParent.transform.parent);
                        GameObject miss_5 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -80), bossRoomParent.transform.parent);

                        miss.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_1.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_2.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_3.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_4.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_5.GetComponent<EnemyDamage>().hero = enStats.hero;
                    }
                    if (rotateLeft)
                    {
                        GameObject miss = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 180, -5), bossRoomParent.transform.parent);
                        GameObject miss_1 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 180, -20), bossRoomParent.transform.parent);
                        GameObject miss_2 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 180, -35), bossRoomParent.transform.parent);
                        GameObject miss_3 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 180, -50), bossRoomParent.transform.parent);
                        GameObject miss_4 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 180, -65), bossRoomParent.transform.parent);
                        GameObject miss_5 = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 180, -80), bossRoomParent.transform.parent);

                        miss.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_1.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_2.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_3.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_4.GetComponent<EnemyDamage>().hero = enStats.hero;
                        miss_5.GetComponent<EnemyDamage>().hero = enStats.hero;
                    }
                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_1 = true;
                }

                // Landing is checked from 0.7 seconds. In stage one it ends the dodge. In stage
                // two it switches to the missile animation once and moves the timer to 1.0, so the
                // next steps fire 0.41, 0.57 and 0.77 seconds later.
                if (attackTimer >= 0.7f && OnGround)
                {
                    if (!stage_2)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        jump = false;

                        GetComponent<Animator>().SetBool("Jump", false);
                        attackTimer = 0;
                        enStats.dontStun = false;
                        cooldown = true;
                        at_1 = false;
                        at_2 = false;
                        rot();
                    }
                    if (stage_2 && !at_3)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        GetComponent<Animator>().SetBool("Jump", false);
                        GetComponent<Animator>().SetBool("Missiles", true);
                        attackTimer = 1f;
                        at_3 = true;
                        rot();
                    }
                }

                // The big missile is aimed by turning its spawn point toward the hero's
                // centerHero, and it is spawned with the boss rotation. Its Obj_1 child gets the
                // hero, and that child's rotation is set to the boss rotation only when the hero
                // is behind the boss.
                if (attackTimer >= 1.41f && at_3 && !at_4)
                {
                    bigMissileSpawn.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
                    GameObject bigMiss = Instantiate(bigMissile, bigMissileSpawn.position, transform.rotation, bossRoomParent.transform.parent);
                    bigMiss.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;

                    bigMiss.transform.parent = bossRoomParent.transform.parent;

                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    if (rangeToHero > 0 && rotateLeft)
                    {
                        bigMiss.GetComponent<LinkToObjects>().Obj_1.transform.rotation = transform.rotation;
                    }
                    if (rangeToHero < 0 && !rotateLeft)
                    {
                        bigMiss.GetComponent<LinkToObjects>().Obj_1.transform.rotation = transform.rotation;
                    }

                    enStats.hero.GetComponent<HeroController>().play(whoosh);
                    at_4 = true;
                }

                if (attackTimer >= 1.57 && at_3)
                {
                    GetComponent<Animator>().SetBool("Missiles", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // Cleanup clears all four one-shot flags the jump used, including at_3, which
                // gated the stage-two continuation.
                if (attackTimer >= 1.77 && at_3)
                {
                    jump = false;
                    attackTimer = 0;
                    enStats.dontStun = false;
                    cooldown = true;
                    at_1 = false;
                    at_2 = false;
                    at_3 = false;
                    at_4 = false;
                    rot();
                }
            }

            // Roll dodge: velocity is set to 60 along the facing for the first 0.25 seconds and
            // left alone after that; at 0.54 it is zeroed and the boss returns to cooldown.
            if (roll)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer < 0.25f)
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

                #region Stage_2
                // In stage two the roll leaves lightning explosions every lghtExpSpawnCycle
                // divided by 1.25; a 0.35-second cycle gives one every 0.28 seconds.
                if(stage_2)
                {
                    attack_2_Timer += Time.deltaTime;
                    if (attack_2_Timer >= lghtExpSpawnCycle / 1.25f)
                    {
                        GameObject lghtEx = Instantiate(lghtExp, lghtExpSpawn.position, transform.rotation, bossRoomParent.transform.parent);
                        lghtEx.GetComponent<EnemyDamage>().hero = enStats.hero;
                        lghtEx.GetComponent<SoundCycle>().hero = enStats.hero;
                        attack_2_Timer = 0;
                    }
                }
                #endregion

                // attack_2_Timer is also zeroed here, so the next roll or charge starts its spawn
                // spacing fresh.
                if (attackTimer >= 0.54f)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    roll = false;
                    GetComponent<Animator>().SetBool("Roll", false);
                    attackTimer = 0;
                    attack_2_Timer = 0;
                    enStats.dontStun = false;
                    cooldown = true;
                    rot();
                }
            }
        }
        #endregion

        #region Cooldown
        // Cooldown: the boss turns toward the hero after a delay, moves according to runType, may
        // re-roll runType once, and picks the next move by distance and elapsed time. Falling to
        // half health also starts stage two from here.
        if (cooldown && !oneDead && !stun)
        {
            // The delayed turn reads the rangeToHero stored in an earlier frame, because the fresh
            // value is read just below. The turn lands 0.4 seconds after the hero was first seen
            // behind, toward wherever the hero then is.
            if(rotateReady)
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

            // A turn is only armed when the facing and the hero's side disagree, and it is not
            // re-armed while one is already pending.
            if(rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            cooldownTimer += Time.deltaTime;

            // Beyond 13 units, the walking and running modes play the run animation with blend
            // value 0 or -1. Within 13 they idle, which matches FixedUpdate: it only moves those
            // modes beyond 13 units.
            if (rangeToHero < -13f || rangeToHero > 13f)
            {
                if (runType == 1)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetFloat("RunType", 0);
                }

                if (runType == 3)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetFloat("RunType", -1);
                }
            }

            if (rangeToHero >= -13f && rangeToHero <= 13f)
            {
                if (runType == 1 || runType == 3)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
            }

            // Backing off plays the run animation with blend 1 at any distance. It ends with a
            // fresh pick, walk with 2 in 3 or run with 1 in 3, either when the hero is beyond 44
            // units or after 1.5 times the cooldown length while the hero is within 44.
            if (runType == 2)
            {
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetFloat("RunType", 1);

                if (rangeToHero < -44f || rangeToHero > 44f)
                {
                    int newRunType = Random.Range(1, 4);
                    if (newRunType == 1 || newRunType == 2)
                    {
                        runType = 1;
                        GetComponent<Animator>().SetFloat("RunType", 0);
                    }
                    if (newRunType == 3)
                    {
                        runType = 3;
                        GetComponent<Animator>().SetFloat("RunType", -1);
                    }
                }

                if (cooldownTimer >= cooldownDuration * 1.5f && rangeToHero >= -44f && rangeToHero <= 44f)
                {
                    int newRunType = Random.Range(1, 4);
                    if (newRunType == 1 || newRunType == 2)
                    {
                        runType = 1;
                        GetComponent<Animator>().SetFloat("RunType", 0);
                    }
                    if (newRunType == 3)
                    {
                        runType = 3;
                        GetComponent<Animator>().SetFloat("RunType", -1);
                    }
                }
            }

            // Once per cooldown, at half its length, a backing-off boss re-rolls with 1 in 3. That
            // re-roll walks with 2 in 3, or runs with 1 in 3 but only if the hero is beyond 17
            // units; otherwise the boss keeps backing off. Overall that is 2 in 9 walk and at most
            // 1 in 9 run.
            if (runType == 2 && cooldownTimer >= cooldownDuration / 2 && !bk)
            {
                int rT = Random.Range(1, 4);
                if (rT == 1)
                {
                    int at = Random.Range(1, 4);
                    if (at == 1 || at == 2)
                    {
                        runType = 1;
                        GetComponent<Animator>().SetFloat("RunType", 0);
                    }
                    if (at == 3 && (rangeToHero < -17f || rangeToHero > 17f))
                    {
                        runType = 3;
                        GetComponent<Animator>().SetFloat("RunType", -1);
                    }
                }
                bk = true;
            }

            // Runs after the block above, and bk stops it if that block already fired. At half
            // cooldown a walking boss starts backing off with 1 in 3, and starts running with 1 in
            // 3 if the hero is beyond 17 units; otherwise it keeps walking.
            if (runType == 1 && cooldownTimer >= cooldownDuration / 2 && !bk)
            {
                int rT = Random.Range(1, 4);
                if (rT == 1)
                {
                    runType = 2;
                    GetComponent<Animator>().SetFloat("RunType", 1);
                }
                if (rT == 2 && (rangeToHero < -17f || rangeToHero > 17f))
                {
                    runType = 3;
                    GetComponent<Animator>().SetFloat("RunType", -1);
                }
                bk = true;
            }

            // Within 15 units a running boss attacks at once, a walking one after the full
            // cooldown and a backing-off one after half of it. With a 2-second draw, walking
            // attacks at 2 seconds and backing off at 1.
            if (rangeToHero >= -15f && rangeToHero <= 15f)
            {
                bool timeToAtt = false;

                if (runType == 3)
                {
                    timeToAtt = true;
                }

                if (runType == 1 && cooldownTimer >= cooldownDuration)
                {
                    timeToAtt = true;
                }

                if (runType == 2 && cooldownTimer >= cooldownDuration / 2)
                {
                    timeToAtt = true;
                }

                if (timeToAtt)
                {
                    // atakType from 1 to 4 picks attack one, three, four or five with equal odds;
                    // attack two is never picked up close.
                    int atakType = Random.Range(1, 5);
                    if (atakType == 1)
                    {
                        attack_1 = true;
                    }
                    if (atakType == 2)
                    {
                        attack_3 = true;
                    }
                    if (atakType == 3)
                    {
                        attack_4 = true;
                    }
                    if (atakType == 4)
                    {
                        attack_5 = true;
                    }

                    rot();

                    cooldown = false;
                    // Each attack choice also rolls the next cooldown's mode uniformly from 1 to
                    // 3, clears bk, draws a new duration and zeroes the timer.
                    runType = Random.Range(1, 4);
                    bk = false;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
            }

            // Between 15 and 45 units on either side, exclusive at 15 and inclusive at 45, only a
            // boss that is not running may start a ranged move. Beyond 45 nothing is started and
            // the boss keeps pacing.
            if (rangeToHero >= -45f && rangeToHero < -15f || rangeToHero <= 45f && rangeToHero > 15f)
            {
                #region stage_1
                if (!stage_2)
                {
                    // Stage one charges with attack two after twice the cooldown length, so a
                    // 2-second draw means 4 seconds of cooldown.
                    if (cooldownTimer >= cooldownDuration * 2f && runType != 3)
                    {
                        attack_2 = true;
                        rot();

                        cooldown = false;
                        runType = Random.Range(1, 4);
                        bk = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }
                }
                #endregion

                #region stage_2
                else
                {
                    // Stage two waits 1.75 times the cooldown length, 3.5 seconds for a 2-second
                    // draw. act from 1 to 5 then picks the charge with 2 in 5 or the flip with 3
                    // in 5, and the flip also sets dontStun.
                    if (cooldownTimer >= (cooldownDuration * 1.75f) && runType != 3)
                    {
                        int act = Random.Range(1, 6);
                        if (act <= 2)
                        {
                            attack_2 = true;
                        }
                        if (act >= 3)
                        {
                            flips = true;
                            enStats.dontStun = true;
                        }
                        rot();

                        cooldown = false;
                        runType = Random.Range(1, 4);
                        bk = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }
                }
                #endregion
            }

            // The stage change is only checked during cooldown, so an attack that is in progress
            // when health crosses half finishes first. A maxHealth of 1000 triggers it at 500 or
            // less. It ends the cooldown, clears the attack flags and animator bools, and starts
            // the stage-change phase.
            if (!stage_2 && enStats.health <= enStats.maxHealth / 2 && !stun)
            {
                inStage_2 = true;
                enStats.dontStun = true;
                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                attack_4 = false;
                attack_5 = false;
                roll = false;
                jump = false;
                at_1 = false;
                at_2 = false;
                at_3 = false;
                cooldown = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack_3", false);
                GetComponent<Animator>().SetBool("Attack_4", false);
                GetComponent<Animator>().SetBool("Attack_5", false);
                GetComponent<Animator>().SetBool("Roll", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Stage_2", true);
                // Set once; nothing in this class sets it back.
                GetComponent<Animator>().SetFloat("STAGE", 1);

                stage_2 = true;
            }
        }
        #endregion

    }

    /// <summary>
    /// Moves the boss by changing transform.position directly in physics steps, using the
    /// rangeToHero that Update last stored. It covers the cooldown pacing and the forward charge of
    /// attack two.
    /// </summary>
    private void FixedUpdate()
    {
        #region run
        if (!oneDead && cooldown && !stun)
        {
            // Walking and running only move beyond 13 units, at speed or at twice speed along
            // transform.right, which points the way the boss faces.
            if (rangeToHero < -13f || rangeToHero > 13f)
            {
                if (runType == 1)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }

                if (runType == 3)
                {
                    transform.position += transform.right * speed * 2 * Time.fixedDeltaTime;
                }
            }

            // Backing off moves along -transform.right at any distance, so the boss retreats while
            // still facing forward.
            if (runType == 2)
            {
                transform.position += transform.right * -speed * Time.fixedDeltaTime;
            }
        }

        // The charge window from 0.85 to 2.0 seconds matches Update. Speed is multiplied by 3.5 in
        // stage one and by 5.5 in stage two, so a speed of 6 gives 21 and 33 units per second.
        if (attack_2 && !oneDead && !stun && attackTimer >= 0.85 && attackTimer <= 2)
        {
            if (!stage_2)
            {
                transform.position += transform.right * (speed * 3.5f) * Time.fixedDeltaTime;
            }
            else
            {
                transform.position += transform.right * (speed * 5.5f) * Time.fixedDeltaTime;
            }
        }
        #endregion
    }

    /// <summary>
    /// Story death. It releases stun, hides the health bar and the boss room, marks the plot
    /// object, reopens the lattice and the transitions, shows the axe in hand, disables the
    /// collider and the camera music, records the kill and the bestiary entry, grants experience
    /// and starts the death animation. The trophy follows from Update 1.5 seconds later.
    /// </summary>
    void dead()
    {
        enStats.stun = false;
        stun = false;
        enStats.dontStun = false;

        agr = false;
        healthBarObj.SetActive(false);

        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);

        lattTimer = 0;
        lattNumber = 0;
        // Reopening the lattice also restarts the four-beat lattice sound in Update.
        lattOpen = true;
        lattice.GetComponent<Animator>().SetBool("Open", true);

        trans_1.SetActive(true);
        trans_2.SetActive(true);

        axeHand.SetActive(true);
        axeSpine_1.SetActive(false);
        axeSpine_2.SetActive(false);

        GetComponent<CapsuleCollider2D>().enabled = false;

        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        // Disabling the camera source stops the boss track; afterBossMusicTrigger is switched on
        // right after.
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        afterBossMusicTrigger.SetActive(true);

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Attack_5", false);
        GetComponent<Animator>().SetBool("Roll", false);
        GetComponent<Animator>().SetBool("Jump", false);

        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // The bestiary button shows stateText for a Russian, Belarusian or Ukrainian system
        // language and EngStateText for any other.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        // Experience is doubled when the hero controller's damageOnBoss flag is still false at the
        // kill; AGR clears that flag when the fight starts.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }

        // Zeroing attackTimer and at_1 here sets up the 1.5-second trophy delay in Update, because
        // both are shared with the attack phases.
        attackTimer = 0;
        at_1 = false;

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Boss rush death: the same shutdown as a story death, but without the plot object, lattice,
    /// transitions, kill count, bestiary, experience or trophy. Control passes to the boss rush
    /// script stored by BR_AGR.
    /// </summary>
    void BRdead()
    {
        enStats.stun = false;
        stun = false;
        enStats.dontStun = false;

        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);

        axeHand.SetActive(true);
        axeSpine_1.SetActive(false);
        axeSpine_2.SetActive(false);

        GetComponent<CapsuleCollider2D>().enabled = false;

        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        GetComponent<Animator>().SetBool("Attack_5", false);
        GetComponent<Animator>().SetBool("Roll", false);
        GetComponent<Animator>().SetBool("Jump", false);

        bossRushScript.GetComponent<BossRushScr>().TRANS(3);
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Called from outside with a hit strength in percent. Two independent rolls from 0 to 99 must
    /// pass, percent against the first and dmgChance against the second; for percent 50 and
    /// dmgChance 40 that is 51 in 100 times 41 in 100, about 21 percent. A passing hit pushes the
    /// boss away from the hero, cancels every phase and starts the stagger.
    /// </summary>
    public void DMG(int percent)
    {
        // Random.Range with int arguments returns a whole number from 0 to 99, which is then
        // stored as a float.
        float at = Random.Range(0, 100);
        float dc = Random.Range(0, 100);
        // Hits are ignored once health is 0, during stun, during the stage change and during a
        // flip.
        if (percent >= at && dmgChance >= dc && enStats.health > 0 && !enStats.stun && !inStage_2 && !flips)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            // The knockback is dmgTakenPush, directed away from the hero; with the hero exactly
            // level no push is applied.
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
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Attack_4", false);
            GetComponent<Animator>().SetBool("Attack_5", false);
            GetComponent<Animator>().SetBool("Roll", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attack_4 = false;
            attack_5 = false;
            roll = false;
            jump = false;
            flips = false;
            at_1 = false;
            at_2 = false;
            at_3 = false;
            at_4 = false;
            attack_2_Timer = 0;
            dmgTakenTimer = 0;
            at_2_runTimer = 0;
            bk = false;
            enStats.dontStun = false;

            cooldown = false;
            cooldownTimer = 0;
            attackTimer = 0;
            // The next cooldown is drawn at half length, so after the stagger the boss attacks
            // sooner.
            cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration) / 2;

            // Setting dmgTaken hands control to the recovery block in Update, which waits
            // dmgTakenDuration before dodging or returning to cooldown.
            dmgTaken = true;
        }
    }

    /// <summary>
    /// Story fight start, effective only while agr is false. It starts the intro phase, enables the
    /// lattice animator and its sound, hides both transition objects, clears the hero's
    /// damageOnBoss flag and keeps the boss unstunnable until the intro ends.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            start = true;
            lattTimer = 0;
            lattNumber = 0;
            lattice.GetComponent<Animator>().enabled = true;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
            GetComponent<Animator>().SetBool("Start", true);
            lattOpen = true;
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            enStats.dontStun = true;
        }
    }

    /// <summary>
    /// Boss rush start: stores the boss rush script for BRdead and starts the intro. It skips the
    /// lattice, the transitions and the damageOnBoss reset, and has no guard on agr.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        bossRushScript = brScr;
        agr = true;
        start = true;
        GetComponent<Animator>().SetBool("Start", true);
        enStats.dontStun = true;
    }

    /// <summary>
    /// Turns the boss to face the hero and refreshes rangeToHero. After death nothing happens, and
    /// with the hero exactly level the previous facing is kept.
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
    /// A trigger tagged Respawn ends the charge early by moving its timer to 2.01 seconds.
    /// FixedUpdate stops pushing at once, because its window ends at 2.0; the next Update switches
    /// to idle, and cleanup still follows at 2.2.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Respawn" && attack_2)
        {
            attackTimer = 2.01f;
        }
    }

    /// <summary>
    /// Public and not called in this class; each call plays one of the three step clips with equal
    /// odds.
    /// </summary>
    public void champSteps()
    {
        int step = Random.Range(1, 4);

        if (step == 1)
        {
            enStats.hero.GetComponent<HeroController>().play(step_1);
        }
        if (step == 2)
        {
            enStats.hero.GetComponent<HeroController>().play(step_2);
        }
        if (step == 3)
        {
            enStats.hero.GetComponent<HeroController>().play(step_3);
        }
    }
}
