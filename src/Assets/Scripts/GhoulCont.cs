/*
 * Runs a ghoul-style enemy each frame: death, stun, hit reaction, two timed attacks, and a
 * chase-and-cooldown phase that picks the next attack. Update moves through these phases using
 * shared flags. AGR starts the chase by setting agr and cooldown. DMG can start a hit reaction,
 * and EnemyStats.stun drives stun; both reset any attack in progress and return to cooldown when
 * they end. FixedUpdate moves the body along its facing only while in cooldown and out of reach.
 * The ghoul's sounds are played through the hero's HeroController.
 */
using UnityEngine;
using UnityEngine.UI;

public class GhoulCont : MonoBehaviour
{
    /// <summary>
    /// Set only by AGR or cleared on death. It gates the attack timeline below, but not the
    /// cooldown phase, which checks its own flag.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Signed x offset, hero minus ghoul: positive means the hero is to the right. It is refreshed
    /// in the cooldown phase, in rot, DMG and dead, so FixedUpdate reads the value from the last of
    /// these.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Signed y offset, hero minus ghoul. It is refreshed only during the cooldown phase.
    /// </summary>
    public float heightToHero;
    /// <summary>
    /// Pending turn: set when the hero is behind the ghoul; the ghoul turns after rotateTimer
    /// passes 0.4 s.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when the ghoul is rotated 180° about y, so transform.right points left. It picks the
    /// sign of attack and movement velocities.
    /// </summary>
    public bool rotateLeft;
    /// <summary>
    /// Shared clock for whichever attack runs; reset when an attack ends, on a hit, or on a stun.
    /// </summary>
    public float attackTimer;
    public bool attack_1;
    private bool attack_2;
    /// <summary>
    /// Latch so each attack's velocity impulse is applied once, not every frame after its start
    /// time.
    /// </summary>
    private bool at_2;
    public bool OnGround;
    private float cooldownTimer;
    /// <summary>
    /// Seconds to wait in cooldown before the next attack; rerolled between Min and Max after every
    /// attack, hit or stun.
    /// </summary>
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    /// <summary>
    /// True while chasing and waiting between attacks; false during attacks, hit reactions and
    /// stun.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Local copy of enStats.stun, so the stun entry actions run once per stun instead of every
    /// frame.
    /// </summary>
    private bool stun;
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, compared in DMG against a 0–99 roll, that a hit triggers the hit reaction.
    /// </summary>
    public float dmgChance;
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percent drop chance compared in dead against a roll of 0–100 inclusive.
    /// </summary>
    public int chanceToDrop;
    private EnemyStats enStats;
    /// <summary>
    /// Its parent is the parent for dropped trophies; roomUpdate re-reads it from the hero's
    /// next-room link.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Latched at the end of dead so death handling runs only once and all behaviour stops
    /// afterwards.
    /// </summary>
    private bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip attack_1_Whoosh;
    public AudioClip attack_1_rdy;
    public AudioClip jump;
    public AudioClip readyJump;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    // Use this for initialization
    void Start()
    {
        // EnemyStats must be on the same object; its hero reference is used throughout.
        enStats = GetComponent<EnemyStats>();

        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty 1 lengthens cooldowns by 30%; for example, 2 s becomes 2 / 100 * 130 = 2.6 s.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }

        // Difficulty 3 halves cooldowns (2 s becomes 1 s) and cuts the hit-reaction chance to 80%,
        // so 50 becomes 40. Any other value leaves the Inspector values unchanged.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;

