/*
 * Runs an ice boss fight as a timer-driven state machine in Update. AGR or BR_AGR starts a
 * 2.75-second intro, after which the boss goes into cooldown. When the cooldown runs out, one of
 * four attack flags is picked at random and the Animator gets the hero's capped offsets. The
 * attack then runs on the shared attackTimer until it sets cooldown again. The public upper-case
 * methods play sounds, shake the camera, spawn missiles or spikes, or switch the range and height
 * tracking that Update reads. When health reaches zero, either dead or BRdead runs once, depending
 * on bossRush.
 */
using UnityEngine;

public class IceMonsterCont : MonoBehaviour
{
    /// <summary>
    /// Set by AGR or BR_AGR and cleared by both death handlers; it gates the reinforcement, intro,
    /// tracking and attack blocks in Update.
    /// </summary>
    public bool agr;

    public float rangeToHero;
    public float heightToHero;
    /// <summary>
    /// While range or height is true, Update sends that hero offset to the Animator every frame
    /// instead of only when an attack is chosen.
    /// </summary>
    private bool range;
    private bool height;

    /// <summary>
    /// True during the intro: AGR and BR_AGR set it, and Update clears it after 2.75 seconds.
    /// </summary>
    public bool start;
    /// <summary>
    /// Shared by the intro and all four attacks, and each phase sets it back to zero when it ends.
    /// The cooldown branch raises only one attack flag per roll.
    /// </summary>
    private float attackTimer;

    private bool attack_1;
    private bool attack_2;
    private bool attack_3;
    public GameObject missile;
    /// <summary>
    /// SpawnMissile_1 to SpawnMissile_10 read entries 0 to 9, so this array needs at least ten
    /// entries. Every spawn takes the rotation of entry 1.
    /// </summary>
    public Transform[] missileSpawn;

    private bool attack_4;
    public GameObject spike;
    /// <summary>
    /// SPIKESPAWN_1 reads entries 0 to 4, so this array needs at least five.
    /// </summary>
    public Transform[] spikeSpawn;

    /// <summary>
    /// Counts up toward cooldownDuration. The end of the intro sets it to the full duration, so the
    /// first attack is chosen on the very next frame.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;
    /// <summary>
    /// Bounds for each randomly rolled cooldown; Start rescales them once, based on difficulty.
    /// </summary>
    public float minCooldownDuration;
    public float maxCooldownDuration;
    public bool cooldown;

    /// <summary>
    /// AGR hides trans_1 and trans_2 and dead shows them again. iceStone's Animator is enabled on
    /// aggro and given Open on death.
    /// </summary>
    public GameObject iceStone;
    public GameObject wall;
    public GameObject trans_1;
    public GameObject trans_2;
    public GameObject healthBarObj;

    private EnemyStats enStats;

    public GameObject plotObject;
    public GameObject bossRoom;
    public GameObject bossRoomParent;
    /// <summary>
    /// Latches once a death handler has run. Without it, the handler would fire every frame while
    /// health stays at or below zero, and the fight and cooldown blocks would keep going.
    /// </summary>
    private bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip laserWhoosh;
    public AudioClip deadSound;
    public AudioClip iceBoulderDestrSound;
    public AudioClip slamSound;
    public AudioClip missileSpawnSound;
    public AudioClip spikeSpawnSound;
    public AudioClip spikeThorn;
    /// <summary>
    /// Only dead activates this, right after the camera's AudioSource is switched off.
    /// </summary>
    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;

    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    /// <summary>
    /// Each latch stops its NG+ reinforcement from spawning more than once.
    /// </summary>
    private bool en_1;
    private bool en_2;
    private bool en_3;

