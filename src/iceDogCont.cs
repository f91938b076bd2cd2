/*
 * Drives a ground enemy that, once aggroed, switches between a cooldown phase and one of three
 * timed actions: a forward lunge, an ice attack or a backward jump. During cooldown it chases and
 * turns toward the hero. Update advances whichever action flag is set using the shared
 * attackTimer, and each action ends by setting cooldown again. FixedUpdate moves the body only
 * during cooldown, using the range and height that Update last computed. DMG and the stun flag on
 * EnemyStats interrupt any action, clear all action state and later choose between a back jump and
 * a new cooldown. Death is handled once by dead(), which records the kill, unlocks bestiary text
 * and may drop one of two trophies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class iceDogCont : MonoBehaviour
{
    public bool agr;
    public float speed;

    /// <summary>
    /// True selects the fast run (2.5 times speed) for both the RunType animation value and
    /// FixedUpdate movement.
    /// </summary>
    private bool rType;
    /// <summary>
    /// Marks that the run type has already been chosen for the current cooldown; cleared when an
    /// attack starts or the enemy is interrupted.
    /// </summary>
    private bool rt;
    /// <summary>
    /// Hero x minus own x, so a positive value means the hero is to the right; refreshed at many
    /// points before it is read.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y; attacks need it strictly between -2 and 7.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Set when the hero is behind the facing direction; the turn happens 0.4 seconds later in the
    /// cooldown block.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    public bool rotateLeft;

    /// <summary>
    /// One timer shared by attack_1, attack_2 and backJump, so only one of those flags may advance
    /// it at a time.
    /// </summary>
    public float attackTimer;
    public bool attack_1;
    private bool attack_2;
    public GameObject ice_Hitbox;

    public GameObject ice_1;
    public GameObject ice_2;
    public GameObject ice_3;
    public Transform iceTransform;

    private bool backJump;

    /// <summary>
    /// Guards one-shot decisions: the back-jump roll after recovery and the late cancel roll in
    /// attack_2.
    /// </summary>
    private bool at_1;
    /// <summary>
    /// Guards one-shot steps inside the active action: the lunge, the ice release and the back-jump
    /// landing.
    /// </summary>
    private bool at_2;
    public bool OnGround;

    /// <summary>
    /// Counts up during cooldown; an attack may start once it reaches cooldownDuration.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;

    public bool cooldown;

    private bool stun;

    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, compared with a 0 to 99 roll in DMG, that a hit interrupts the enemy.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percent compared with a 0 to 100 roll in dead(); see the drop roll there.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Used only as the parent of dropped trophies; refreshed by roomUpdate.
    /// </summary>
    private GameObject room;

    /// <summary>
    /// Set at the end of dead() and blocks every later behaviour, so death runs once.
    /// </summary>
    private bool oneDead;

    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip attackRdy;
    public AudioClip attackSound;
    public AudioClip attack_2_rdy;
    public AudioClip attack_2_Sound;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    /// <summary>
    /// Keeps the attack_1 sound to a single play per attack.
    /// </summary>
    private bool at_1_S;


    private void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // The trophy parent is taken from the hero's next-room link, the same lookup roomUpdate
        // repeats.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty 1 lengthens both cooldown bounds by 30 percent, e.g. 2 and 4 seconds become
        // 2.6 and 5.2.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }

        // Difficulty 3 halves the cooldown bounds and cuts the interrupt chance to 80 percent of
        // itself, e.g. 40 becomes 32.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }

        // The first wait is rolled only after the difficulty scaling so it uses the adjusted
        // bounds.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }
    private void Update()
    {

        // oneDead keeps this from firing again on later frames while health stays at or below
        // zero.
        if (enStats.health <= 0f && !oneDead)
        {
            dead();
        }

        // Runs only on the frame stun begins, since the local flag follows EnemyStats one frame
        // later.
        if (enStats.stun && !stun)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }

            // The ice hitbox is switched off for the whole stun.
            ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = false;
            stun = true;
        }

        // Recovery from a DMG interrupt: after dmgTakenDuration seconds, e.g. 0.5, the hitbox
        // returns and the next move is chosen.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer += Time.deltaTime;

            if (dmgTakenTimer >= dmgTakenDuration)
            {
                ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = true;

                dmgTakenTimer = 0f;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);


                // Range is re-read here because the hero may have moved during the knockback.
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                if (rangeToHero >= -15f && rangeToHero <= 15f && !at_1 && OnGround)
                {
                    // The integer overload returns 1, 2 or 3, so two thirds of recoveries near the
                    // hero jump back and one third go to cooldown.
                    int x = Random.Range(1, 4);

                    if (x <= 2)
                    {
                        JUMP();
                    }

                    if (x == 3)
                    {
                        cooldown = true;
                    }

                    // Records that the recovery choice was made; the cooldown block clears it
                    // again.
                    at_1 = true;
                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // Repeated every frame of stun: it forces the damage animation with dType 1, where DMG
        // uses 0, and wipes all action and cooldown progress, so the wait after stun starts from
        // zero.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1f);

            attack_1 = false;
            backJump = false;
            attack_2 = false;
            attackTimer = 0f;
            at_1 = false;
            at_2 = false;
            at_1_S = false;

            cooldown = false;
            cooldownTimer = 0f;

            rt = false;

            dmgTaken = false;
            dmgTakenTimer = 0f;

            // Stun ends when EnemyStats clears its flag, and the same recovery choice as after
            // damage follows.
            if (!enStats.stun)
            {
                ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = true;
                GetComponent<Animator>().SetBool("DmgTaken", false);

                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);


                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                if (rangeToHero >= -15f && rangeToHero <= 15f && !at_1 && OnGround)
                {
                    int x = Random.Range(1, 4);

                    if (x <= 2)
                    {
                        JUMP();
                    }

                    if (x == 3)
                    {
                        cooldown = true;
                    }

                    at_1 = true;
                }
                else
                {
                    cooldown = true;
                }
            }
        }


        // Actions only run while aggroed and not dead, stunned or knocked back.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            // Lunge timeline on attackTimer: wind-up animation from 0.1 to 0.5 seconds, sound at
            // 0.79, lunge at 0.83, stop and idle at 1.3, end at 1.9.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                if(attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                if (attackTimer >= 0.79f && !at_1_S)
                {
                    enStats.hero.GetComponent<HeroController>().play(attackSound);
                    at_1_S = true;
                }

                // The lunge direction follows rotateLeft, which rot set when the attack began, so
                // the enemy lunges toward where the hero was.
                if (attackTimer >= 0.83f && !at_2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(90f, 18f);
                    }

                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-90f, 18f);
                    }

                    at_2 = true;
                }

                // Horizontal motion is stopped only on the ground, so a lunge that left the ground
                // keeps its arc.
                if (attackTimer >= 1.3f)
                {
                    if (OnGround)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }

                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // Ending faces the hero again and hands control back to the cooldown block.
                if (attackTimer >= 1.9f)
                {
                    attackTimer = 0f;
                    attack_1 = false;
                    at_2 = false;
                    at_1_S = false;

                    cooldown = true;

                    rot();
                }
            }

            // Ice attack timeline: wind-up from 0.1 to 0.5 seconds, ice release at 1.18, a
            // possible cancel into a back jump between 2.3 and 2.5, end at 2.5.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                // During the wind-up, the three ice objects left from the previous attack are
                // hidden, and the hitbox returns unless the hero's ice flag is set.
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    ice_1.SetActive(false);
                    ice_2.SetActive(false);
                    ice_3.SetActive(false);

                    if (!enStats.hero.GetComponent<HeroController>().ice)
                    {
                        ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = true;
                    }
                }

                // All three ice objects appear once at the iceTransform position and rotation,
                // together with the release sound.
                if (attackTimer >= 1.18f && !at_2)
                {
                    ice_1.SetActive(true);
                    ice_2.SetActive(true);
                    ice_3.SetActive(true);

                    ice_1.transform.position = iceTransform.position;
                    ice_2.transform.position = iceTransform.position;
                    ice_3.transform.position = iceTransform.position;

                    ice_1.transform.rotation = iceTransform.rotation;
                    ice_2.transform.rotation = iceTransform.rotation;
                    ice_3.transform.rotation = iceTransform.rotation;

                    enStats.hero.GetComponent<HeroController>().play(attack_2_Sound);

                    at_2 = true;
                }

                if (attackTimer >= 2.35f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // In this window, with the hero within 15 units, one roll of 1 or 2 decides; at_1
                // keeps it to one roll per attack.
                if(attackTimer >= 2.3f && attackTimer < 2.5f)
                {
                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    if (rangeToHero >= -15f && rangeToHero <= 15f && !at_1)
                    {
                        int x = Random.Range(1, 3);

                        if (x == 1)
                        {
                            attack_2 = false;
                            at_2 = false;

                            // JUMP resets attackTimer and at_2, which backJump shares, so attack_2
                            // is cleared first to stop it reading them.
                            JUMP();

                            GetComponent<Animator>().SetBool("Attack_2", false);
                        }

                        at_1 = true;
                    }
                }

                // Normal end when no cancel happened; the shared flags are cleared for the next
                // action.
                if (attackTimer >= 2.5f)
                {
                    attackTimer = 0f;
                    attack_2 = false;
                    at_1 = false;
                    at_2 = false;

                    cooldown = true;

                    rot();
                }

                // While the hero's ice flag is set, the hitbox is forced off on every frame of
                // this attack.
                if (enStats.hero.GetComponent<HeroController>().ice)
                {
                    ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = false;
                }
            }

            if (backJump)
            {
                attackTimer += Time.deltaTime;

                // First grounded frame after at least 0.36 seconds counts as the landing;
                // rewinding the timer to 0.3 makes the end check below fire about 0.2 seconds
                // later.
                if (attackTimer >= 0.36f && OnGround && !at_2)
                {
                    GetComponent<Animator>().SetBool("BackJump", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    attackTimer = 0.3f;
                    at_2 = true;
                }

                // The jump ends with the fast run locked in (rt blocks a new roll), so once within
                // 18 units the next attack is ready at once.
                if (attackTimer >= 0.5f && at_2)
                {
                    attackTimer = 0f;
                    backJump = false;

                    GetComponent<Animator>().SetFloat("RunType", 1f);

                    rType = true;

                    rt = true;

                    at_2 = false;

                    cooldown = true;
                }
            }
        }

        if (cooldown && !oneDead && !stun)
        {
            // The turn waits 0.4 seconds after the hero gets behind, then faces the hero's side at
            // that moment.
            if (rotateReady)
            {
                rotateTimer += Time.deltaTime;

                if(rotateTimer > 0.4f)
                {
                    rotateReady = false;

                    if (rangeToHero > 0f)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);

                        rotateLeft = false;
                    }

                    if (rangeToHero < 0f)
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);

                        rotateLeft = true;
                    }

                    rotateTimer = 0f;
                }
            }

            // Cleared every cooldown frame so the next action and recovery rolls start fresh.
            at_1 = false;
            at_2 = false;

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            if (rangeToHero > 0f && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0f && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            cooldownTimer += Time.deltaTime;

            // Beyond 11 units the enemy runs, or shows the jump pose in the air; within 11 units
            // it runs only when the hero is at least 2 below or 7 above, otherwise it idles. These
            // zones match FixedUpdate's movement.
            if (rangeToHero < -11f || rangeToHero > 11f)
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

            if (rangeToHero >= -11f && rangeToHero <= 11f)
            {
                if (OnGround)
                {
                    if (heightToHero <= -2f || heightToHero >= 7f)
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

            if (!rt)
            {
                // One roll of 1 to 5 per cooldown: 1 to 3 (60 percent) picks the normal run, 4 or
                // 5 (40 percent) the fast run.
                int x = Random.Range(1, 6);

                if (x <= 3)
                {
                    GetComponent<Animator>().SetFloat("RunType", 0f);
                    rType = false;
                }
                else
                {
                    GetComponent<Animator>().SetFloat("RunType", 1f);
                    rType = true;
                }

                rt = true;
            }

            // Within 18 units the fast run skips the wait by filling the timer, so it attacks as
            // soon as the height and ground checks pass.
            if(rangeToHero >= -18f && rangeToHero <= 18f)
            {
                if (rType)
                {
                    cooldownTimer = cooldownDuration;
                }

                if (cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 7f && OnGround)
                {
                    if (!enStats.hero.GetComponent<HeroController>().ice)
                    {
                        // Rolls 1 to 3 give the lunge and 4 or 5 the ice attack; while the hero's
                        // ice flag is set, only the lunge is used.
                        int x = Random.Range(1, 6);

                        if(x <= 3)
                        {
                            attack_1 = true;
                            enStats.hero.GetComponent<HeroController>().play(attackRdy);
                        }

                        else
                        {
                            attack_2 = true;
                            enStats.hero.GetComponent<HeroController>().play(attack_2_rdy);
                        }
                    }
                    else
                    {
                        attack_1 = true;
                        enStats.hero.GetComponent<HeroController>().play(attackRdy);
                    }

                    // The enemy faces the hero before the action, rolls a new wait, and clears rt
                    // so the next cooldown picks a run type again.
                    rot();

                    cooldown = false;

                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                    cooldownTimer = 0f;

                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("BackJump", false);

                    rt = false;
                }
            }

            // Far beyond 20 units, a wait of 3.5 times the duration switches to the fast run, e.g.
            // 7 seconds for a 2 second duration.
            if (rangeToHero < -20f || rangeToHero > 20f)
            {
                if (cooldownTimer >= cooldownDuration * 3.5f)
                {
                    GetComponent<Animator>().SetFloat("RunType", 1f);

                    rType = true;
                }
            }
        }
    }

    /// <summary>
    /// Moves along transform.right, which points toward negative x after the 180 degree turn, so
    /// motion follows facing. It uses the range and height Update last stored.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -11f || rangeToHero > 11f)
            {
                if (!rType)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
                
                else
                {
                    transform.position += transform.right * (speed * 2.5f) * Time.fixedDeltaTime;
                }
            }

            // Within 11 units it keeps moving only while the hero is out of the height band,
            // matching the Run animation choice.
            if (rangeToHero >= -11f && rangeToHero <= 11f)
            {
                if (heightToHero <= -2f || heightToHero >= 7f)
                {
                    if (!rType)
                    {
                        transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }

                    else
                    {
                        transform.position += transform.right * (speed * 2.5f) * Time.fixedDeltaTime;
                    }
                }
            }
        }
    }

    private void dead()
    {
        // Stores 1 under this enemy's key in PlayerPrefs.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);

        if (fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }

        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);

        agr = false;

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("BackJump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);

        ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = false;

        // Credits the kill and opens this enemy's bestiary button.
        enStats.hero.GetComponent<HeroStats>().kills += 1;
        //Берем всю информацию о врагов
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Ukrainian) || (Application.systemLanguage == SystemLanguage.Belarusian))
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // The roll is 0 to 100 inclusive, so chanceToDrop 100 always drops and 0 drops only on a
        // roll of 0, 1 in 101.
        int chance = Random.Range(0, 101);
        if (chanceToDrop >= chance)
        {
            // itemSeed is 0 or 1, picking one of the two trophies with equal odds.
            int itemSeed = Random.Range(0, 2);

            if (itemSeed == 0)
            {
                // The trophy spawns 4 units above the enemy under the room's parent and is given
                // its matching script object.
                GameObject item = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                item.GetComponent<GetEquip>().itemScript = trophyScript_1;
                //Берем всю информацию о предмете
                item.GetComponent<GetEquip>().Number = 2;

                // Dropping a trophy also opens its bestiary text, with the same language choice as
                // the enemy entry.
                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Ukrainian) || (Application.systemLanguage == SystemLanguage.Belarusian))
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }

            if (itemSeed == 1)
            {
                GameObject item = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                item.GetComponent<GetEquip>().itemScript = trophyScript_2;
                //Берем всю информацию о предмете

                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Ukrainian) || (Application.systemLanguage == SystemLanguage.Belarusian))
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }

        // oneDead is set last, after every step above has run.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Only the first call while alive starts the fight: it enters cooldown and faces the hero.
    /// </summary>
    public void AGR()
    {
        if (!agr && !oneDead)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }
    /// <summary>
    /// Turns to face the hero; when the hero's x equals its own, facing is left as it is.
    /// </summary>
    private void rot()
    {
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0f)
            {
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);

                rotateLeft = false;
            }

            if (rangeToHero < 0f)
            {
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);

                rotateLeft = true;
            }
        }
    }
    /// <summary>
    /// rot first turns toward the hero and the velocity then points away, so the enemy jumps
    /// backward while facing the hero.
    /// </summary>
    private void JUMP()
    {
        // In this class the hitbox is turned back on only at the ice wind-up, after damage
        // recovery or when stun ends.
        ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = false;

        rot();

        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

        if (rangeToHero > 0f)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-57, 24);
        }

        if (rangeToHero < 0f)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(57, 24);
        }

        at_2 = false;
        // Restarts the shared timer for the backJump phase in Update.
        attackTimer = 0f;

        GetComponent<Animator>().SetBool("BackJump", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Jump", false);

        enStats.hero.GetComponent<HeroController>().play(jumpSound);

        backJump = true;
    }

    /// <summary>
    /// Rolls whether a hit interrupts the enemy, then pushes it away from the hero and clears every
    /// action.
    /// </summary>
    public void DMG(int percent)
    {
        // The integer overload gives whole numbers 0 to 99.
        float rnd = Random.Range(0, 100);
        float rnd2 = Random.Range(0, 100);

        // Each check passes with probability (value + 1) / 100, e.g. percent 50 and dmgChance 30
        // give 51 and 31 percent, about 16 percent together. Hits are ignored while dead or
        // stunned.
        if (percent >= rnd && dmgChance >= rnd2 && enStats.health > 0f && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0f)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
            }

            if (rangeToHero < 0f)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
            }

            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            ice_Hitbox.GetComponent<PolygonCollider2D>().enabled = false;

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetFloat("dType", 0f);

            attack_1 = false;
            backJump = false;
            attack_2 = false;
            attackTimer = 0f;
            at_1 = false;
            at_2 = false;
            at_1_S = false;

            cooldown = false;
            // Starts the next wait with a head start: a rolled 3 gives 1.2 seconds already
            // counted.
            cooldownTimer = Random.Range(MinCooldownDuration, MaxCooldownDuration) / 2.5f;

            rt = false;

            // Hands control to the recovery step in Update.
            dmgTaken = true;
        }
    }

    /// <summary>
    /// Refreshes the trophy parent with the same lookup Start uses.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
