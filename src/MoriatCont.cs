/*
 * Drives a boss fight through flags that are updated every frame. After AGR, the boss alternates
 * between two phases. In the cooldown phase it turns toward the hero after a short delay and runs
 * while more than 22 units away. The attack phase begins once the cooldown has elapsed and the
 * hero is within 35 units. DMG can randomly knock the boss back and interrupt either phase, and a
 * shorter cooldown follows. An EnemyStats stun freezes everything until it clears, and at zero
 * health dead runs once, with the closing dialogue following 1.5 seconds later.
 */
using UnityEngine;

public class MoriatCont : MonoBehaviour
{
    public bool agr;

    /// <summary>
    /// Hero x minus boss x, so a positive value means the hero is to the right. It is refreshed in
    /// the cooldown phase, in rot and in DMG.
    /// </summary>
    public float rangeToHero;
    public float speed;

    /// <summary>
    /// True when the hero is behind the boss and a turn is pending; rotateTimer counts the 0.4 s
    /// delay before that turn.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    public bool rotateLeft;

    public bool start;

    /// <summary>
    /// Seconds into the current attack; they drive the attack's animation windows.
    /// </summary>
    float attackTimer;

    bool attack_1;

    public GameObject missile;
    public Transform missileSpawn;

    float cooldownTimer;

    /// <summary>
    /// Length of the current cooldown, drawn from the min/max range and halved after a hit.
    /// </summary>
    float cooldownDuration;

    public float minCooldownDuration;
    public float maxCooldownDuration;

    /// <summary>
    /// True during the approach phase between attacks; only in this phase does FixedUpdate move the
    /// boss.
    /// </summary>
    public bool cooldown;

    public GameObject trans;

    public GameObject lattice;
    bool lattOpen;
    float lattTimer;
    int lattNumber;

    /// <summary>
    /// Local copy of enStats.stun, used to catch when a stun starts and when it ends.
    /// </summary>
    bool stun;

    public bool dmgTaken;
    float dmgTakenTimer;

    public float dmgTakenDuration;

    public float dmgTakenPush;

    /// <summary>
    /// Percent chance, out of 100, that a hit passed to DMG staggers the boss.
    /// </summary>
    public float dmgChance;

    public GameObject healthBarObj;
    EnemyStats enStats;

    public GameObject bossRoom;
    public GameObject bossRoomParent;

    /// <summary>
    /// Makes dead run once and blocks the other branches afterwards.
    /// </summary>
    bool oneDead;

    public GameObject afterDialogue;
    public GameObject textYouDied;
    public GameObject textMoriatNotDie;

    
    /// <summary>
    /// After death, aftDeadTimer counts up to 1.5 s before afterDialogue is shown.
    /// </summary>
    bool aftDead;
    float aftDeadTimer;

    [Header("ЗВУКИ")]
    public AudioClip shotSound;
    public AudioClip RuneDestroy;
    public AudioClip latticeCycle;

    public AudioClip BossMusic;
    