            dmgChance = dmgChance / 100 * 80;
        }

        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    // Update is called once per frame
    void Update()
    {
        // Death is checked first each frame, so a ghoul killed mid-attack stops before any other
        // phase runs.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        // Stun entry: plays the hurt sound once and stops horizontal motion only if grounded, so
        // an airborne ghoul keeps falling.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);
            }
            stun = true;
        }

        // Hit reaction set up by DMG. After dmgTakenDuration it returns to cooldown with a new
        // duration but keeps the head start DMG put into cooldownTimer.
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

        // Each frame while stunned, every attack, cooldown and hit-reaction state is cleared, so
        // stun overrides them all. Once enStats.stun clears, the ghoul leaves the stun straight
        // into cooldown with a reset timer.
        if (stun && !oneDead)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("DmgTaken", true);

                    GetComponent<Animator>().SetFloat("dType", 1);

                    attack_1 = false;
                    attack_2 = false;
                    attackTimer = 0;
                    at_2 = false;
                    cooldown = false;
                    cooldownTimer = 0;
                    dmgTaken = false;
                    dmgTakenTimer = 0;
                    

                    if (!enStats.stun)
                    {
                        GetComponent<Animator>().SetBool("DmgTaken", false);
                        stun = false;
                        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                        cooldown = true;
                    }
                }

        // Attack timelines run only when aggroed, alive, not stunned and not reacting to a hit.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                // The animation bool is raised during the 0.1–0.5 s window, so it is set even if
                // the first frame's deltaTime skips past 0.1.
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack", true);
                }

                // Dash: at 1.1 s a single horizontal velocity of 28 is applied toward the facing
                // side.
                if (attackTimer >= 1.1 && !at_2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(28, 0);
                    }

                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-28, 0);
                    }

                    at_2 = true;
                }

                if (attackTimer >= 1.85)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // At 2.1 s the dash ends: the ghoul returns to cooldown and snaps to face the
                // hero.
                if (attackTimer >= 2.1)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    at_2 = false;
                    cooldown = true;

                    rot();
                }
            }

            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                // Leap: at 1.3 s a single velocity of (±85, 22) is applied and the jump sound
                // plays.
                if (attackTimer >= 1.3 && !at_2)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(85, 22);
                    }

                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-85, 22);
                    }

                    enStats.hero.GetComponent<HeroController>().play(jump);
                    at_2 = true;
                }

                // From 1.9 s a grounded ghoul is stopped each frame so it does not slide after
                // landing; the leap ends at 2.25 s.
                if (attackTimer >= 1.9)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);

                    if (OnGround)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }
                }

                if (attackTimer >= 2.25)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    at_2 = false;
                    cooldown = true;

                    rot();
                }
            }
        }

        // Cooldown phase: tracks the hero, chooses run, idle or jump animations, and starts the
        // next attack when its conditions hold.
        if (cooldown && !oneDead && !stun)
        {
            // Delayed turn. The direction is read from the previous frame's rangeToHero, because
            // the offset is refreshed only below this step.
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
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            // Flags a turn only when the hero is on the side opposite the facing; zero offset
            // never flags one.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            

            cooldownTimer += Time.deltaTime;

            // Beyond 6 units horizontally the ghoul runs, or shows the jump animation in the air;
            // this matches the movement condition in FixedUpdate.
            if (rangeToHero < -6 || rangeToHero > 6)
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

            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if (OnGround)
                {
                    // Within 6 units it still runs if the hero is more than 1 unit below or more
                    // than 4 above; otherwise it idles in place.
                    if (heightToHero < -1f || heightToHero > 4)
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

            // Close attack: within 12 units, cooldown elapsed, height strictly between -2 and 4,
            // and grounded. The integer Random.Range(1, 4) yields 1, 2 or 3, so the dash has a 2/3
            // chance and the leap 1/3.
            if (rangeToHero >= -12 && rangeToHero <= 12 && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4 && OnGround)
            {
                int rand = Random.Range(1, 4);

                if (rand == 1)
                {
                    attack_1 = true;
                    enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                }

                if (rand == 2)
                {
                    attack_2 = true;
                    enStats.hero.GetComponent<HeroController>().play(readyJump);
                }

                if (rand == 3)
                {
                    attack_1 = true;
                    enStats.hero.GetComponent<HeroController>().play(attack_1_rdy);
                }

                // The ghoul faces the hero immediately before the attack starts. The timer resets
                // and the animation bools clear so the attack's own bools take over.
                rot();
                cooldown = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }

            // Mid range, from over 12 up to 22 units, allows only the leap, and only 1.5 s after
            // the normal cooldown; for example, a 2 s duration needs 3.5 s.
            if ((rangeToHero >= -22 && rangeToHero < -12) || (rangeToHero <= 22 && rangeToHero > 12))
            {
                if (cooldownTimer >= cooldownDuration + 1.5 && heightToHero > -2f && heightToHero < 4 && OnGround)
                {
                    attack_2 = true;
                    enStats.hero.GetComponent<HeroController>().play(readyJump);

                    rot();
                    cooldown = false;
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }

        }
    }

    /// <summary>
    /// Moves along transform.right, which follows the facing, under the same range and height
    /// conditions as the run animation. For example, speed 5 with a fixed step of 0.02 s moves 0.1
    /// units per step.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -6 || rangeToHero > 6)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -6 && rangeToHero <= 6)
            {
                if (heightToHero < -1f || heightToHero > 4)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
    }

    /// <summary>
    /// Death handling: records enemyKey as 1 in PlayerPrefs, plays sounds, clears the animator
    /// bools, then picks a death animation by facing.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        agr = false;
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

        // DeadType 0 when the ghoul faces the hero, 1 when it faces away. If the offset is exactly
        // 0, neither branch runs and DeadType is not set here.
        if (rangeToHero > 0)
        {
            if (!rotateLeft)
            {
                GetComponent<Animator>().SetFloat("DeadType", 0);
            } else
            {
                GetComponent<Animator>().SetFloat("DeadType", 1);
            }
        }

        if (rangeToHero < 0)
        {
            if (!rotateLeft)
            {
                GetComponent<Animator>().SetFloat("DeadType", 1);
            }
            else
            {
                GetComponent<Animator>().SetFloat("DeadType", 0);
            }
        }

        // Counts the kill and unlocks this enemy's bestiary button.
        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // Russian, Ukrainian and Belarusian system languages use stateText; all others use
        // EngStateText. The same rule is applied to the trophy texts below.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // Integer roll from 0 to 100 inclusive; a drop happens when chanceToDrop is at least the
        // roll. For example, 30 drops on 31 of 101 outcomes, and even 0 drops when the roll is 0.
        int angl = Random.Range(0, 101);

        if (chanceToDrop >= angl)
        {
            // Random.Range(0, 2) yields 0 or 1, an even pick between the two trophies.
            int rand = Random.Range(0, 2);

            if (rand == 0)
            {
                // The trophy spawns 4 units above the ghoul under room's parent. Its item
                // reference and bestiary entry are set to match.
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

            if (rand == 1)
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

            // Dead is set and oneDead latched last, after every other death step has run.
            GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Only the first call has any effect: it starts cooldown and faces the hero at once.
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
    /// Immediate facing toward the hero, unlike the delayed turn in Update. A zero offset keeps the
    /// current facing.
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
    /// Hit reaction roll: Random.Range with int arguments gives 0–99. The reaction needs percent ≥
    /// the first roll and dmgChance ≥ the second, the ghoul alive, and not stunned. For example,
    /// percent 100 always passes its check.
    /// </summary>
    public void DMG(int percent)
    {
        float chance = Random.Range(0, 100);
        float hit = Random.Range(0, 100);

        if (percent >= chance && dmgChance >= hit && enStats.health > 0 && !enStats.stun)
        {
            // Pushes the ghoul away from the hero at dmgTakenPush.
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
            GetComponent<Animator>().SetBool("Attack", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);

            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attackTimer = 0;
            at_2 = false;
            cooldown = false;
            // Gives the next cooldown a head start of a random duration divided by 2.5; for
            // example, 2.5 s becomes 1 s. The ghoul therefore attacks sooner after recovering.
            cooldownTimer = Random.Range(MinCooldownDuration, MaxCooldownDuration) / 2.5f;
            dmgTaken = true;
        }
    }

    /// <summary>
    /// Re-reads room from the hero's next-room link so later trophy drops are parented under that
    /// room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
