/*
 * Controls a two-attack ground enemy that becomes aggressive through AGR. Start scales the
 * cooldown range by the saved difficulty. Update then switches between two phases: an attack
 * phase, where attack_1 or attack_2 steps the Animator on a timer and attack_2 can spawn missiles,
 * and a cooldown phase, where the enemy turns toward the hero, chooses Run or Idle and rolls the
 * next attack. FixedUpdate moves the enemy only during cooldown, by the same range rules that set
 * Run. dead runs once when health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DissectedCont : MonoBehaviour
{
    public bool agr;
    public float speed;
    public float rangeToHero;
    public float heightToHero;

    /// <summary>
    /// rotateReady marks that the hero is behind the enemy; rotateTimer counts up to the 0.4 s
    /// delay before the turn.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    public bool rotateLeft;

    private float attackTimer;
    public bool attack_1;
    public bool attack_2;

    public GameObject missile;
    public Transform missileSpawn;
    private float missTimer;
    private float missCycleSpawn;
    private bool missiles;

    public bool OnGround;

    private float cooldownTimer;
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    public int chanceToDrop;

    private EnemyStats enStats;
    private GameObject room;
    /// <summary>
    /// Set at the end of dead, so death handling, attacks and movement stop after the first time
    /// health reaches zero.
    /// </summary>
    private bool oneDead;

    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip screw;
    public AudioClip missileSpawnSound;
    public AudioClip deadSound;
    public float minCycle = 0.15f;
    public float maxCycle = 0.26f;

    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // room is the first object of the hero's next room, and spawned missiles and trophies are
        // parented to its parent; roomUpdate refreshes it.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty 1 stretches the cooldown range to 130 percent and difficulty 3 halves it; for
        // example, a 2 s minimum becomes 2.6 s or 1 s.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 130;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 50;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 50;
        }

        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        if (enStats.health <= 0 && !oneDead)
            dead();

        if (agr && !oneDead)
        {
            // Attack 1 timeline: the Attack_1 bool is set during 0.1 to 0.5 s, Idle takes over
            // from 2.45 s, and at 2.6 s the attack ends, cooldown starts and the enemy faces the
            // hero again.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                    GetComponent<Animator>().SetBool("Attack_1", true);
                if (attackTimer >= 2.45)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.6)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                    rot();
                }
            }

            // Attack 2 follows the same pattern, with Idle from 3.25 s and the end at 3.5 s; only
            // one attack flag is set at a time, so they can share attackTimer.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                    GetComponent<Animator>().SetBool("Attack_2", true);

                // While STARTMISSILES has turned this on, a missile spawns each time missTimer
                // passes the current random interval, so with the default values one appears every
                // 0.15 to 0.26 s.
                if (missiles)
                {
                    missTimer += Time.deltaTime;
                    if (missTimer >= missCycleSpawn)
                    {
                        GameObject mis = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, room.transform.parent);
                        mis.GetComponent<EnemyDamage>().hero = enStats.hero;
                        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
                        missTimer = 0;
                        missCycleSpawn = Random.Range(minCycle, maxCycle);
                    }
                }

                if (attackTimer >= 3.25)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.5)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
        }

        if (cooldown && !oneDead)
        {
            // Turns 0.4 s after rotateReady was set, using the rangeToHero left by the previous
            // frame or by rot; a value of exactly 0 leaves the facing unchanged.
            if (rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;

                    // A yaw of 180 flips the enemy so that transform.right points along negative
                    // x, which FixedUpdate uses as its movement direction.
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

            // Arms the delayed turn when the hero is on the side opposite the current facing.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
                rotateReady = true;

            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
                rotateReady = true;

            cooldownTimer += Time.deltaTime;

            // Run when the hero is more than 12 units away horizontally, or within 12 units but
            // with a height difference outside -1 to 4; otherwise stand Idle.
            if (rangeToHero < -12 || rangeToHero > 12)
            {
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetBool("Idle", false);
            }
            if (rangeToHero >= -12 && rangeToHero <= 12)
            {
                if (heightToHero < -1 || heightToHero > 4)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                else
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Run", false);
                }
            }


            // An attack needs the cooldown to have elapsed, ground contact, a horizontal range
            // within 25 units and a height difference strictly between -2 and 4; at a range of 20
            // the enemy can be running and still start an attack.
            if ((rangeToHero >= -25 && rangeToHero <= 25) && cooldownTimer >= cooldownDuration && (heightToHero > -2 && heightToHero < 4) && OnGround)
            {
                // Random.Range with int bounds excludes the maximum, so roll is 1 or 2 with equal
                // chance.
                int roll = Random.Range(1, 3);
                if (roll == 1)
                    attack_1 = true;
                if (roll == 2)
                    attack_2 = true;

                rot();
                // The next cooldown is drawn now and counts only after this attack returns to
                // cooldown.
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }
        }
    }
    /// <summary>
    /// Moves along transform.right, so the enemy walks the way it faces; the run conditions match
    /// the ones in Update.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown)
        {
            if (rangeToHero < -12 || rangeToHero > 12)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -12 && rangeToHero <= 12)
            {
                if (heightToHero < -1 || heightToHero > 4)
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Stores 1 under the enemy's key in PlayerPrefs, tells the fight zone if one is assigned,
    /// plays sounds, clears the animator bools, counts the kill, opens the bestiary entry and
    /// grants experience.
    /// </summary>
    void dead()
    {
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null)
            fightZone.GetComponent<FightZone>().enemyDead();
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        enStats.hero.GetComponent<HeroStats>().kills++;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages show stateText; every other language
        // shows EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        else
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // chance is 0 to 100 inclusive, so a chanceToDrop of 30 drops on 31 of 101 values and 100
        // always drops.
        int chance = Random.Range(0, 101);
        if (chanceToDrop >= chance)
        {
            // Picks one of the two trophies with equal chance, spawns it 4 units above the enemy
            // and opens its bestiary text.
            int roll = Random.Range(0, 2);
            if (roll == 0)
            {
                GameObject trophy = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                trophy.GetComponent<GetEquip>().itemScript = trophyScript_1;
                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                else
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
            }
            if (roll == 1)
            {
                GameObject trophy = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                trophy.GetComponent<GetEquip>().itemScript = trophyScript_2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                else
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
            }
        }

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Only the first call takes effect: it enters the cooldown phase and faces the hero at once,
    /// without the 0.4 s delay used in Update.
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
    public void WHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }
    public void SCREW()
    {
        enStats.hero.GetComponent<HeroController>().play(screw);
    }

    /// <summary>
    /// Restarts the missile timer with a fresh random first interval; STOPMISSILES halts spawning.
    /// </summary>
    public void STARTMISSILES()
    {
        missiles = true;
        missCycleSpawn = Random.Range(minCycle, maxCycle);
        missTimer = 0;
    }
    public void STOPMISSILES()
    {
        missiles = false;
    }
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
