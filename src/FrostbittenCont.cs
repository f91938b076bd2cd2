/*
 * Drives one melee enemy as a per-frame state machine built from boolean flags. After AGR it loops
 * through a cooldown phase that walks toward the hero, then starts one of three attacks or a
 * retreat run, and it may back-jump away after a hit. Update advances timers, Animator parameters
 * and transitions, while FixedUpdate applies the matching movement; both read the same flags and
 * rangeToHero and heightToHero. One attackTimer is shared by every active phase and is reset
 * whenever a phase ends. Hits arrive through DMG and stuns through the stun flag of EnemyStats,
 * and both cancel whatever is running; dead runs once, when health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrostbittenCont : MonoBehaviour
{

/// <summary>
/// Set once by AGR and cleared by dead; the attack, retreat and back-jump logic in Update runs only
/// while it is true.
/// </summary>
public bool agr;
public float speed;
/// <summary>
/// Hero x minus own x, so a positive value means the hero is to the right. Distance bands of 9, 12,
/// 18 and 35 units on this value choose movement and attacks.
/// </summary>
public float rangeToHero;
/// <summary>
/// Hero y minus own y; new attacks start only while it is above -2 and below 4.
/// </summary>
public float heightToHero;
/// <summary>
/// Set when the hero moves to the side behind the enemy; the turn waits until rotateTimer passes a
/// short delay, so the enemy does not flip at once.
/// </summary>
bool rotateReady;
float rotateTimer;
/// <summary>
/// True when facing left (y rotation 180). BACKJUMP, PUSH_1 and PUSH_2 take the sign of their
/// velocity from it.
/// </summary>
public bool rotateLeft;
/// <summary>
/// Shared by attack_1, attack_2, attack_3, backJump and runBack, so only one of these should be
/// active at a time; each phase sets it back to 0 when it ends.
/// </summary>
float attackTimer;
public bool attack_1;
public bool attack_2;
public bool attack_3;
/// <summary>
/// Prefab spawned by INSTSPIKES. The live instance in spike follows the enemy 5 units above it
/// until a hit, a stun, death or BACKJUMPAFT destroys it.
/// </summary>
public GameObject SpikeObj;
GameObject spike;
public bool backJump;
public bool runBack;
float runBackDuration;
/// <summary>
/// Written by FrostbittenGround from its ground trigger.
/// </summary>
public bool OnGround;

float cooldownTimer;
/// <summary>
/// Rolled between MinCooldownDuration and MaxCooldownDuration after each action. The close-range
/// attack waits this long, and the mid-range spike attack waits 3.5 times as long.
/// </summary>
float cooldownDuration;
public float MinCooldownDuration;
public float MaxCooldownDuration;
public bool cooldown;

bool stun;
/// <summary>
/// Set by DMG. While it is true the action logic pauses until dmgTakenTimer reaches
/// dmgTakenDuration.
/// </summary>
bool dmgTaken;
float dmgTakenTimer;
public float dmgTakenDuration;
public float dmgTakenPush;
/// <summary>
/// Percent chance that a hit interrupts the enemy, compared in DMG against an integer roll from 0
/// to 99.
/// </summary>
public float dmgChance;

public GameObject trophyObject_1;
public GameObject trophyObject_2;
public GameObject trophyScript_1;
public GameObject trophyScript_2;
/// <summary>
/// Compared in dead against a roll from 0 to 100. A value of 30 drops a trophy on 31 of the 101
/// outcomes, and 100 or more always drops one.
/// </summary>
public int chanceToDrop;

private EnemyStats enStats;
/// <summary>
/// Spawned spikes and trophies are parented to room.transform.parent; roomUpdate refreshes this
/// reference.
/// </summary>
private GameObject room;
/// <summary>
/// Set at the end of dead. Every phase checks it, so the death logic runs once and the enemy then
/// stops acting.
/// </summary>
private bool oneDead;
public GameObject fightZone;

//Sounds
[Header("ЗВУКИ")]
public AudioClip whoosh;
public AudioClip jumpSound;
public AudioClip spikes;
public AudioClip dmgTakenSound;
public AudioClip deadSound;

    void Start()
    {
    // Both lookups need EnemyStats and its hero. room must be set before INSTSPIKES or dead can
    // spawn anything.
    enStats = GetComponent<EnemyStats>();
    room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

    // Difficulty 1 scales both cooldown bounds by 1.3 (x / 100 * 130, so 2 s becomes 2.6 s).
    // Values other than 1 and 3 leave the bounds unchanged.
    if (PlayerPrefs.GetInt("Diff") == 1)
        {
        MinCooldownDuration = MinCooldownDuration / 100 * 130;
        MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
    // Difficulty 3 halves both cooldown bounds and scales dmgChance by 0.8 (50 becomes 40), so the
    // enemy acts sooner and is interrupted less often.
    if (PlayerPrefs.GetInt("Diff") == 3)
        {
        MinCooldownDuration = MinCooldownDuration / 100 * 50;
        MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
        dmgChance = dmgChance / 100 * 80;
        }
    // The first cooldown already uses the scaled range. Random.Range with float arguments can
    // return either bound.
    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }



    void Update()
    {
    // Checked first in each frame, so dead runs on the frame health drops, before any phase logic.
    if (enStats.health <= 0 && oneDead == false)
        {
        dead();
        }
    
    // Reacts only to the rising edge of EnemyStats.stun. The local stun flag stays true until the
    // stun ends, so the sound plays once. Velocity is zeroed only on the ground, so an airborne
    // enemy still falls.
    if (enStats.stun == true && stun == false && oneDead == false)
        {
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        if (OnGround == true)
            {
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
        stun = true;
        }


    // Hit-recovery timer; the action block stays blocked by dmgTaken meanwhile.
    if (dmgTaken == true && oneDead == false)
        {
        dmgTakenTimer = dmgTakenTimer + Time.deltaTime;

        if (dmgTakenTimer >= dmgTakenDuration)
            {
            dmgTakenTimer = 0;
            dmgTaken = false;
            this.GetComponent<Animator>().SetBool("DmgTaken", false);
            cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);


            // Integer roll from 1 to 100, so values 1 to 62 give a 62 percent chance to back-jump
            // away; otherwise the enemy returns to the cooldown walk.
            int backJumpOrNot = Random.Range(1, 101);
            if (backJumpOrNot <= 62)
                {
                BACKJUMP();
                }
            else
                {
                cooldown = true;
                }

            }
        
        }

    // While stunned, every frame forces the hurt animation again (dType 1, where DMG uses 0) and
    // cancels all phases, timers and the spike, so nothing queued before the stun can resume.
    if (stun == true && oneDead == false)
        {
        this.GetComponent<Animator>().SetBool("Idle", false);
        this.GetComponent<Animator>().SetBool("Run", false);
        this.GetComponent<Animator>().SetFloat("RunType", 0.0f);
        this.GetComponent<Animator>().SetBool("Attack_1", false);
        this.GetComponent<Animator>().SetBool("Attack_2", false);
        this.GetComponent<Animator>().SetBool("Attack_3", false);
        this.GetComponent<Animator>().SetBool("Jump", false);
        this.GetComponent<Animator>().SetBool("BackJump", false);
        this.GetComponent<Animator>().SetBool("DmgTaken", true);
        this.GetComponent<Animator>().SetFloat("dType", 1.0f);
        attack_1 = false;
        attack_2 = false;
        attack_3 = false;
        backJump = false;
        if (spike != null)
            {
            Destroy(spike);
            }
        attackTimer = 0;
        cooldown = false;
        cooldownTimer = 0;
        runBack = false;
        dmgTaken = false;
        dmgTakenTimer = 0;

        // Once EnemyStats clears the stun, recovery chooses between a back jump and the cooldown
        // walk with the same 62 percent split used after a hit.
        if (enStats.stun == false)
            {
            this.GetComponent<Animator>().SetBool("DmgTaken", false);
            stun = false;
            cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

            int backJumpOrNot = Random.Range(1, 101);
            if (backJumpOrNot <= 62)
                {
                BACKJUMP();
                }
            else
                {
                cooldown = true;
                }
            }
        }



    // The action block runs only while the enemy is aggressive and not stunned, hit or dead. Each
    // attack branch advances attackTimer and ends by setting cooldown and turning toward the hero
    // with rot.
    if (agr == true && oneDead == false && stun == false && dmgTaken == false)
        {
        //Attack_1
        if (attack_1 == true)
            {
            attackTimer = attackTimer + Time.deltaTime;

            // The Animator flag is raised in the 0.1 to 0.5 s window. At 2.15 s the animation
            // switches back to Idle, and at 2.3 s the attack ends. attack_2 follows the same
            // scheme with 2.65 s and 2.8 s.
            if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                this.GetComponent<Animator>().SetBool("Attack_1", true);
                }
            if (attackTimer >= 2.15)
                {
                this.GetComponent<Animator>().SetBool("Attack_1", false);
                this.GetComponent<Animator>().SetBool("Idle", true);
                }
            if (attackTimer >= 2.3)
                {
                attackTimer = 0;
                attack_1 = false;
                cooldown = true;
                rot();
                }
            }

        //Attack_2
        if (attack_2 == true)
            {
            attackTimer = attackTimer + Time.deltaTime;

            if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                this.GetComponent<Animator>().SetBool("Attack_2", true);
                }
            if (attackTimer >= 2.65)
                {
                this.GetComponent<Animator>().SetBool("Attack_2", false);
                this.GetComponent<Animator>().SetBool("Idle", true);
                }
            if (attackTimer >= 2.8)
                {
                attackTimer = 0;
                attack_2 = false;
                cooldown = true;
                rot();
                }
            }

        //Attack_3
        if (attack_3 == true)
            {
            attackTimer = attackTimer + Time.deltaTime;

            if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                this.GetComponent<Animator>().SetBool("Attack_3", true);
                }
            // After 0.85 s the spike attack becomes a charge. It plays the run or jump animation
            // with RunType 2 while FixedUpdate moves the enemy forward at 1.5 times speed, until
            // attackTimer reaches 4 s.
            if (attackTimer >= 0.85)
                {
                this.GetComponent<Animator>().SetBool("Attack_3", false);
                if (OnGround == true)
                    {
                    this.GetComponent<Animator>().SetBool("Run", true);
                    this.GetComponent<Animator>().SetBool("Jump", false);
                    }
                else
                    {
                    this.GetComponent<Animator>().SetBool("Run", false);
                    this.GetComponent<Animator>().SetBool("Jump", true);
                    }
                this.GetComponent<Animator>().SetFloat("RunType", 2.0f);

                //Rotation
                if (rotateReady == true)
                    {
                    rotateTimer = rotateTimer + Time.deltaTime;
                    if (rotateTimer > 0.4f)
                        {
                        rotateReady = false;
                        if (rangeToHero > 0.0f)
                            {
                            this.transform.rotation = Quaternion.Euler(0, 0f, 0);
                            rotateLeft = false;
                            }
                        if (rangeToHero < 0.0f)
                            {
                            this.transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                            }

                        rotateTimer = 0;
                        }
                    }
                //Rotation
                rangeToHero = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
                heightToHero = this.GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;
                // A turn is armed only when the hero is on the side opposite the facing direction;
                // a range of exactly 0 arms nothing.
                if (rangeToHero > 0.0f && rotateLeft == true && rotateReady == false)
                    {
                    rotateReady = true;
                    }
                if (rangeToHero < 0.0f && rotateLeft == false && rotateReady == false)
                    {
                    rotateReady = true;
                    }

                }


            if (attackTimer >= 4)
                {
                attackTimer = 0;
                attack_3 = false;
                // Resetting RunType to 0 ends the charge blend before the cooldown walk.
                this.GetComponent<Animator>().SetFloat("RunType", 0.0f);
                cooldown = true;
                rot();
                }
            }

        // Keeps the spike object 5 units above the enemy, matching its spawn offset, while it
        // exists.
        if (spike)
            {
            spike.transform.position = new Vector2(this.transform.position.x, this.transform.position.y + 5);
            }



        //BackJump
        if (backJump == true)
            {
            attackTimer = attackTimer + Time.deltaTime;

            // Ends the back jump on landing. The 0.15 s minimum stops it from ending on the launch
            // frame, while the ground trigger still reports contact.
            if (attackTimer >= 0.15 && OnGround == true)
                {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                attackTimer = 0;
                this.GetComponent<Animator>().SetBool("BackJump", false);
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = true;
                backJump = false;
                }
            }



        //Run Back
        if (runBack == true)
            {
            // attackTimer is 0 only on the first frame of the retreat, because it is incremented
            // later in the same frame. The duration is therefore rolled once per retreat, between
            // 0.5 and 1.2 s.
            if (attackTimer <= 0)
                {
                runBackDuration = Random.Range(0.5f, 1.2f);
                }

            this.GetComponent<Animator>().SetBool("Idle", false);
            if (OnGround == true)
                {
                this.GetComponent<Animator>().SetBool("Run", true);
                this.GetComponent<Animator>().SetBool("Jump", false);
                }
            else
                {
                this.GetComponent<Animator>().SetBool("Run", false);
                this.GetComponent<Animator>().SetBool("Jump", true);
                }
            this.GetComponent<Animator>().SetFloat("RunType", 1.0f);

            //Rotation
            if (rotateReady == true)
                {
                rotateTimer = rotateTimer + Time.deltaTime;
                // The 0.2 s delay is shorter than in the other phases, so the enemy keeps facing
                // the hero while it retreats backwards.
                if (rotateTimer > 0.2f)
                    {
                    rotateReady = false;
                    if (rangeToHero > 0.0f)
                        {
                        this.transform.rotation = Quaternion.Euler(0, 0f, 0);
                        rotateLeft = false;
                        }
                    if (rangeToHero < 0.0f)
                        {
                        this.transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                        }

                    rotateTimer = 0;
                    }
                }
            //Rotation
            rangeToHero = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
            heightToHero = this.GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;
            if (rangeToHero > 0.0f && rotateLeft == true && rotateReady == false)
                {
                rotateReady = true;
                }
            if (rangeToHero < 0.0f && rotateLeft == false && rotateReady == false)
                {
                rotateReady = true;
                }





            attackTimer = attackTimer + Time.deltaTime;
            // When the retreat ends, the follow-up depends on distance. Within 18 units it starts
            // one of three attacks with equal chance (roll 1 to 3). From 18 to 35 units it starts
            // the spike charge. Beyond 35 units, in the air, or outside the height window, it
            // returns to a plain cooldown.
            if (attackTimer >= runBackDuration)
                {
                if (OnGround == true && heightToHero > -2 && heightToHero < 4 && OnGround == true)
                    {
                    if (rangeToHero >= -18 && rangeToHero <= 18)
                        {
                        int randomAttack = Random.Range(1, 4);
                        if (randomAttack == 1)
                            {
                            attack_1 = true;
                            }
                        if (randomAttack == 2)
                            {
                            attack_2 = true;
                            }
                        if (randomAttack == 3)
                            {
                            attack_3 = true;
                            // The spike is spawned as soon as attack_3 is chosen, so it exists for
                            // the whole attack.
                            INSTSPIKES();
                            }
                        }
                    if ((rangeToHero >= -35 && rangeToHero < -18) || (rangeToHero <= 35 && rangeToHero > 18))
                        {
                        attack_3 = true;
                        INSTSPIKES();
                        }
                    if (rangeToHero < -35 || rangeToHero > 35)
                        {
                        cooldown = true;
                        }
                    }
                else
                    {
                    cooldown = true;
                    }

                // Clears the movement animations so the chosen attack starts from attackTimer 0.
                this.GetComponent<Animator>().SetBool("Run", false);
                this.GetComponent<Animator>().SetBool("Idle", false);
                this.GetComponent<Animator>().SetBool("Jump", false);
                attackTimer = 0;
                runBack = false;
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }


    
    //cooldown
    if (cooldown == true && oneDead == false && stun == false)
        {
        // The cooldown phase turns toward the hero and walks closer while cooldownTimer grows,
        // then starts an attack. Setting RunType to 0 clears any retreat or charge blend.
        this.GetComponent<Animator>().SetFloat("RunType", 0.0f);

        //Rotation
        if (rotateReady == true)
            {
            rotateTimer = rotateTimer + Time.deltaTime;
            if (rotateTimer > 0.4f)
                {
                rotateReady = false;
                if (rangeToHero > 0.0f)
                    {
                    this.transform.rotation = Quaternion.Euler(0, 0f, 0);
                    rotateLeft = false;
                    }
                if (rangeToHero < 0.0f)
                    {
                    this.transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                    }

                rotateTimer = 0;
                }
            }
        //Rotation
        rangeToHero = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
        heightToHero = this.GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;
        if (rangeToHero > 0.0f && rotateLeft == true && rotateReady == false)
            {
            rotateReady = true;
            }
        if (rangeToHero < 0.0f && rotateLeft == false && rotateReady == false)
            {
            rotateReady = true;
            }

        cooldownTimer = cooldownTimer + Time.deltaTime;

        //Idle
        //Run
        //Jump
        if (rangeToHero < -9 || rangeToHero > 9)
            {
            // Farther than 9 units away horizontally, the enemy runs, and FixedUpdate moves it
            // forward; in the air it shows the jump animation instead.
            if (OnGround == true)
                {
                this.GetComponent<Animator>().SetBool("Run", true);
                this.GetComponent<Animator>().SetBool("Idle", false);
                this.GetComponent<Animator>().SetBool("Jump", false);
                }
            if (OnGround == false)
                {
                this.GetComponent<Animator>().SetBool("Run", false);
                this.GetComponent<Animator>().SetBool("Idle", false);
                this.GetComponent<Animator>().SetBool("Jump", true);
                }
            }
        // Within 9 units it stands idle, unless the hero is more than 1 unit below or 4 units
        // above; then it keeps running. These bands match the movement test in FixedUpdate.
        if (rangeToHero >= -9.0f && rangeToHero <= 9.0f)
            {
            if (OnGround == true)
                {
                if (heightToHero < -1 || heightToHero > 4)
                    {
                    this.GetComponent<Animator>().SetBool("Run", true);
                    this.GetComponent<Animator>().SetBool("Idle", false);
                    this.GetComponent<Animator>().SetBool("Jump", false);
                    }
                else
                    {
                    this.GetComponent<Animator>().SetBool("Idle", true);
                    this.GetComponent<Animator>().SetBool("Run", false);
                    this.GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            if (OnGround == false)
                {
                this.GetComponent<Animator>().SetBool("Idle", false);
                this.GetComponent<Animator>().SetBool("Run", false);
                this.GetComponent<Animator>().SetBool("Jump", true);
                }
            }



        // Close-range choice with a roll from 1 to 7: 1-2 give attack_1, 3-4 attack_2, 5 the spike
        // charge and 6-7 a retreat. The charge has a 1 in 7 chance and each other option 2 in 7.
        // For example, with a 2 s cooldownDuration at 10 units away, the choice is made after 2 s.
        if (rangeToHero >= -18 && rangeToHero <= 18 && cooldownTimer >= cooldownDuration && heightToHero > -2 && heightToHero < 4 && OnGround == true)
            {
            int randomAttack = Random.Range(1, 8);
            if (randomAttack == 1 || randomAttack == 2)
                {
                attack_1 = true;
                }
            if (randomAttack == 3 || randomAttack == 4)
                {
                attack_2 = true;
                }
            if (randomAttack == 5)
                {
                attack_3 = true;
                INSTSPIKES();
                }
            if (randomAttack == 6 || randomAttack == 7)
                {
                runBack = true;
                }
            rot();
            cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
            // Both the flag and cooldownTimer are reset here, so the next cooldown counts from
            // zero.
            cooldown = false;
            cooldownTimer = 0;

            this.GetComponent<Animator>().SetBool("Run", false);
            this.GetComponent<Animator>().SetBool("Idle", false);
            this.GetComponent<Animator>().SetBool("Jump", false);
            }




        // At mid range (18 to 35 units on either side), the enemy waits 3.5 times cooldownDuration
        // (2 s becomes 7 s) and then always uses the spike charge. Beyond 35 units, no attack
        // starts from the cooldown phase.
        if (((rangeToHero >= -35 && rangeToHero < -18) || (rangeToHero <= 35 && rangeToHero > 18)) && cooldownTimer >= (cooldownDuration * 3.5) && heightToHero > -2 && heightToHero < 4 && OnGround == true)
            {
            attack_3 = true;
            INSTSPIKES();
            rot();
            cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
            cooldown = false;
            cooldownTimer = 0;

            this.GetComponent<Animator>().SetBool("Run", false);
            this.GetComponent<Animator>().SetBool("Idle", false);
            this.GetComponent<Animator>().SetBool("Jump", false);
            }
        }
    }



    void FixedUpdate()
    {
    // Movement is applied here in fixed steps, while Update only sets flags. transform.right
    // points left when the enemy is rotated 180 degrees, so a positive speed moves it toward the
    // side it faces.
    if (oneDead == false)
        {
        if (cooldown == true && stun == false && dmgTaken == false)
            {
            // Uses the same distance and height bands as the cooldown animations in Update, so the
            // enemy walks whenever those bands call for running.
            if (rangeToHero < -9 || rangeToHero > 9)
                {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            if (rangeToHero >= -9.0f && rangeToHero <= 9.0f)
                {
                if (heightToHero < -1 || heightToHero > 4)
                    {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }
                }
            }

        if (runBack == true && stun == false && dmgTaken == false)
            {
            // Negative speed moves the enemy away from the side it faces, so it backs off while
            // still facing the hero.
            transform.position += transform.right * -speed * Time.fixedDeltaTime;
            }
        // Charge phase of attack_3: once attackTimer passes 0.85 s, the enemy moves at 1.5 times
        // walking speed.
        if (attack_3 == true && attackTimer >= 0.85 && stun == false && dmgTaken == false)
            {
            transform.position += transform.right * speed * 1.5f * Time.fixedDeltaTime;
            }
        }
    }









/// <summary>
/// Runs once, on the first frame health is zero or below. It ends by setting oneDead, so Update
/// never calls it again.
/// </summary>
private void dead()
    {
    // The kill is stored in PlayerPrefs under enemyKey with value 1.
    PlayerPrefs.SetInt(enStats.enemyKey, 1);

    if (fightZone != null)
        fightZone.GetComponent<FightZone>().enemyDead();

    agr = false;

    enStats.hero.GetComponent<HeroController>().play(deadSound);
    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

    this.GetComponent<Animator>().SetBool("Idle", false);
    this.GetComponent<Animator>().SetBool("Run", false);
    this.GetComponent<Animator>().SetFloat("RunType", 0.0f);
    this.GetComponent<Animator>().SetBool("Attack_1", false);
    this.GetComponent<Animator>().SetBool("Attack_2", false);
    this.GetComponent<Animator>().SetBool("Attack_3", false);
    this.GetComponent<Animator>().SetBool("Jump", false);
    this.GetComponent<Animator>().SetBool("BackJump", false);
    this.GetComponent<Animator>().SetBool("DmgTaken", false);


    // Adds one kill to the hero's count before experience is awarded.
    enStats.hero.GetComponent<HeroStats>().kills = enStats.hero.GetComponent<HeroStats>().kills + 1;
    enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
    enStats.bestiaryButton.interactable = true;
    // Russian, Ukrainian and Belarusian system languages get stateText, and every other language
    // gets EngStateText. The trophy texts below use the same split.
    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
    else
        {
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }


    enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

    if (spike != null)
        {
        Destroy(spike);
        }

    // Trophy roll from 0 to 100 inclusive. When it passes, a second roll of 0 or 1 picks one of
    // the two trophies, each half of the time.
    int dropRandom = Random.Range(0, 101);
    if (chanceToDrop >= dropRandom)
        {
        int trophyRandom = Random.Range(0, 2);
        if (trophyRandom == 0)
            {
            // The trophy spawns 4 units above the body under the room's parent and receives its
            // item script before the bestiary entry for it is opened.
            GameObject trophy = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
            trophy.GetComponent<GetEquip>().itemScript = trophyScript_1;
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
        if (trophyRandom == 1)
            {
            GameObject trophy = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
            trophy.GetComponent<GetEquip>().itemScript = trophyScript_2;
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

    this.GetComponent<Animator>().SetBool("Dead", true);
    // Set last, so the steps above run for a live enemy. After this, no phase, movement or turn
    // runs.
    oneDead = true;
    }



/// <summary>
/// Starts combat only once; later calls do nothing. Entering cooldown and facing the hero makes the
/// approach begin on the next frame.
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
/// Turns to face the hero immediately, with no delay, and updates rangeToHero as it does. Used when
/// a phase starts or ends. At a range of exactly 0 the facing stays the same.
/// </summary>
private void rot()
    {
    if (oneDead == false)
        {
        rangeToHero = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
        if (rangeToHero > 0.0f)
            {
            this.transform.rotation = Quaternion.Euler(0, 0f, 0);
            rotateLeft = false;
            }
        if (rangeToHero < 0.0f)
            {
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            rotateLeft = true;
            }
        }
    }

/// <summary>
/// An interrupt needs two rolls to pass. percent is compared against an integer from 0 to 99
/// (percent 30 passes on 31 of the 100 values), and dmgChance against a second roll. Nothing
/// happens if the enemy is already at zero health or stunned.
/// </summary>
public void DMG(int percent)
    {
    float randomFloat = Random.Range(0, 100);
    float dmgChanceRandom = Random.Range(0, 100);
    if (percent >= randomFloat && dmgChance >= dmgChanceRandom && enStats.health > 0 && enStats.stun == false)
        {
        rangeToHero = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
        // Pushes the enemy away from the hero at dmgTakenPush. If both stand at exactly the same
        // x, no push is applied.
        if (rangeToHero > 0.0f)
            {
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
            }
        if (rangeToHero < 0.0f)
            {
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
            }
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

        this.GetComponent<Animator>().SetBool("Idle", false);
        this.GetComponent<Animator>().SetBool("Run", false);
        this.GetComponent<Animator>().SetFloat("RunType", 0.0f);
        this.GetComponent<Animator>().SetBool("Attack_1", false);
        this.GetComponent<Animator>().SetBool("Attack_2", false);
        this.GetComponent<Animator>().SetBool("Attack_3", false);
        this.GetComponent<Animator>().SetBool("Jump", false);
        this.GetComponent<Animator>().SetBool("BackJump", false);
        this.GetComponent<Animator>().SetBool("DmgTaken", true);
        this.GetComponent<Animator>().SetFloat("dType", 0.0f);
        attack_1 = false;
        attack_2 = false;
        attack_3 = false;
        backJump = false;
        if (spike != null)
            {
            Destroy(spike);
            }
        attackTimer = 0;
        runBack = false;
        cooldown = false;
        // Gives the next cooldown a head start equal to the current duration divided by 2.5 (2 s
        // yields 0.8 s), unless a stun resets it to zero first.
        cooldownTimer = cooldownDuration / 2.5f;

        dmgTaken = true;
        }
    }



#region Attack FX
/// <summary>
/// Sound hooks that play the clips through the hero's HeroController.
/// </summary>
public void WHOOSHSOUND()
    {
    enStats.hero.GetComponent<HeroController>().play(whoosh);
    }
public void SPIKES()
    {
    enStats.hero.GetComponent<HeroController>().play(spikes);
    }
/// <summary>
/// After rot the enemy faces the hero, so the launch goes away from it: (-50, 25) when facing right
/// and (50, 25) when facing left. The backJump branch in Update ends the jump on landing.
/// </summary>
public void BACKJUMP()
    {
    rot();
    if (rotateLeft == false)
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-50, 25);
    if (rotateLeft == true)
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(50, 25);

    enStats.hero.GetComponent<HeroController>().play(jumpSound);
    backJump = true;
    this.GetComponent<Animator>().SetBool("Run", false);
    this.GetComponent<Animator>().SetBool("Idle", false);
    this.GetComponent<Animator>().SetBool("BackJump", true);

    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

/// <summary>
/// If, after a back jump, the hero is still within 12 units, the stored height difference is
/// between -8 and 20, and the enemy is on the ground, there is a 42 percent chance (roll 1 to 100)
/// to cancel any attack and jump away again.
/// </summary>
public void BACKJUMPAFT()
    {
    rangeToHero = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
    if (rangeToHero >= -12 && rangeToHero <= 12 && heightToHero > -8 && heightToHero < 20 && OnGround == true)
        {
        int atackOrNot = Random.Range(1, 101);
        if (atackOrNot <= 42)
            {
            this.GetComponent<Animator>().SetBool("Attack_1", false);
            this.GetComponent<Animator>().SetBool("Attack_2", false);
            this.GetComponent<Animator>().SetBool("Jump", false);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            if (spike != null)
                {
                Destroy(spike);
                }
            attackTimer = 0;
            runBack = false;
            cooldown = false;
            BACKJUMP();
            }
        }
    }

/// <summary>
/// Forward lunges in the facing direction: 62 units per second for PUSH_1 and 40 for PUSH_2. Each
/// replaces the whole velocity, including any vertical part.
/// </summary>
public void PUSH_1()
    {
    if (rotateLeft == false)
        {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(62, 0);
        }
    else
        {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-62, 0);
        }
    }
public void PUSH_2()
    {
    if (rotateLeft == false)
        {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(40, 0);
        }
    else
        {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(-40, 0);
        }
    }
/// <summary>
/// Stops the enemy only when it is on the ground, so a jump in progress is not cut short.
/// </summary>
public void STOPVELOCITY()
    {
    if (OnGround == true)
        {
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
/// <summary>
/// Spawns the spike object 5 units above the enemy under the room's parent. It gives the hero to
/// the EnemyDamage on each of the four linked parts and plays the hero's FireSword_1_Sound. room
/// must already be set by Start or roomUpdate.
/// </summary>
public void INSTSPIKES()
    {
    spike = Instantiate(SpikeObj, new Vector2(transform.position.x, transform.position.y + 5), Quaternion.identity, room.transform.parent);
    spike.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
    spike.GetComponent<LinkToObjects>().Obj_2.GetComponent<EnemyDamage>().hero = enStats.hero;
    spike.GetComponent<LinkToObjects>().Obj_3.GetComponent<EnemyDamage>().hero = enStats.hero;
    spike.GetComponent<LinkToObjects>().Obj_4.GetComponent<EnemyDamage>().hero = enStats.hero;
    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
#endregion



/// <summary>
/// Re-reads the room object from the hero's nextRoomObjects, so later spawns go under the current
/// room's parent.
/// </summary>
public void roomUpdate ()
    {
    room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
