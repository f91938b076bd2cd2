/*
 * Runs a melee enemy's fight loop as flags stepped from Update. After AGR it alternates between a
 * cooldown phase and a chosen move. In the cooldown phase it walks toward the hero, or idles when
 * close. The chosen move is one of three timed attacks or a short backward run, picked at random.
 * Update advances the timers, sets Animator parameters and stores the hero's offsets, which
 * FixedUpdate reads to move the body along its facing. At zero health, dead runs once to record
 * the kill, reward the hero and maybe spawn a trophy, and oneDead then freezes every branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiantCont : MonoBehaviour
{
    /// <summary>
    /// Set only by AGR, and cleared by dead. It gates the attack and back-run phases; the cooldown
    /// phase runs on its own flag.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Hero x minus this x, refreshed in rot and during cooldown and the back run. Its sign picks
    /// the facing, and FixedUpdate reads it for movement.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus this y. The hero counts as reachable only when this is strictly between -1 and
    /// 30.
    /// </summary>
    public float heightToHero;
    /// <summary>
    /// Set when the hero is on the side opposite rotateLeft. The turn then waits on rotateTimer, so
    /// the giant turns with a delay rather than instantly.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    public bool rotateLeft;

    /// <summary>
    /// Shared by the three attacks and the back run. Each phase resets it to zero on exit, so the
    /// next phase starts counting from zero.
    /// </summary>
    float attackTimer;
    /// <summary>
    /// The random picks set at most one of these three or runBack at a time.
    /// </summary>
    public bool attack_1;
    public bool attack_2;
    public bool attack_3;
    bool at_1;
    bool at_2;

    public bool runBack;
    float runBackDuration;

    float cooldownTimer;

    /// <summary>
    /// How long cooldown must last before the next pick. It is rerolled between the min and max
    /// after each pick.
    /// </summary>
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;

    public GameObject trophyScript_1;
    public GameObject trophyScript_2;

    /// <summary>
    /// Compared in dead against a roll from 0 to 100 inclusive.
    /// </summary>
    public int chanceToDrop;

    EnemyStats enStats;

    /// <summary>
    /// Its parent becomes the parent of spawned trophies; roomUpdate re-reads it from the hero.
    /// </summary>
    GameObject room;

    /// <summary>
    /// Set at the end of dead. It keeps dead from running again and stops every movement and phase
    /// branch.
    /// </summary>
    bool oneDead;

    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip smWeapDust;
    public AudioClip bgWeapDust;
    public AudioClip jumpSound;
    public AudioClip rubbing;
    public AudioClip deadSound;

	// Use this for initialization
	void Start ()
    {
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Diff 1 stretches both cooldown bounds to 130% and Diff 3 shrinks them to 50%; for
        // example, 2 becomes 2.6 or 1. Any other value keeps the inspector numbers. The scaling
        // runs once, before the first roll.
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
	
	// Update is called once per frame
	void Update ()
    {
        // Checked before the phase logic, so a giant killed this frame does no further phase work.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        if (agr && !oneDead)
        {
            // The Animator flag is raised while the timer is between 0.1 and 0.5 s and cleared,
            // with Idle raised, from 3 s. At 3.2 s the attack ends in cooldown, facing the hero.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                if (attackTimer >= 3)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 3.2)
                {
                    attackTimer = 0f;
                    attack_1 = false;
                    cooldown = true;
                    rot();
                }
            }

            // Same pattern with the flag cleared at 2.75 s and the attack ending at 3 s.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                if (attackTimer >= 2.75)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 3)
                {
                    attackTimer = 0f;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }

            // Same pattern with the longest timing: the flag is cleared at 5.4 s and the attack
            // ends at 5.6 s.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }

                if (attackTimer >= 5.4)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 5.6)
                {
                    attackTimer = 0f;
                    attack_3 = false;
                    cooldown = true;
                    rot();
                }
            }

            // Backs away for a random 0.5–1.2 s while facing the hero. It then attacks at once if
            // the hero is reachable, or falls back to cooldown.
            if (runBack)
            {
                // attackTimer is zero only on the first frame of the back run, because it grows
                // each frame below, so the duration is rolled once.
                if (attackTimer <= 0)
                {
                    runBackDuration = Random.Range(0.5f, 1.2f);
                }

                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetFloat("RunType", 1);

                // A pending turn waits 0.2 s here, against 0.4 s in cooldown. It uses the offset
                // from the previous frame, because the offsets are refreshed below.
                if (rotateReady)
                {
                    rotateTimer += Time.deltaTime;

                    if (rotateTimer > 0.2f)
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

                        rotateTimer = 0f;
                    }
                }

                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                // Arms a turn only when the hero is on the side opposite the current facing; an
                // offset of exactly zero never arms one.
                if (rangeToHero > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                if (rangeToHero < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                attackTimer += Time.deltaTime;

                // A hero that is reachable in height and within 25 units horizontally gets one of
                // the three attacks at equal odds, because Random.Range(1, 4) yields 1 to 3;
                // otherwise the giant goes to cooldown. The attack flags are checked earlier in
                // Update, so a chosen attack starts advancing next frame.
                if (attackTimer >= runBackDuration)
                {
                    if (heightToHero > -1 && heightToHero < 30)
                    {
                        if (rangeToHero >= -25 && rangeToHero <= 25)
                        {
                            int rnd = Random.Range(1, 4);

                            if (rnd == 1)
                            {
                                attack_1 = true;
                            }

                            if (rnd == 2)
                            {
                                attack_2 = true;
                            }

                            if (rnd == 3)
                            {
                                attack_3 = true;
                            }
                        }

                        if (rangeToHero < -25 || rangeToHero > 25)
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }

                    GetComponent<Animator>().SetBool("Run", false);

                    GetComponent<Animator>().SetBool("Idle", false);

                    attackTimer = 0f;

                    runBack = false;

                    rot();

                    // Rerolled here too, so a back run that ends in cooldown waits a fresh random
                    // length.
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }

        // Not gated by agr; the cooldown flag alone drives this phase. RunType returns to 0 from
        // the back run's 1.
        if (cooldown && !oneDead)
        {
            GetComponent<Animator>().SetFloat("RunType", 0);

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

                    rotateTimer = 0f;
                }
            }

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            cooldownTimer += Time.deltaTime;

            // Walks toward the hero while more than 15 units away horizontally, or while close but
            // outside the height window; otherwise it stands idle. FixedUpdate applies the same
            // tests for movement.
            if (rangeToHero < -15 || rangeToHero > 15)
            {
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetBool("Idle", false);
            }

            if (rangeToHero >= -15 && rangeToHero <= 15)
            {
                if (heightToHero < -1 || heightToHero > 30)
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

            // Picks the next move only when the hero is within 25 units horizontally and inside
            // the height window, and the cooldown time has passed. Random.Range(1, 5) gives 1 to
            // 4, so each attack and the back run has a one-in-four chance. For example, with the
            // hero 20 units away and a 2 s cooldown, the giant keeps walking and picks on the
            // first frame past 2 s.
            if (rangeToHero >= -25 && rangeToHero <= 25 && cooldownTimer >= cooldownDuration && heightToHero > -1 && heightToHero < 30)
            {
                int rnd = Random.Range(1, 5);

                if (rnd == 1)
                {
                    attack_1 = true;
                }

                if (rnd == 2)
                {
                    attack_2 = true;
                }

                if (rnd == 3)
                {
                    attack_3 = true;
                }

                if (rnd == 4)
                {
                    runBack = true;
                }

                // Snaps the facing to the hero, so the chosen move starts aimed at the hero.
                rot();

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                cooldown = false;

                cooldownTimer = 0f;

                GetComponent<Animator>().SetBool("Run", false);

                GetComponent<Animator>().SetBool("Idle", false);
            }
        }
    }

    /// <summary>
    /// Moves along transform.right, which points the other way under the 180° Y rotation, so
    /// positive speed goes toward the facing. It reads the offsets last stored by Update.
    /// </summary>
    void FixedUpdate()
    {

        if (!oneDead && cooldown)
        {
            if (rangeToHero < -15 || rangeToHero > 15)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -15 && rangeToHero <= 15)
            {
                if (heightToHero < -1 || heightToHero > 30)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }

        if (!oneDead && runBack)
        {
            // Negative speed moves against the facing, away from the hero the giant is turned
            // toward.
            transform.position += transform.right * -speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Runs once, from Update, when health reaches zero. It notifies the fight zone, rewards the
    /// hero, unlocks bestiary entries and may drop a trophy.
    /// </summary>
    void dead()
    {
        // Stores 1 under this enemy's key in PlayerPrefs, so the kill is kept across sessions.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null)
            fightZone.GetComponent<FightZone>().enemyDead();

        agr = false;

        // Sounds play through the hero's HeroController, not on this object.
        enStats.hero.GetComponent<HeroController>().play(deadSound);

        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);

        // Clears every run and attack parameter, so that only Dead, raised at the end, stays set.
        GetComponent<Animator>().SetBool("Idle", false);

        GetComponent<Animator>().SetBool("Run", false);

        GetComponent<Animator>().SetFloat("RunType", 0);

        GetComponent<Animator>().SetBool("Attack_1", false);

        GetComponent<Animator>().SetBool("Attack_2", false);

        GetComponent<Animator>().SetBool("Attack_3", false);

        enStats.hero.GetComponent<HeroStats>().kills++;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        enStats.bestiaryButton.interactable = true;

        // Russian, Ukrainian and Belarusian systems get stateText, and every other language gets
        // EngStateText; the same test repeats for each trophy.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // Range(int, int) excludes its upper bound, so the roll is 0 to 100 and the drop happens
        // on chanceToDrop + 1 of 101 rolls. A chance of 30 drops on 31 rolls, 0 still drops on a
        // roll of 0, and 100 or more always drops.
        int rndDrop = UnityEngine.Random.Range(0, 101);


        if (chanceToDrop >= rndDrop)
        {
            // Either trophy, at equal odds. It spawns 4 units above the body under the room's
            // parent, gets its matching trophyScript and opens its bestiary entry.
            int rndTrophy = Random.Range(0, 2);

            if (rndTrophy == 0)
            {
                GameObject newObject = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                newObject.GetComponent<GetEquip>().itemScript = trophyScript_1;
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

            if (rndTrophy == 1)
            {
                GameObject newObject = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
                newObject.GetComponent<GetEquip>().itemScript = trophyScript_2;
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

        // oneDead is set last, after every other death effect.
        GetComponent<Animator>().SetBool("Dead", true);

        oneDead = true;
    }

    /// <summary>
    /// Only a call while agr is false has an effect: it starts the cooldown phase with the giant
    /// facing the hero.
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
    /// Turns at once: a hero to the right gives rotation 0 and rotateLeft false, and one to the
    /// left gives 180° about Y and rotateLeft true. An offset of exactly zero keeps the current
    /// facing. It also refreshes rangeToHero.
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
    /// Plays the clip through the hero's HeroController, like the other sound methods below.
    /// </summary>
    public void whooshSound()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void smallWeapDust()
    {
        enStats.hero.GetComponent<HeroController>().CameraShake(0.2f, 1.75f);
        enStats.hero.GetComponent<HeroController>().play(smWeapDust);
    }

    /// <summary>
    /// Same as smallWeapDust, but with larger values passed to CameraShake and the big dust clip.
    /// </summary>
    public void BigWeapDust()
    {
        enStats.hero.GetComponent<HeroController>().CameraShake(0.3f, 2.5f);
        enStats.hero.GetComponent<HeroController>().play(bgWeapDust);
    }

    public void JUMPSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }
    public void RUBBING()
    {
        enStats.hero.GetComponent<HeroController>().play(rubbing);
    }

    /// <summary>
    /// Re-reads the room from the hero's current nextRoomObjects, so later trophies spawn under the
    /// new room's parent.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
