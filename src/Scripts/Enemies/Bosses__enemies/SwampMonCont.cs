/*
 * Runs a two-phase swamp boss from a per-frame state machine and a physics-step mover. AGR or
 * BR_AGR arms a 1.35 s intro, after which the boss alternates between a cooldown that drifts
 * toward the hero and one of four randomly chosen attacks, each timed by the shared attackTimer
 * and at_ flags. Update sets the flags and Animator bools, and FixedUpdate reads the same flags
 * and rangeToHero to move the boss. Public spawn and sound methods create splashes, spikes and
 * missiles and play sounds, but nothing in this class calls them. When health reaches zero, dead
 * or BRdead runs once and latches oneDead, which freezes both loops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SwampMonCont : MonoBehaviour
{
    public bool agr;
    /// <summary>
    /// Hero x minus boss x, so a positive value means the hero is to the right; only runAnim
    /// refreshes it, and FixedUpdate uses whatever value it set last.
    /// </summary>
    public float rangeToHero;
    public float speed;
    /// <summary>
    /// Smoothed run blend sent to the Animator as "runType", kept within -1..1 by runAnim.
    /// </summary>
    float speedAnim;

    public bool start;
    /// <summary>
    /// Shared stopwatch for the intro and every attack phase; each phase resets it to 0 when it
    /// ends so the next phase starts from zero.
    /// </summary>
    float attackTimer;

    public bool attack_1;
    /// <summary>
    /// 0 while the first swing of attack_1 plays, then 1 (reposition and second swing) or 2 (dash),
    /// picked at 0.9 s from the hero's distance.
    /// </summary>
    int at_1_type;
    /// <summary>
    /// Dash speed for attack_1 type 2; it drops during the dash and is set back to speed when the
    /// attack ends.
    /// </summary>
    float at_1_speed;

    public GameObject waterSplash;
    public Transform rightFist;
    public Transform leftFist;
    public Transform waterSplashYspawn;
    public GameObject damageWaterSplash;

    public bool attack_2;
    public GameObject spikeSpawner;

    public bool attack_3;
    public GameObject missile;
    public Transform missileSpawn;

    public bool attack_4;

    public bool attack_5;

    /// <summary>
    /// Step latches shared by all attacks: at_1 marks that the current attack's animation has
    /// started, at_2 that attack_1 has picked its follow-up, and at_3 that attack_1 type 1 has
    /// begun its second swing.
    /// </summary>
    bool at_1;
    bool at_2;
    bool at_3;
    bool at_4;

    /// <summary>
    /// Counts up during cooldown until it reaches cooldownDuration (hero within 15 units) or twice
    /// that (hero within 50 units).
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    public float minCooldownDuration;
    public float maxCooldownDuration;

    public bool cooldown;

    public GameObject stones;
    public GameObject trans_1;
    public GameObject trans_2;
    public GameObject healthBarObj;
    EnemyStats enStats;
    public GameObject plotObject;
    public GameObject bossRoom;
    public GameObject bossRoomParent;

    /// <summary>
    /// Latched by dead and BRdead so the death sequence runs once and both update loops stop
    /// acting.
    /// </summary>
    bool oneDead;

    [Header("ЗВУКИ")]
    public AudioClip startGrowl;
    public AudioClip waterSplashSound;
    public AudioClip whoosh;
    public AudioClip deadGrowl;
    public AudioClip deadSound;
    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;

    public GameObject enemy_1, enemy_2, enemy_3;
    /// <summary>
    /// Set once each summon has spawned, so every NG+ add appears at most one time per fight.
    /// </summary>
    bool en_1, en_2, en_3;

    public bool bossRush;
    public GameObject bossRushScript;

    /// <summary>
    /// Caches EnemyStats and scales the cooldown range by difficulty; the duration drawn here is
    /// replaced with a new draw when the intro ends.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        at_1_speed = speed;

        if (PlayerPrefs.GetInt("Diff") == 1) // Легко
        {
            // Easy scales the range by 1.3, so 2–4 s becomes 2.6–5.2 s between attacks.
            minCooldownDuration = minCooldownDuration / 100 * 130;
            maxCooldownDuration = maxCooldownDuration / 100 * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3) // Тяжело
        {
            // Hard halves the range, so 2–4 s becomes 1–2 s.
            minCooldownDuration = minCooldownDuration / 100 * 50;
            maxCooldownDuration = maxCooldownDuration / 100 * 50;
        }
    }

    /// <summary>
    /// Death is checked before any attack logic, so the frame in which health reaches zero already
    /// takes the death branch and the oneDead guards below skip everything else.
    /// </summary>
    void Update()
    {
        if (enStats.health <= 0 && !oneDead) 
        { 
            if (!bossRush) dead(); 
            else BRdead();
        }
        if (agr && !oneDead)
        {
            if (!bossRush) // Если не боссраш...
            {
                if (PlayerPrefs.HasKey("NG+"))
                {
                    // With maxHealth 1000 the thresholds are 900, 600 and 300. A large hit can
                    // pass several thresholds in one frame, and then several adds spawn together.
                    // Each clone goes under the parent of the hero's next-room Obj_1.
                    if (!en_1 && enStats.health <= enStats.maxHealth / 100 * 90) // На 90% хп призываем первого
                    {
                        GameObject clone = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        clone.SetActive(true);
                        en_1 = true;
                    }
                    if (!en_2 && enStats.health <= enStats.maxHealth / 100 * 60) // На 60% хп призываем второго
                    {
                        GameObject clone = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        clone.SetActive(true);
                        en_2 = true;
                    }
                    if (!en_3 && enStats.health <= enStats.maxHealth / 100 * 30) // На 30% хп призываем третьего
                    {
                        GameObject clone = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                        clone.SetActive(true);
                        en_3 = true;
                    }
                }
            }

            // The intro plays for 1.35 s without attacking and without calling runAnim.
            if (start)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 1.35)
                {
                    start = false;

                    cooldown = true;
                    cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                    // The first cooldown starts half-elapsed, so the first attack comes sooner;
                    // with a duration of 3 s it fires 1.5 s later if the hero is in range.
                    cooldownTimer = cooldownDuration / 2;
                    attackTimer = 0;

                    // The source is disabled before the clip swap and re-enabled after it, so the
                    // old track stops and the source comes back on with BossMusic assigned.
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false; // Смена триггер музычки
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
                    at_1 = false;

                    healthBarObj.SetActive(true);
                }
            }



            if (attack_1) // Взмах водой перед собой / бросок денег перед собой / рывок с нырянием в воду
            {
                // Approach: FixedUpdate walks the boss until the hero is 11–14 units to its left.
                // The swing only starts while attackTimer is below 0.5, and that holds at this
                // point because the timer is 0 when an attack begins.
                runAnim();
                if (!at_1 && rangeToHero >= -14 && rangeToHero <= -11 && attackTimer < 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    at_1 = true;
                }
                // The timer runs only during the first swing (type 0), so the approach itself can
                // take any length of time.
                if (at_1 && at_1_type == 0) attackTimer += Time.deltaTime;
                

                // At 0.9 s the follow-up is chosen once, which at_2 guards. A hero more than 12.5
                // units to the left gets the dash (type 2). A hero nearer than that, or one who
                // has moved to the right, gets type 1.
                if (attackTimer >= 0.9f && !at_2)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);

                    if (rangeToHero < -12.5f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1_2", true);
                        at_1_type = 2;
                    }

                    if (rangeToHero >= -12.5f)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        at_1_type = 1;
                    }

                    attackTimer = 0;
                    at_2 = true;
                }

                if (at_1_type == 1) // "ATTACK_1_1"
                {
                    // Type 1 waits in Idle while FixedUpdate moves the boss so the hero ends up
                    // 20–22 units to its right, then plays the second swing for 0.9 s.
                    if (!at_3 && rangeToHero >= 20 && rangeToHero <= 22)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Attack_1_1", true);
                        at_3 = true;
                    }
                    if (at_3) attackTimer += Time.deltaTime;

                    if (attackTimer >= 0.9f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1_1", false);
                        attackTimer = 0;
                        attack_1 = false;
                        at_1 = false;
                        at_2 = false;
                        at_3 = false;
                        at_1_type = 0;

                        cooldown = true;
                    }
                }

                if (at_1_type == 2) // "ATTACK_1_2"
                {
                    // Type 2 timeline: the dash moves the boss from 0.6 s to 1.3 s and the attack
                    // ends at 1.8 s.
                    attackTimer += Time.deltaTime;

                    if (attackTimer >= 0.6f)
                    {
                        // Over the 0.7 s dash window at_1_speed drops by 14. With speed 20 it ends
                        // at 6, so the dash slows from 170 to 51 units/s. With speed below 14 the
                        // value turns negative and the movement reverses.
                        at_1_speed -= Time.deltaTime * 20;
                    }

                    if (attackTimer >= 1.8f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1_2", false);
                        attackTimer = 0;
                        attack_1 = false;
                        at_1 = false;
                        at_2 = false;
                        at_3 = false;
                        at_1_type = 0;
                        at_1_speed = speed;

                        cooldown = true;
                    }
                }
            }

            if (attack_2) // Удар кулаком по земле с брызгами воды по обеим сторонам
            {
                runAnim();
                // Attacks 2–4 share one pattern: close to within 1 unit of the hero, play the
                // animation, switch to Idle a little before the end, then return to cooldown. Here
                // the attack lasts 2.5 s in total.
                if (!at_1 && rangeToHero >= -1f && rangeToHero <= 1f && attackTimer < 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    at_1 = true;
                }
                if (at_1) attackTimer += Time.deltaTime;

                if (attackTimer >= 2.3f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.5f)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    at_1 = false;
                    cooldown = true;
                }
            }

            if (attack_3) // Удар кулаком по воздуху с выстрелом 5-и остриями воды
            {
                runAnim();
                // Same pattern as attack_2: Idle at 1.75 s and the attack ends at 2.3 s.
                if (!at_1 && rangeToHero >= -1f && rangeToHero <= 1f && attackTimer < 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                    at_1 = true;
                }
                if (at_1) attackTimer += Time.deltaTime;

                if (attackTimer >= 1.75f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.3f)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    at_1 = false;
                    cooldown = true;
                }
            }

            if (attack_4) // Взмах кулаком в воздух. Выстрел нескольких огненных образов
            {
                runAnim();
                // Same pattern: Idle at 1.6 s and the attack ends at 1.8 s.
                if (!at_1 && rangeToHero >= -1f && rangeToHero <= 1f && attackTimer < 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", true);
                    at_1 = true;
                }
                if (at_1) attackTimer += Time.deltaTime;

                if (attackTimer >= 1.6f)
                {
                    GetComponent<Animator>().SetBool("Attack_4", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 1.8f)
                {
                    attackTimer = 0;
                    attack_4 = false;
                    at_1 = false;
                    cooldown = true;
                }
            }
        }

        // Guarded only by oneDead and not by agr, so cooldown set in the intro or by an attack
        // keeps running here.
        if (cooldown && !oneDead)
        {
            runAnim();
            GetComponent<Animator>().SetBool("Idle", true);
            cooldownTimer += Time.deltaTime;

            // With cooldownDuration 3, a hero within 15 units triggers an attack after 3 s, and
            // one within 50 units after 6 s. If the hero is farther away, the boss stays in
            // cooldown until they come back.
            if (rangeToHero >= -15 && rangeToHero <= 15 && cooldownTimer >= cooldownDuration)
            {
                cooldown = false;

                // The integer Random.Range excludes its upper bound, so rnd is 1–4 and each of the
                // four attacks has an equal chance.
                int rnd = Random.Range(1, 5);
                if (rnd == 1) attack_1 = true;
                if (rnd == 2) attack_2 = true;
                if (rnd == 3) attack_3 = true;
                if (rnd == 4) attack_4 = true;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;

                GetComponent<Animator>().SetBool("Idle", false);
            }

            // Skipped in the frame the branch above fires, because that branch has already reset
            // cooldownTimer to 0.
            if (rangeToHero >= -50 && rangeToHero <= 50 && cooldownTimer >= cooldownDuration * 2)
            {
                cooldown = false;

                int rnd = Random.Range(1, 5);
                if (rnd == 1) attack_1 = true;
                if (rnd == 2) attack_2 = true;
                if (rnd == 3) attack_3 = true;
                if (rnd == 4) attack_4 = true;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;

                GetComponent<Animator>().SetBool("Idle", false);
            }
        }
    }

    /// <summary>
    /// Moves the boss along transform.right with Time.fixedDeltaTime, using the flags and
    /// rangeToHero that Update last set.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead)
        {
            if (cooldown)
            {
                // Drift speed grows with distance: with speed 4 and the hero 14 units to the left,
                // the speed is 4 + 14/1.4 = 14 units/s toward the hero. Within 1 unit the boss
                // stands still.
                if (rangeToHero < -1f) transform.position += transform.right * (-speed + rangeToHero / 1.4f) * Time.fixedDeltaTime;
                if (rangeToHero > 1f) transform.position += transform.right * (speed + rangeToHero / 1.4f) * Time.fixedDeltaTime;
            }

            if (attack_1)
            {
                if (!at_1)
                {
                    // Keeps the hero inside the 11–14 unit band on the left: the boss walks left
                    // if the hero is too far away and right if the hero is too close or on the
                    // right side.
                    if (rangeToHero < -14) transform.position += transform.right * (-speed * 2.5f) * Time.fixedDeltaTime;
                    if (rangeToHero > -11) transform.position += transform.right * (speed * 2.5f) * Time.fixedDeltaTime;
                }

                if (!at_3 && at_1_type == 1)
                {
                    // Type 1 repositioning at three times speed until the hero is 20–22 units to
                    // the right.
                    if (rangeToHero > 22) transform.position += transform.right * (speed * 3f) * Time.fixedDeltaTime;
                    if (rangeToHero < 20) transform.position += transform.right * (-speed * 3f) * Time.fixedDeltaTime;
                }

                if (at_1_type == 2)
                {
                    // at_1_speed is scaled by 8.5 only inside the 0.6–1.3 s window; with speed 20
                    // the dash starts at 170 units/s to the left.
                    if (attackTimer >= 0.6f && attackTimer <= 1.3f) transform.position += transform.right * (-at_1_speed * 8.5f) * Time.fixedDeltaTime;
                }
            }

            if (attack_2 || attack_3 || attack_4)
            {
                // Approach at 2.5 times speed until the hero is within 1 unit; after the animation
                // starts the boss holds its position.
                if (!at_1)
                {
                    if (rangeToHero < -1f) transform.position += transform.right * (-speed * 2.5f) * Time.fixedDeltaTime;
                    if (rangeToHero > 1f) transform.position += transform.right * (speed * 2.5f) * Time.fixedDeltaTime;
                }
            }
        }
    }

    /// <summary>
    /// Story-mode death: closes the fight, hands out rewards and reopens the exits. Every attack
    /// bool is cleared before Dead is set so the Animator leaves any attack state.
    /// </summary>
    void dead()
    {
        enStats.stun = false;
        agr = false;
        healthBarObj.SetActive(false);
        // Marks the plot step as done through the PlotObject component.
        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);
        enStats.hero.GetComponent<HeroController>().play(deadGrowl);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false; // Смена триггер музычки
        // Boss music is switched off and the after-boss trigger is armed in its place.
        afterBossMusicTrigger.SetActive(true);

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_1_1", false);
        GetComponent<Animator>().SetBool("Attack_1_2", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);

        // Reverses what AGR did: the stones open and the trans objects that AGR hid are shown
        // again.
        stones.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);

        enStats.hero.GetComponent<HeroStats>().kills += 1;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        else enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;

        // Experience is doubled while damageOnBoss is still false; AGR resets the flag to false
        // when the fight starts.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss) enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        else enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);

        attackTimer = 0;
        at_1 = false;

        GetComponent<Animator>().SetBool("Dead", true);
        // Set last, so the calls above run once and every later frame skips the death branch.
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death: no plot step, kill count, bestiary or experience. After clearing the
    /// Animator it hands control to the boss-rush script with TRANS(4), which requires BR_AGR to
    /// have stored that script first.
    /// </summary>
    void BRdead()
    {
        enStats.stun = false;
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        enStats.hero.GetComponent<HeroController>().play(deadGrowl);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false; // Смена триггер музычки

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_1_1", false);
        GetComponent<Animator>().SetBool("Attack_1_2", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Attack_4", false);
        bossRushScript.GetComponent<BossRushScr>().TRANS(4);

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Story-mode start; the !agr guard makes repeated calls do nothing. It hides the trans
    /// objects, starts the stones animator and clears the hero's damageOnBoss flag for the
    /// experience check in dead.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            start = true;

            GetComponent<Animator>().SetBool("Start", true);
            stones.GetComponent<Animator>().enabled = true;

            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
        }
    }

    /// <summary>
    /// Boss-rush start, with no guard. It does not touch the stones, the trans objects or
    /// damageOnBoss, and it stores the script that BRdead later calls.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        agr = true;
        start = true;
        GetComponent<Animator>().SetBool("Start", true);
        bossRushScript = brScr;
    }

    /// <summary>
    /// Refreshes rangeToHero, then moves speedAnim at 2.5 per second: toward +1 when the hero is at
    /// least 5 units right and toward -1 when at least 5 units left. Full speed takes 0.4 s from
    /// rest.
    /// </summary>
    void runAnim()
    {
        rangeToHero = enStats.hero.transform.position.x - transform.position.x;

        if (rangeToHero >= 5 && speedAnim <= 1)
        {
            speedAnim += Time.deltaTime * 2.5f;
            if (speedAnim > 1) speedAnim = 1;
        }

        if (rangeToHero <= -5 && speedAnim >= -1)
        {
            speedAnim -= Time.deltaTime * 2.5f;
            if (speedAnim < -1) speedAnim = -1;
        }

        // Inside the ±5 dead zone the blend decays toward 0 and snaps to 0 once it is within 0.1,
        // which keeps it from oscillating around zero.
        if (rangeToHero > -5 && rangeToHero < 5)
        {
            if (speedAnim < -0.1f || speedAnim > 0.1f)
            {
                if (speedAnim < 0) speedAnim += Time.deltaTime * 2.5f;
                if (speedAnim > 0) speedAnim -= Time.deltaTime * 2.5f;
                if (speedAnim >= -0.1f && speedAnim <= 0.1f) speedAnim = 0;
            }
        }

        GetComponent<Animator>().SetFloat("runType", speedAnim);
    }

    /// <summary>
    /// Plays the splash sound through the hero's HeroController; no method in this class calls it.
    /// </summary>
    public void waterSpSound()
    {
        enStats.hero.GetComponent<HeroController>().play(waterSplashSound);
    }

    public void startGrowlSound()
    {
        enStats.hero.GetComponent<HeroController>().play(startGrowl);
    }

    /// <summary>
    /// Splash x comes from the fist and y from waterSplashYspawn, so splashes sit at the same
    /// height whatever the fist's height is.
    /// </summary>
    public void rightFistSplash()
    {
        Instantiate(waterSplash, new Vector2(rightFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
        enStats.hero.GetComponent<HeroController>().play(waterSplashSound);
    }

    public void rightFistSplashNoSound()
    {
        Instantiate(waterSplash, new Vector2(rightFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
    }

    public void leftFistSplash()
    {
        Instantiate(waterSplash, new Vector2(leftFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
        enStats.hero.GetComponent<HeroController>().play(waterSplashSound);
    }

    public void leftFistSplashNoSound()
    {
        Instantiate(waterSplash, new Vector2(leftFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
    }

    /// <summary>
    /// Damaging splash: the hero is assigned to EnemyDamage, then the splash and punch sounds play
    /// and the camera shakes.
    /// </summary>
    public void InstDamageSplashRight()
    {
        GameObject spl = Instantiate(damageWaterSplash, new Vector2(rightFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
        spl.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(waterSplashSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().CameraShake(0.2f, 1.5f);
    }

    public void InstDamageSplashLeft()
    {
        GameObject spl = Instantiate(damageWaterSplash, new Vector2(leftFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
        spl.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(waterSplashSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().CameraShake(0.2f, 1.5f);
    }

    /// <summary>
    /// Two damaging splashes, one under each fist, with a stronger shake than the single-fist
    /// version.
    /// </summary>
    public void attack_2_dmgSplash()
    {
        GameObject spl = Instantiate(damageWaterSplash, new Vector2(rightFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
        spl.GetComponent<EnemyDamage>().hero = enStats.hero;
        GameObject spl2 = Instantiate(damageWaterSplash, new Vector2(leftFist.position.x, waterSplashYspawn.position.y), Quaternion.identity);
        spl2.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(waterSplashSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().CameraShake(0.25f, 2.25f);
    }

    /// <summary>
    /// Two thorn spawners 3 units on either side of the boss; the left one is rotated 180° about Y
    /// so it faces the other way. Both get the hero and the room parent.
    /// </summary>
    public void attack_2_spikes()
    {
        GameObject s1 = Instantiate(spikeSpawner, new Vector2(transform.position.x + 3, waterSplashYspawn.position.y), Quaternion.Euler(0, 0, 0));
        s1.GetComponent<ThornSpawner>().hero = enStats.hero;
        s1.GetComponent<ThornSpawner>().bossRoomParent = bossRoomParent;

        GameObject s2 = Instantiate(spikeSpawner, new Vector2(transform.position.x - 3, waterSplashYspawn.position.y), Quaternion.Euler(0, 180, 0));
        s2.GetComponent<ThornSpawner>().hero = enStats.hero;
        s2.GetComponent<ThornSpawner>().bossRoomParent = bossRoomParent;
    }

    /// <summary>
    /// The five missile methods differ only in their Z angle: -164, -127, -90, -53 and -16. That is
    /// a fan in steps of 37° around -90°. Each missile is parented under bossRoomParent's parent
    /// and given the hero for damage and sound.
    /// </summary>
    public void spawnMissile_1()
    {
        GameObject mis = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -164), bossRoomParent.transform.parent);
        mis.GetComponent<EnemyDamage>().hero = enStats.hero;
        mis.GetComponent<SoundCycle>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    public void spawnMissile_2()
    {
        GameObject mis = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -127), bossRoomParent.transform.parent);
        mis.GetComponent<EnemyDamage>().hero = enStats.hero;
        mis.GetComponent<SoundCycle>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    public void spawnMissile_3()
    {
        GameObject mis = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -90), bossRoomParent.transform.parent);
        mis.GetComponent<EnemyDamage>().hero = enStats.hero;
        mis.GetComponent<SoundCycle>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    public void spawnMissile_4()
    {
        GameObject mis = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -53), bossRoomParent.transform.parent);
        mis.GetComponent<EnemyDamage>().hero = enStats.hero;
        mis.GetComponent<SoundCycle>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    public void spawnMissile_5()
    {
        GameObject mis = Instantiate(missile, missileSpawn.position, Quaternion.Euler(0, 0, -16), bossRoomParent.transform.parent);
        mis.GetComponent<EnemyDamage>().hero = enStats.hero;
        mis.GetComponent<SoundCycle>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }

    public void whooshSound()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    /// <summary>
    /// Plays the death sound through the hero's HeroController; no method in this class calls it.
    /// </summary>
    public void DeadSound()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }
}
