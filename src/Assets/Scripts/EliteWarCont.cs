/*
 * Drives a boss-style enemy through a per-frame state machine of flags: idle cooldown with
 * chasing, three attacks, a back jump and a backward run, plus damage-flinch, stun, water and
 * death handling. Update advances the timers and picks the next state. FixedUpdate moves the body
 * from the same flags and from rangeToHero/heightToHero, which Update recomputes. Attack-effect
 * methods (WAVE, PILLAR, ANGELITO, sound) and DMG/AGR are public and not called within this class.
 * Start must run first, because every method reads enStats and most spawns are parented under
 * room.
 */
using UnityEngine;


public class EliteWarCont : MonoBehaviour
{
    /// <summary>
    /// Clips picked at random: boom by sound(), waterSplash once on the first frame in water.
    /// </summary>
    public AudioClip[] boom, waterSplash;
    public AudioSource audioPlayer;
    /// <summary>
    /// Set once by AGR(); the attack, back-jump and run-back logic in Update only runs while this
    /// is true, and dead() clears it.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Signed horizontal offset hero.x minus own x, so positive means the hero is to the right;
    /// refreshed by rot(), DMG and the runBack/cooldown blocks, and read by FixedUpdate for
    /// movement.
    /// </summary>
    public float rangeToHero;
    public float heightToHero;
    /// <summary>
    /// rotateReady/rotateTimer delay turning: when the hero crosses to the other side a flag is
    /// raised, and the turn happens only after 0.2 s (run-back) or 0.4 s (cooldown).
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    public Animator animator;
    public bool rotateLeft;
    /// <summary>
    /// One timer shared by attack_1/2/3, backJump and runBack; it works because only one of these
    /// phases is expected to be active, and each exit resets it to 0.
    /// </summary>
    float attackTimer;
    public bool attack_1;
    public GameObject wave;
    public Transform waveSpawn;
    public Transform lookAtObj;
    public bool attack_2;
    public GameObject smallPillar, bigPillar;
    public GameObject[] missiles;
    public GameObject spawner;
    public bool attack_3;
    public bool backJump;
    public bool runBack;
    /// <summary>
    /// Rolled between 0.5 and 1.2 s on the first run-back frame (while attackTimer is still 0),
    /// then compared with attackTimer.
    /// </summary>
    float runBackDuration;
    public bool OnGround;
    public bool OnWater;
    /// <summary>
    /// cooldownDuration is re-rolled between MinCooldownDuration and MaxCooldownDuration at most
    /// state changes; cooldownTimer counts up only while cooldown is set.
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;
    /// <summary>
    /// Local copy of enStats.stun, so the stun entry (sound, velocity stop) runs once on the rising
    /// edge and the exit runs when enStats.stun drops back to false.
    /// </summary>
    bool stun;
    /// <summary>
    /// Flinch state set by DMG and cleared after dmgTakenDuration seconds; it blocks the aggro
    /// logic and FixedUpdate movement meanwhile.
    /// </summary>
    bool dmgTaken;
    float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Makes the one-unit drop and splash sound happen only once, even though the water block runs
    /// every frame in Start/Update.
    /// </summary>
    bool waterOneTime;
    /// <summary>
    /// Percent chance (0 to 100) that a hit passing its own percent roll in DMG causes a flinch.
    /// </summary>
    public float dmgChance;
    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Drop roll in dead(): a value 0..100 is drawn and a trophy drops when chanceToDrop is at
    /// least that value, so 30 gives 31 in 101.
    /// </summary>
    public int chanceToDrop;
    EnemyStats enStats;
    /// <summary>
    /// Object whose parent receives all spawned trophies, waves and pillars; refreshed by
    /// roomUpdate().
    /// </summary>
    GameObject room;
    /// <summary>
    /// Set at the end of dead() so death runs once; most Update and FixedUpdate blocks check it.
    /// </summary>
    bool oneDead;
    public GameObject fightZone;
    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    public AudioClip deadSoundWeapDust;

    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // Difficulty scaling read from PlayerPrefs: value 1 stretches both cooldown bounds to 130%
        // (2 s becomes 2.6 s); value 3 halves them and cuts dmgChance to 80% (50 becomes 40). Any
        // other value leaves them as set in the Inspector.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100f) * 130f;
            MaxCooldownDuration = (MaxCooldownDuration / 100f) * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100f) * 50f;
            MaxCooldownDuration = (MaxCooldownDuration / 100f) * 50f;
            dmgChance = (dmgChance / 100) * 80;
        }
        // The first cooldown length is rolled only after the bounds are scaled, so the difficulty
        // applies to it too.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

        // Same water handling as in Update, so an enemy that starts in water is settled on its
        // first frame.
        if (OnWater)
        {
            removeEffects();
            if (!waterOneTime)
            {
                waterOneTime = true;
                // Sinks the body one unit once on entering water; waterOneTime is never reset
                // here, so this happens at most once per instance.
                gameObject.transform.Translate(0, -1, 0);
                AudioClip clip = waterSplash[Random.Range(0, waterSplash.Length)];
                audioPlayer.PlayOneShot(clip);
            }
        }
    }

    /// <summary>
    /// Runs in order: death check, water, stun entry, flinch recovery, stun hold, aggro states,
    /// then cooldown; a flag set early in a frame can be acted on later in the same frame.
    /// </summary>
    private void Update()
    {
        // oneDead keeps dead() from running again on later frames while health stays at or below
        // 0.
        if (enStats.health <= 0 && !oneDead)
            dead();

        //--WATER--
        if (OnWater)
        {
            // Every frame in water clears shock, lighting, burning and slow, so status effects
            // cannot persist on water.
            removeEffects();
            if (!waterOneTime)
            {
                waterOneTime = true;
                gameObject.transform.Translate(0, -1, 0);
                AudioClip clip = waterSplash[Random.Range(0, waterSplash.Length)];
                audioPlayer.PlayOneShot(clip);
            }
        }

        //--STUN--
        if (enStats.stun && !stun && !oneDead)
        {
            // Sound is played through the hero's HeroController rather than the local audioPlayer.
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround || OnWater)
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            stun = true;
        }

        // Flinch recovery: after dmgTakenDuration seconds the damage animation ends and the enemy
        // either back-jumps (70%) or returns to cooldown (30%).
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                // The re-roll does not reset cooldownTimer, so the head start DMG gave it carries
                // into the next cooldown.
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                // Random.Range with ints excludes the upper bound, so r is 1..100 and r <= 70 is
                // exactly 70%.
                int r = Random.Range(1, 101);
                if (r <= 70)
                    BACKJUMP();
                else
                    cooldown = true;
            }
        }

        // While stunned every frame forces the damage animation with dType 1 and clears all action
        // flags and timers, so nothing resumes mid-attack once the stun ends.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            backJump = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            runBack = false;
            dmgTaken = false;
            dmgTakenTimer = 0;

            // Stun exit when EnemyStats drops its flag: 80% back jump, otherwise straight to
            // cooldown.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                int r = Random.Range(1, 101);
                if (r <= 80)
                    BACKJUMP();
                else
                    cooldown = true;
            }
        }

        // Action states only progress while aggroed, alive, not stunned and not flinching;
        // cooldown is handled separately below.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            //--ATTACKS--
            if (attack_1)
            {
                attackTimer = attackTimer + Time.deltaTime;
                // The animator bool is set within a 0.1–0.5 s window rather than on the first
                // frame, so the attack starts with a short delay.
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                    GetComponent<Animator>().SetBool("Attack_1", true);
                if (attackTimer >= 3.3f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // Attack_1 total length is 3.6 s; afterwards 25% back jump, else cooldown, then
                // face the hero again.
                if (attackTimer >= 3.6)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 25)
                        BACKJUMP();
                    else
                        cooldown = true;
                    rot();
                }
            }
            if (attack_2)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                    GetComponent<Animator>().SetBool("Attack_2", true);
                if (attackTimer >= 1f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // Attack_2 is the short one: animation cleared at 1.0 s, phase ends at 1.2 s with
                // the same 25% back-jump roll.
                if (attackTimer >= 1.2f)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 25)
                        BACKJUMP();
                    else
                        cooldown = true;
                    rot();
                }
            }
            if (attack_3)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                    GetComponent<Animator>().SetBool("Attack_3", true);
                // Reached only while the body is not on the ground past 2.15 s, because the
                // grounded exit below fires from 1.25 s on; it switches the animator to Run and
                // sets runBack.
                if (attackTimer >= 2.15)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", true);
                    runBack = true;
                }
                // Attack_3 ends on the first grounded frame at or after 1.25 s, with a 40%
                // back-jump chance.
                if (attackTimer >= 1.25f && OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    attackTimer = 0;
                    attack_3 = false;
                    int r = Random.Range(1, 101);
                    if (r <= 40)
                        BACKJUMP();
                    else
                        cooldown = true;
                    rot();
                }
            }
            if (backJump)
            {
                attackTimer = attackTimer + Time.deltaTime;
                // Landing check waits 0.15 s so the upward launch from BACKJUMP has left the
                // ground before OnGround is tested; landing stops the body and enters cooldown.
                if (attackTimer >= 0.15f && (OnGround || OnWater))
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("BackJump", false);
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = true;
                    backJump = false;
                }
            }

            // Backward run: FixedUpdate moves the body against its facing while this block drives
            // the animation and, when the run ends, picks the next state.
            if (runBack)
            {
                if (attackTimer <= 0.0f) runBackDuration = Random.Range(0.5f, 1.2f);

                GetComponent<Animator>().SetBool("Idle", false);
                if (OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                else
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
                GetComponent<Animator>().SetFloat("RunType", 1);

                // The turn decision uses rangeToHero from the previous frame, since it is
                // recomputed just below.
                if (rotateReady)
                {
                    rotateTimer = rotateTimer + Time.deltaTime;
                    if (rotateTimer > 0.2f)
                    {
                        rotateReady = false;
                        if (rangeToHero > 0.0f)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToHero < 0.0f)
                        {
                            transform.rotation = Quaternion.Euler(0, 180f, 0);
                            rotateLeft = true;
                        }
                        rotateTimer = 0;
                    }
                }
                rangeToHero = enStats.hero.transform.position.x - this.transform.position.x;
                heightToHero = enStats.hero.transform.position.y - this.transform.position.y;
                // A turn is queued only when the hero is on the side opposite to the current
                // facing.
                if (rangeToHero > 0 && rotateLeft && !rotateReady) rotateReady = true;
                if (rangeToHero < 0 && !rotateLeft && !rotateReady) rotateReady = true;

                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= runBackDuration)
                {
                    // Follow-up choice after the run: grounded with the hero between 3 below and 8
                    // above. Within 22 units horizontally each of the three attacks has a 1-in-3
                    // chance; over 22 up to 45 units, attack_1 or attack_2 at 50%; beyond 45, or
                    // outside the height band or in the air, back to cooldown.
                    if (OnGround && heightToHero > -3f && heightToHero < 8f)
                    {
                        // Random.Range(1, 4) yields 1..3, one value per attack.
                        if (rangeToHero >= -22 && rangeToHero <= 22)
                        {
                            int r = Random.Range(1, 4);
                            if (r == 1) attack_1 = true;
                            if (r == 2) attack_2 = true;
                            if (r == 3) attack_3 = true;
                        }
                        // Mid range on either side: without parentheses && binds tighter than ||,
                        // so this reads (-45..-22) or (22..45), excluding 22 itself.
                        if (rangeToHero >= -45 && rangeToHero < -22 || rangeToHero <= 45 && rangeToHero > 22)
                        {
                            int r = Random.Range(1, 3);
                            if (r == 1) attack_1 = true;
                            if (r == 2) attack_2 = true;
                        }
                        if (rangeToHero < -45 || rangeToHero > 45)
                            cooldown = true;
                    }
                    else
                    {
                        cooldown = true;
                    }

                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    attackTimer = 0;
                    runBack = false;
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                }
            }
        }
        //--COOLDOWN--
        if (cooldown && !oneDead && !stun)
        {
            // Cooldown doubles as the chase state: it faces the hero with a 0.4 s turn delay,
            // animates by distance, and FixedUpdate walks forward under the same distance rules.
            GetComponent<Animator>().SetFloat("RunType", 0);
            if (rotateReady)
            {
                rotateTimer = rotateTimer + Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    if (rangeToHero > 0.0f)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToHero < 0.0f)
                    {
                        transform.rotation = Quaternion.Euler(0, 180f, 0);
                        rotateLeft = true;
                    }
                    rotateTimer = 0;
                }
            }
            rangeToHero = enStats.hero.transform.position.x - this.transform.position.x;
            heightToHero = enStats.hero.transform.position.y - this.transform.position.y;
            if (rangeToHero > 0 && rotateLeft && !rotateReady) rotateReady = true;
            if (rangeToHero < 0 && !rotateLeft && !rotateReady) rotateReady = true;
            // cooldownTimer keeps counting while chasing, so a long chase can make an attack
            // available as soon as the hero is in range.
            cooldownTimer = cooldownTimer + Time.deltaTime;
            // Beyond 20 units horizontally the enemy runs (or shows Jump while airborne).
            if (rangeToHero < -20 || rangeToHero > 20)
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
            if (rangeToHero >= -20 && rangeToHero <= 20)
            {
                if (OnGround)
                {
                    // Within 20 units it still runs if the hero is more than 1 below or 4 above,
                    // else idles; FixedUpdate applies the same thresholds to movement.
                    if (heightToHero < -1f || heightToHero > 4f)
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

            // Close-range exit needs range within 22, the rolled duration elapsed, hero between 2
            // below and 8 above, and ground or water contact.
            if (rangeToHero >= -22 && rangeToHero <= 22 && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 8f && (OnGround || OnWater))
            {
                // Random.Range(1, 10) gives 1..9: attack_1, attack_2 and attack_3 each 2 in 9,
                // run-back 3 in 9.
                int r = Random.Range(1, 10);
                if (r == 1 || r == 2) attack_1 = true;
                if (r == 3 || r == 4) attack_2 = true;
                if (r == 5 || r == 6) attack_3 = true;
                if (r == 7 || r == 8 || r == 9) runBack = true;
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
            // Mid-range exit waits twice the rolled duration (3 s becomes 6 s) and needs ground
            // contact; beyond 45 units no exit exists here, so the enemy keeps chasing.
            if (rangeToHero >= -45 && rangeToHero < -22 || rangeToHero <= 45 && rangeToHero > 22)
            {
                if (cooldownTimer >= cooldownDuration * 2 && heightToHero > -3f && heightToHero < 8f && OnGround)
                {
                    int r = Random.Range(1, 3);
                    if (r == 1) attack_1 = true;
                    if (r == 2) attack_2 = true;
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }
        }
    }

    /// <summary>
    /// Movement is applied by adding to transform.position, so water zeroing the Rigidbody velocity
    /// does not stop the chase or run-back.
    /// </summary>
    private void FixedUpdate()
    {
        //--WATER--
        if (OnWater)
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        // transform.right follows the Y rotation set by rot(): +x at 0°, -x at 180°, so this walks
        // toward the hero.
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -20 || rangeToHero > 20)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -20 && rangeToHero <= 20)
            {
                if (heightToHero < -1f || heightToHero > 4f)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
        // Negative speed along transform.right moves the body away from the direction it faces,
        // which is toward the hero after rot().
        if (!oneDead && runBack && !stun && !dmgTaken)
        {
            transform.position += transform.right * -speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Death sequence, run once from Update: freezes physics, records the kill, rewards the hero,
    /// unlocks bestiary entries and may drop a trophy before the Dead animation starts.
    /// </summary>
    void dead()
    {
        // A static body with its collider off cannot be pushed or hit again during the death
        // animation.
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        GetComponent<Collider2D>().enabled = false;

        // The enemy's key is stored in PlayerPrefs with value 1, so the kill is saved between
        // sessions.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        if (fightZone != null) fightZone.GetComponent<FightZone>().enemyDead();
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetFloat("RunType", 0);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("BackJump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        // Kill count, bestiary unlock and experience are all written to components on the hero and
        // on EnemyStats' UI references.
        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        int r = Random.Range(0, 101);
        if (chanceToDrop >= r)
        {
            // Random.Range(0, 2) yields 0 or 1, so each trophy is equally likely when a drop
            // happens.
            int q = Random.Range(0, 2);
            if (q == 0)
            {
                // Spawned 4 units above the body and parented to room's parent, so it belongs to
                // the current room's hierarchy.
                GameObject drop = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_1;
                // Number is 2 for the first trophy and 3 for the second; GetEquip reads it
                // together with itemScript.
                drop.GetComponent<GetEquip>().Number = 2;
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
            if (q == 1)
            {
                GameObject drop = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_2;
                drop.GetComponent<GetEquip>().Number = 3;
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
        // oneDead is set last; every exit of this method reaches here.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Entry point into combat; repeated calls have no effect once agr is true.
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
    /// Turns to face the hero and refreshes rangeToHero; at an offset of exactly 0 the facing and
    /// rotateLeft stay unchanged.
    /// </summary>
    void rot()
    {
        if (!oneDead)
        {
            rangeToHero = enStats.hero.transform.position.x - this.transform.position.x;

            if (rangeToHero > 0.0f)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToHero < 0.0f)
            {
                transform.rotation = Quaternion.Euler(0, 180f, 0);
                rotateLeft = true;
            }
        }
    }

    /// <summary>
    /// Hit handler: two independent rolls 0..99 must both pass. With percent 50 and dmgChance 40
    /// the chance is 51/100 × 41/100, about 21%. Nothing happens while dead or stunned.
    /// </summary>
    public void DMG(int percent)
    {
        float r = Random.Range(0, 100);
        float q = Random.Range(0, 100);
        // Both rolls are ints from 0 to 99 stored as floats, so percent 100 or dmgChance 100
        // always passes that roll.
        if (percent >= r && dmgChance >= q && enStats.health > 0 && !enStats.stun)
        {
            rangeToHero = enStats.hero.transform.position.x - this.transform.position.x;
            // Knockback pushes away from the hero: hero to the right (range > 0) gives a leftward
            // velocity of dmgTakenPush.
            if (rangeToHero > 0) GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0);
            if (rangeToHero < 0) GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0);
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            backJump = false;
            attackTimer = 0;
            runBack = false;

            cooldown = false;
            // Gives the next cooldown a head start of 40% of the current duration, so 3 s already
            // shows 1.2 s elapsed.
            cooldownTimer = cooldownDuration / 2.5f;
            dmgTaken = true;
        }
    }

    /// <summary>
    /// WHOOSHSOUND and DEADWEAPDUST only play a clip through the hero's HeroController.
    /// </summary>
    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void DEADWEAPDUST()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSoundWeapDust);
    }

    /// <summary>
    /// Spawns the wave at waveSpawn with the Y rotation turned 180° from the enemy's current
    /// facing, and passes the hero and this enemy's damage percent to the projectile.
    /// </summary>
    public void WAVE()
    {
        GameObject skill = Instantiate(wave, waveSpawn.position, Quaternion.Euler(0, transform.eulerAngles.y + 180, 0), room.transform.parent);
        skill.GetComponent<EnemyDamage>().hero = enStats.hero;
        skill.GetComponent<decoy>().FirePower = GetComponent<EnemyStats>().percentToHeroDamage;
    }

    /// <summary>
    /// Aims lookAtObj at the hero's center, then spawns a small or big pillar at 50% each, 6 units
    /// right and 3 units down in world coordinates.
    /// </summary>
    public void PILLAR()
    {
        lookAtObj.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        if (Random.Range(0, 2) == 0)
        {
            GameObject skill = Instantiate(smallPillar, new Vector2(transform.position.x + 6, transform.position.y - 3), Quaternion.identity, room.transform.parent);
            skill.GetComponent<EnemyDamage>().hero = enStats.hero;
            skill.GetComponent<playSoundEvent>().hero = enStats.hero;
        }
        else
        {
            GameObject skill = Instantiate(bigPillar, new Vector2(transform.position.x + 6, transform.position.y - 3), Quaternion.identity, room.transform.parent);
            skill.GetComponent<EnemyDamage>().hero = enStats.hero;
            skill.GetComponent<playSoundEvent>().hero = enStats.hero;
        }
    }

    /// <summary>
    /// Spawns ten missiles of each of the first two prefabs as children of spawner; missiles must
    /// hold at least two entries.
    /// </summary>
    public void ANGELITO()
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject skill = Instantiate(missiles[0], spawner.transform);
            skill.GetComponent<EnemyDamage>().hero = enStats.hero;
        }
        for (int i = 0; i < 10; i++)
        {
            GameObject skill = Instantiate(missiles[1], spawner.transform);
            skill.GetComponent<EnemyDamage>().hero = enStats.hero;
            skill.GetComponent<playSoundEvent>().hero = enStats.hero;
        }
    }

    /// <summary>
    /// Faces the hero, then launches away from it: facing right (rotateLeft false) gives velocity
    /// (-62, 21), facing left gives (62, 21). Landing is detected by the backJump block in Update.
    /// </summary>
    public void BACKJUMP()
    {
        rot();
        if (!rotateLeft)
            GetComponent<Rigidbody2D>().velocity = new Vector2(-62, 21f);
        if (rotateLeft)
            GetComponent<Rigidbody2D>().velocity = new Vector2(62, 21f);
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
        backJump = true;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        // Re-rolled here too, so the cooldown entered after landing uses a fresh length.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    /// <summary>
    /// Plays a random boom clip on the local audioPlayer; the index argument is not read.
    /// </summary>
    public void sound(int index)
    {
        AudioClip clip = boom[Random.Range(0, boom.Length)];
        audioPlayer.PlayOneShot(clip);
    }

    /// <summary>
    /// Re-reads the target room from the hero's nextRoomObjects so later spawns go to the current
    /// room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }

    /// <summary>
    /// Clears the shock, lighting, burning and slow states on EnemyStats, resetting their timers
    /// and destroying any effect object left attached.
    /// </summary>
    void removeEffects()
    {
        if (GetComponent<EnemyStats>().shock)
        {
            GetComponent<EnemyStats>().shock = false;
            GetComponent<EnemyStats>().shockTimer = 0;
            GetComponent<EnemyStats>().shockList.Clear();
            GetComponent<EnemyStats>().shockDmginTime = 0;
            GameObject _shockEffect = GetComponent<EnemyStats>().shockEffects;
            if (_shockEffect != null)
            {
                Destroy(_shockEffect);
                GetComponent<EnemyStats>().shockEffects = null;
            }
        }
        if (GetComponent<EnemyStats>().lighting)
        {
            GetComponent<EnemyStats>().lighting = false;
            GetComponent<EnemyStats>().lightingTimer = 0;
            GetComponent<EnemyStats>().lightingDmgDelay = 0;

            GameObject _lightingEffect = GetComponent<EnemyStats>().lightingEffect;
            if (_lightingEffect != null)
            {
                Destroy(_lightingEffect);
                GetComponent<EnemyStats>().lightingEffect = null;
            }
        }
        if (GetComponent<EnemyStats>().burning)
        {
            GetComponent<EnemyStats>().burning = false;
            GetComponent<EnemyStats>().burningTimer = 0;
            GetComponent<EnemyStats>().burningDmginTime = 0;
            GameObject _burningEffect = GetComponent<EnemyStats>().burningEffect;
            if (_burningEffect != null)
            {
                Destroy(_burningEffect);
                GetComponent<EnemyStats>().burningEffect = null;
            }
        }
        // Slow also resets the animator speed to 1 and restores EnemySpeed from originalSpeed.
        if (GetComponent<EnemyStats>().slow)
        {
            GetComponent<EnemyStats>().slow = false;
            GetComponent<EnemyStats>().slowTimer = 0;
            GetComponent<Animator>().speed = 1;
            GetComponent<EnemyStats>().EnemySpeed = GetComponent<EnemyStats>().originalSpeed;
            GameObject _slowEffect = GetComponent<EnemyStats>().slowEffect;
            if (_slowEffect != null)
            {
                Destroy(_slowEffect);
                GetComponent<EnemyStats>().slowEffect = null;
            }
        }
    }
}