    void Start()
    {
        enStats = GetComponent<EnemyStats>();

        // The first cooldown is drawn before the Diff scaling below, so only later draws use the
        // scaled range.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

        // Diff 1 stretches both cooldown bounds to 130%, e.g. 2–4 s becomes 2.6–5.2 s. Diff 3
        // halves them and cuts dmgChance to 80% of its value, e.g. 50 becomes 40.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = (minCooldownDuration / 100) * 130f;
            maxCooldownDuration = (maxCooldownDuration / 100) * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = (minCooldownDuration / 100) * 50f;
            maxCooldownDuration = (maxCooldownDuration / 100) * 50f;
            dmgChance = (dmgChance / 100) * 80;
        }

    }

    void Update()
    {
        if (aftDead == true)
        {
            aftDeadTimer += Time.deltaTime;
            if (aftDeadTimer >= 1.5)
            {
                afterDialogue.SetActive(true);
                enStats.hero.GetComponent<HeroController>().cancelMoveSneak();
                enStats.hero.GetComponent<HeroController>().ControlOn = false;
                enStats.hero.GetComponent<HeroController>().RollOff();
                enStats.hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
                // Turns the hero toward the boss. A hero to the right gets y 180 and a hero to the
                // left gets y 0, the same facing rule rot uses; a zero gap leaves the hero as is.
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if(rangeToHero > 0f)
                {
                    enStats.hero.transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                if (rangeToHero < 0f)
                {
                    enStats.hero.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                aftDeadTimer = 0;
                aftDead = false;
            }
        }

        // Checked every frame, but the oneDead flag lets dead run only once.
        if (enStats.health <= 0 && oneDead == false)
        {
            dead();
        }
        // On the frame a stun starts, one of three hero hit sounds plays once; Random.Range with
        // ints 1 and 4 yields 1, 2 or 3.
        if (enStats.stun == true && stun == false && oneDead == false)
        {
            int rand = Random.Range(1, 4);
            if (rand == 1)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
            }
            if (rand == 2)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
            }
            if (rand == 3)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
            }

            stun = true;
        }
        if (dmgTaken == true)
        {
            dmgTakenTimer += Time.deltaTime;
            // The hit stagger lasts dmgTakenDuration and then hands over to cooldown, keeping the
            // halved duration DMG drew.
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;

                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldown = true;
            }
        }
        // While stunned, the attack, cooldown and hit state are wiped every frame, so nothing
        // resumes partway through. dType 1 marks this stagger, while DMG uses 0.
        if (stun == true && oneDead == false)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attackTimer = 0;

            cooldown = false;
            cooldownTimer = 0;

            dmgTaken = false;
            dmgTakenTimer = 0f;

            // When the stat clears, the boss goes back to cooldown with a fresh full-length
            // duration.
            if (enStats.stun == false)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldown = true;
            }
        }

        if (lattOpen == true)
        {
            lattTimer += Time.deltaTime;
            if(lattTimer >= 0.12f)
            {
                enStats.hero.GetComponent<HeroController>().play(latticeCycle);

                lattTimer = 0;
                lattNumber++;

                if(lattNumber >= 4)
                {
                    lattTimer = 0;
                    lattNumber = 0;
                    lattOpen = false;
                }
            }
        }

        // Attack timing: Attack_1 is set between 0.1 and 0.5 s and switches to Idle at 1.75 s. At
        // 1.9 s the attack ends, cooldown resumes and the boss faces the hero again.
        if (agr == true && oneDead == false && stun == false && attack_1 == true)
        {
            attackTimer += Time.deltaTime;

            if (attackTimer >= 0.1 && attackTimer <= 0.5)
            {
                GetComponent<Animator>().SetBool("Attack_1", true);
            }
            if (attackTimer >= 1.75)
            {
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Idle", true);
            }
            if (attackTimer >= 1.9)
            {
                attackTimer = 0f;
                attack_1 = false;
                cooldown = true;
                rot();
            }
        }

        if (cooldown == true && oneDead == false && stun == false)
        {
            // The delayed turn reads rangeToHero from the previous frame, because the value is
            // refreshed only below.
            if (rotateReady == true)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            // A turn is queued only while the hero is on the side the boss is not facing. Once
            // queued it still runs after 0.4 s, but it picks its side from the current gap.
            if (rangeToHero > 0 && rotateLeft == true && rotateReady == false)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && rotateLeft == false && rotateReady == false)
            {
                rotateReady = true;
            }

            // Beyond 22 units either way the boss runs and FixedUpdate moves it; within that range
            // it idles.
            if (rangeToHero < -22f || rangeToHero > 22f)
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
            // If the cooldown has elapsed but the hero is more than 35 units away, the timer keeps
            // running and the attack starts as soon as the hero comes in range.
            if (cooldownTimer >= cooldownDuration && rangeToHero >= -35 && rangeToHero <= 35)
            {
                attack_1 = true;
                rot();
                cooldown = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0f;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }
        }
    }

    void FixedUpdate()
    {
        // Moves along transform.right, which the turn logic points at the hero, at speed units per
        // second; it moves only during cooldown and outside the 22-unit idle band.
        if (oneDead == false && stun == false && cooldown == true)
        {
            if (rangeToHero < -22f || rangeToHero > 22f)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Ends the fight. It hides the health bar and boss room, shows trans, plays a hit sound and a
    /// blood sound, stops camera audio, clears the animations and sets aftDead for the delayed
    /// dialogue.
    /// </summary>
    void dead()
    {
        stun = false;
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        trans.SetActive(true);
        int rand = Random.Range(1, 4);
        if (rand == 1)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
        }
        if (rand == 2)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
        }
        if (rand == 3)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
        }
        
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);


        // Disabling the camera's AudioSource stops the boss music that AGR started.
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        attackTimer = 0;
        

        aftDead = true;

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    public void DMG(int percent)
    {
        // Random.Range with int bounds returns 0–99. So a percent of 30 passes on 31 rolls in 100
        // (0–30), and 100 or more always passes; dmgChance is rolled the same way.
        float rand = Random.Range(0, 100);

        float rand2 = Random.Range(0, 100);

        // Hits are ignored after death or during a stun.
        if (percent >= rand && dmgChance >= rand2 && enStats.health > 0 && enStats.stun == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            // Knockback pushes away from the hero: a hero on the left pushes the boss right by
            // dmgTakenPush. With a zero gap, velocity is left unchanged.
            if (rangeToHero < 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0f);
            }

            if (rangeToHero > 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0f);
            }

            int rand1 = Random.Range(1, 4);
            if (rand1 == 1)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
            }
            if (rand1 == 2)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
            }
            if (rand1 == 3)
            {
                enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
            }
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;

            dmgTakenTimer = 0;

            cooldown = false;
            cooldownTimer = 0;
            attackTimer = 0;

            // The next cooldown is half a normal draw, e.g. a 2–4 s range gives 1–2 s.
            cooldownDuration = (Random.Range(minCooldownDuration, maxCooldownDuration) / 2);

            dmgTaken = true;
        }


    }

    public void AGR()
    {
        // The guard makes repeated calls do nothing. A first call starts the cooldown phase, shows
        // the health bar, hides trans, resets the lattice counters and enables the lattice
        // animator and the boss body.
        if (agr == false)
        {
            agr = true;
            cooldown = true;
            healthBarObj.SetActive(true);
            trans.SetActive(false);

            lattTimer = 0;
            lattNumber = 0;
            lattice.GetComponent<Animator>().enabled = true;

            GetComponent<Rigidbody2D>().simulated = true;

            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            // The camera's AudioSource is disabled while its clip is switched to BossMusic, then
            // enabled again.
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// Immediate turn used at the start and end of an attack. It sets y 0 when the hero is to the
    /// right and y 180 when the hero is to the left; it does nothing after death or at a zero gap.
    /// </summary>
    void rot()
    {
        if (oneDead == false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0)
            {
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                rotateLeft = false;
            }
            if (rangeToHero < 0)
            {
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                rotateLeft = true;
            }
        }
    }

    public void SHOT()
    {
        // The missile spawns at missileSpawn with the boss's current rotation, is parented to
        // bossRoomParent's parent and is given the hero reference.
        GameObject knife = Instantiate(missile, missileSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        knife.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(shotSound);
    }

    public void gameOver()
    {
        // Swaps the death text for textMoriatNotDie, shows the shared game-over object, then has
        // HeroStats save its time.
        textYouDied.SetActive(false);
        textMoriatNotDie.SetActive(true);
        enStats.hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().gameOverObj.SetActive(true);
        enStats.hero.GetComponent<HeroStats>().saveTime();
    }

    public void RUNEDESTROY()
    {
        enStats.hero.GetComponent<HeroController>().play(RuneDestroy);
    }
}