    /// <summary>
    /// Makes Update call BRdead instead of dead and skip the NG+ reinforcements.
    /// </summary>
    public bool bossRush;
    /// <summary>
    /// BR_AGR assigns this and BRdead calls TRANS on it.
    /// </summary>
    public GameObject bossRushScript;

    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // This first roll uses the unscaled bounds, but it is replaced when the intro ends, which
        // is after the scaling below.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        // Diff 1 stretches both bounds to 130 percent and Diff 3 shrinks them to 50 percent. For
        // example, bounds of 2 and 4 become 2.6 and 5.2, or 1 and 2. Any other value leaves them
        // as set.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = (minCooldownDuration / 100) * 130;
            maxCooldownDuration = (maxCooldownDuration / 100) * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = (minCooldownDuration / 100) * 50;
            maxCooldownDuration = (maxCooldownDuration / 100) * 50;
        }
    }

    void Update()
    {
        // bossRush chooses which death handler runs.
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

        if (agr && !oneDead)
        {
            if (!bossRush)
            {
                // With an NG+ key present, each reinforcement spawns once, when health first falls
                // to 90, 60 and 30 percent of max. With maxHealth 1000 those points are 900, 600
                // and 300. A single big hit that crosses several thresholds spawns each of them in
                // the same frame. Clones are placed at the template's own position, parented
                // beside Obj_1 of the hero's nextRoomObjects, and then activated.
                if (PlayerPrefs.HasKey("NG+") && !en_1 && enStats.health <= enStats.maxHealth / 100 * 90)
                {
                    GameObject NewEn = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    NewEn.SetActive(true);
                    en_1 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_2 && enStats.health <= enStats.maxHealth / 100 * 60)
                {
                    GameObject NewEn = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    NewEn.SetActive(true);
                    en_2 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_3 && enStats.health <= enStats.maxHealth / 100 * 30)
                {
                    GameObject NewEn = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    NewEn.SetActive(true);
                    en_3 = true;
                }
            }

            // At the end of the intro the boss gets physics, shows its health bar and enters
            // cooldown. The camera's AudioSource is switched off, given the boss clip and switched
            // back on.
            if (start)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 2.75)
                {
                    start = false;
                    cooldown = true;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    // Setting the timer to the full duration makes the cooldown branch pick the
                    // first attack on the next frame, with no extra wait.
                    cooldownTimer = cooldownDuration;
                    GetComponent<Rigidbody2D>().simulated = true;
                    attackTimer = 0;
                    healthBarObj.SetActive(true);
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
                }
            }

            // Only the upper bound is capped: x offsets above 50 are sent as 50, while negative
            // offsets pass through unchanged. Height below is capped at 40 in the same way.
            if (range)
            {
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero > 50)
                {
                    rangeToHero = 50;
                }
                GetComponent<Animator>().SetFloat("Range", rangeToHero);
            }

            if (height)
            {
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                if (heightToHero > 40)
                {
                    heightToHero = 40;
                }
                GetComponent<Animator>().SetFloat("Height", heightToHero);
            }

            // All four attacks share one shape. The attack's Animator bool is set during the 0.1
            // to 0.5 second window, Idle is raised at the end time, and a moment later the flag
            // clears and cooldown resumes. Attack 1 raises Idle at 2.5 s and finishes at 2.6 s,
            // attack 2 at 3.0 and 3.1, attack 3 at 2.3 and 2.5, and attack 4 at 2.0 and 2.4.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 2.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.6)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                }
            }

            if (attack_2)
            {
                // heightToHero is refreshed every frame of this attack, but it reaches the
                // Animator only through the height flag or the cooldown branch.
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }
                if (attackTimer >= 3.0)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.1)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }

            if (attack_3)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                if (attackTimer >= 2.3)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.5)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    cooldown = true;
                }
            }

            if (attack_4)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                }
                if (attackTimer >= 2.0)
                {
                    GetComponent<Animator>().SetBool("Attack_4", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.4)
                {
                    attackTimer = 0;
                    attack_4 = false;
                    cooldown = true;
                }
            }
        }

        // This branch is not gated on agr; it only needs cooldown, which the end of the intro or
        // the end of an attack sets.
        if (cooldown && !oneDead)
        {
            cooldownTimer += Time.deltaTime;
            if (cooldownTimer >= cooldownDuration)
            {
                // The integer overload leaves out the upper bound, so a is 1 to 4 with equal
                // chance, one value for each attack.
                int a = Random.Range(1, 5);
                if (a == 1)
                {
                    attack_1 = true;
                }
                if (a == 2)
                {
                    attack_2 = true;
                }
                if (a == 3)
                {
                    attack_3 = true;
                }
                if (a == 4)
                {
                    attack_4 = true;
                }
                // Offsets are sent here with the same caps as the tracking blocks. This gives the
                // Animator fresh values on the frame Idle drops, even when range and height
                // tracking are off.
                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToHero > 50)
                {
                    rangeToHero = 50;
                }
                GetComponent<Animator>().SetFloat("Range", rangeToHero);
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                if (heightToHero > 40)
                {
                    heightToHero = 40;
                }
                GetComponent<Animator>().SetFloat("Height", heightToHero);
                cooldown = false;
                // The next cooldown is rolled now, but it starts counting only when an attack sets
                // cooldown again, because cooldownTimer stays at zero until then.
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Idle", false);
            }
        }
    }

    /// <summary>
    /// Normal-mode death: ends the fight, opens the way out through iceStone and the trans objects,
    /// counts the kill, unlocks the bestiary entry and awards experience.
    /// </summary>
    private void dead()
    {
        agr = false;
        healthBarObj.SetActive(false);
        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);
        iceStone.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        afterBossMusicTrigger.SetActive(true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText, and every other
        // language gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        // AGR clears damageOnBoss when the fight starts. If the flag is still false here, the
        // reward is doubled, so giveExp 500 pays 1000.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }
        attackTimer = 0;
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death: shuts down the fight, sound and Animator flags the same way dead does. It
    /// makes no plot, exit, kill, bestiary or experience changes, and instead calls TRANS(8) on the
    /// boss-rush object.
    /// </summary>
    private void BRdead()
    {
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        bossRushScript.GetComponent<BossRushScr>().TRANS(8);
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Guarded by agr, so repeated calls do nothing. Besides starting the intro, it hides trans_1
    /// and trans_2, wakes iceStone's Animator and clears the hero's damageOnBoss flag for the
    /// reward check in dead.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            start = true;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
            iceStone.GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetBool("Start", true);
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
        }
    }

    /// <summary>
    /// Boss-rush entry: has no guard, skips the room and damageOnBoss setup, and stores the object
    /// that BRdead will call.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        agr = true;
        start = true;
        GetComponent<Animator>().SetBool("Start", true);
        bossRushScript = brScr;
    }

    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void LASERWHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(laserWhoosh);
    }

    public void START_1_SHAKE()
    {
        enStats.hero.GetComponent<HeroController>().CameraShake(0.3f, 1f);
    }

    public void START_2_SHAKE()
    {
        enStats.hero.GetComponent<HeroController>().CameraShake(0.3f, 2f);
    }

    public void ICEDESTRSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(iceBoulderDestrSound);
    }

    /// <summary>
    /// RANGEON and RANGEOFF, with HEIGHTON and HEIGHTOFF below, switch the per-frame offset
    /// tracking in Update on and off.
    /// </summary>
    public void RANGEON()
    {
        range = true;
    }

    public void RANGEOFF()
    {
        range = false;
    }

    public void HEIGHTON()
    {
        height = true;
    }

    public void HEIGHTOFF()
    {
        height = false;
    }

    public void AT_1_SLAM()
    {
        enStats.hero.GetComponent<HeroController>().play(slamSound);
        enStats.hero.GetComponent<HeroController>().CameraShake(0.25f, 2.25f);
    }

    /// <summary>
    /// Each SpawnMissile_N spawns at missileSpawn[N-1], parented to bossRoomParent's parent. It
    /// gives the missile the hero reference that its EnemyDamage uses.
    /// </summary>
    public void SpawnMissile_1()
    {
        GameObject a = Instantiate(missile, missileSpawn[0].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_2()
    {
        GameObject a = Instantiate(missile, missileSpawn[1].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_3()
    {
        GameObject a = Instantiate(missile, missileSpawn[2].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_4()
    {
        GameObject a = Instantiate(missile, missileSpawn[3].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_5()
    {
        GameObject a = Instantiate(missile, missileSpawn[4].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_6()
    {
        GameObject a = Instantiate(missile, missileSpawn[5].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_7()
    {
        GameObject a = Instantiate(missile, missileSpawn[6].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_8()
    {
        GameObject a = Instantiate(missile, missileSpawn[7].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_9()
    {
        GameObject a = Instantiate(missile, missileSpawn[8].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }
    public void SpawnMissile_10()
    {
        GameObject a = Instantiate(missile, missileSpawn[9].position, missileSpawn[1].rotation, bossRoomParent.transform.parent);
        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(missileSpawnSound);
    }

    /// <summary>
    /// Spawns five spikes at spikeSpawn[0] to [4], each with a random z tilt, and sets the hero on
    /// their damage and sound components. Only the first spike gets the spikeThorn clip.
    /// </summary>
    public void SPIKESPAWN_1()
    {
        GameObject a = Instantiate(spike, spikeSpawn[0].position, Quaternion.Euler(0, 0, Random.Range(15, -15)), bossRoomParent.transform.parent);
        GameObject b = Instantiate(spike, spikeSpawn[1].position, Quaternion.Euler(0, 0, Random.Range(15, -15)), bossRoomParent.transform.parent);
        GameObject c = Instantiate(spike, spikeSpawn[2].position, Quaternion.Euler(0, 0, Random.Range(15, -15)), bossRoomParent.transform.parent);
        GameObject d = Instantiate(spike, spikeSpawn[3].position, Quaternion.Euler(0, 0, Random.Range(15, -15)), bossRoomParent.transform.parent);
        GameObject e = Instantiate(spike, spikeSpawn[4].position, Quaternion.Euler(0, 0, Random.Range(15, -15)), bossRoomParent.transform.parent);

        a.GetComponent<EnemyDamage>().hero = enStats.hero;
        b.GetComponent<EnemyDamage>().hero = enStats.hero;
        c.GetComponent<EnemyDamage>().hero = enStats.hero;
        d.GetComponent<EnemyDamage>().hero = enStats.hero;
        e.GetComponent<EnemyDamage>().hero = enStats.hero;
        a.GetComponent<playSoundEvent>().hero = enStats.hero;
        b.GetComponent<playSoundEvent>().hero = enStats.hero;
        c.GetComponent<playSoundEvent>().hero = enStats.hero;
        d.GetComponent<playSoundEvent>().hero = enStats.hero;
        e.GetComponent<playSoundEvent>().hero = enStats.hero;
        a.GetComponent<playSoundEvent>().sound = spikeThorn;

        enStats.hero.GetComponent<HeroController>().play(spikeSpawnSound);

    }

    /// <summary>
    /// Starts the wall's Animator, plays the slam and ice-break sounds together and shakes the
    /// camera.
    /// </summary>
    public void DEADSLAM()
    {
        wall.GetComponent<Animator>().enabled = true;
        enStats.hero.GetComponent<HeroController>().play(slamSound);
        enStats.hero.GetComponent<HeroController>().play(iceBoulderDestrSound);
        enStats.hero.GetComponent<HeroController>().CameraShake(0.4f, 2.5f);
    }

    public void STARTGROWLD()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }

}
