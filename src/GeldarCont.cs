/*
 * Runs a three-stage 2D boss fight. Update is a per-frame state machine that switches between an
 * approach phase (cooldown), a retreat phase (backRun) and three timed attacks. FixedUpdate moves
 * the body, and the public methods spawn projectiles, set jump velocities and play sounds. The
 * flags cooldown, backRun and attack_1 to attack_3 pick the current phase, and attackTimer and
 * cooldownTimer time it. Each stage gets a third of the total health through hpBar; when a stage
 * reaches zero health Update plays the death animation, and the next stage starts only when st_2
 * or st_3 is called. The fight opens with AGR or BR_AGR followed by st, and the last stage ends in
 * dead or, in boss-rush mode, BRdead.
 */
using UnityEngine;

/// <summary>
/// Needs EnemyStats, Rigidbody2D, CapsuleCollider2D and Animator on the same object, because every
/// method fetches them with GetComponent. EnemyStats.hero must point at an object that carries both
/// HeroController and HeroStats.
/// </summary>
public class GeldarCont : MonoBehaviour
{
    /// <summary>
    /// Set once the fight has started. Update runs the NG+ spawns and the attack timers only while
    /// it is true, and dead and BRdead clear it; the retreat and approach blocks do not check it.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Health for one stage: a third of the NG+-adjusted maxHealth, computed in Start and written
    /// back into EnemyStats by hpBar at the start of each stage.
    /// </summary>
    float HP;
    /// <summary>
    /// Signed horizontal distance, hero X minus boss X, so a positive value means the hero is to
    /// the right. rot and the retreat and approach blocks refresh it, and FixedUpdate reads it to
    /// decide whether to walk.
    /// </summary>
    public float rangeToHero;
    public float speed;
    /// <summary>
    /// Retreat phase: FixedUpdate moves the boss backwards along its facing. backRunDuration is how
    /// long the retreat lasts before an attack when the hero is within 25 units.
    /// </summary>
    bool backRun;
    float backRunDuration;
    /// <summary>
    /// Delayed turn: when the hero crosses to the other side, rotateReady is set, and the facing
    /// flips only after rotateTimer passes 0.4 s. This stops the boss from turning instantly during
    /// the approach and retreat phases.
    /// </summary>
    bool rotateReady;
    float rotateTimer;
    /// <summary>
    /// True when the boss faces left (a Y rotation of 180). Pushes, jumps and stone throws use it
    /// to pick the sign of their X velocity.
    /// </summary>
    public bool rotateLeft;
    public bool OnGround;
    /// <summary>
    /// Seconds into the current attack, shared by all three attack flags. It is reset to 0 when an
    /// attack ends, on each stage death and by st, st_2, st_3 and stopAttack.
    /// </summary>
    public float attackTimer;

    /// <summary>
    /// Each roll in Update sets at most one of attack_1, attack_2 and attack_3; the flag that is
    /// set advances attackTimer and drives its Animator bool.
    /// </summary>
    public bool attack_1;
    public bool attack_2;

    /// <summary>
    /// Prefabs thrown by STONES; stone_1 and stone_2 are each spawned twice per volley.
    /// </summary>
    public GameObject stone_1;
    public GameObject stone_2;
    public GameObject stone_3;
    public GameObject stone_4;
    public Transform stonesSpawn;

    /// <summary>
    /// Prefab and five spawn points for MISS_2_1; each spawn point's rotation becomes the rotation
    /// of its missile's moveObject.
    /// </summary>
    public GameObject missile_2;
    public Transform missile_2_Spawn_1;
    public Transform missile_2_Spawn_2;
    public Transform missile_2_Spawn_3;
    public Transform missile_2_Spawn_4;
    public Transform missile_2_Spawn_5;

    public bool attack_3;

    /// <summary>
    /// Spike prefab for SPIKE, of which only the X of spikeSpawn is used.
    /// </summary>
    public GameObject spike;
    public Transform spikeSpawn;

    /// <summary>
    /// Prefab and nine spawn points for MISS_3. Each spawn point must carry LinkToObjects, because
    /// the rotation of its Obj_1 orients the missile.
    /// </summary>
    public GameObject missile_3;
    public Transform missile_3_Spawn_1;
    public Transform missile_3_Spawn_2;
    public Transform missile_3_Spawn_3;
    public Transform missile_3_Spawn_4;
    public Transform missile_3_Spawn_5;
    public Transform missile_3_Spawn_6;
    public Transform missile_3_Spawn_7;
    public Transform missile_3_Spawn_8;
    public Transform missile_3_Spawn_9;

    /// <summary>
    /// Current stage, 1 to 3, set by hpBar and set to 1 by AGR and BR_AGR. Before that it is 0, and
    /// none of the stage checks in Update match.
    /// </summary>
    int stage;

    /// <summary>
    /// Seconds spent in the current approach or retreat phase. It can start below zero (-1.5 or -1
    /// after stage-3 attacks), which lengthens the next phase, or at half the duration when a stage
    /// starts.
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    /// <summary>
    /// Bounds for each cooldownDuration roll, in seconds; Start scales them by the Diff preference.
    /// </summary>
    public float minCooldownDuration;
    public float maxCooldownDuration;

    /// <summary>
    /// Approach phase: the boss faces the hero and walks toward it until a roll picks the next
    /// action.
    /// </summary>
    public bool cooldown;

    /// <summary>
    /// One health bar per stage: hpBar shows the new stage's bar, and the stage-death branches of
    /// Update hide the old one.
    /// </summary>
    public GameObject healthBarObj_1;
    public GameObject healthBarObj_2;
    public GameObject healthBarObj_3;

    /// <summary>
    /// AGR shows stones and hides trans_1 and trans_2 at fight start; dead reverses this and sets
    /// the stones Animator's Open bool.
    /// </summary>
    public GameObject stones;
    public GameObject trans_1;
    public GameObject trans_2;

    EnemyStats enStats;

    /// <summary>
    /// dead marks its PlotObject as done, and st_2_pos uses its Y as the height for stage 2.
    /// </summary>
    public GameObject plotObject;

    /// <summary>
    /// bossRoom is hidden on the final death. The parent of bossRoomParent is the parent of every
    /// spawned projectile.
    /// </summary>
    public GameObject bossRoom;
    public GameObject bossRoomParent;

    /// <summary>
    /// Set by dead and BRdead after the final stage. It stops every phase in Update and FixedUpdate
    /// and makes rot do nothing.
    /// </summary>
    bool oneDead;

    /// <summary>
    /// Latch the stage-1 and stage-2 death branches so each runs once, even though health stays at
    /// zero until st_2 or st_3 refills it.
    /// </summary>
    bool ST1;
    bool ST2;

    /// <summary>
    /// Clips played through HeroController.play from the death branches and the public event
    /// methods below.
    /// </summary>
    [Header("ЗВУКИ")]
    public AudioClip startSound;
    public AudioClip whoosh;
    public AudioClip jump;
    public AudioClip weapDust;

    public AudioClip st_2_jump;
    public AudioClip st_2_delay;

    public AudioClip st_3_start;
    public AudioClip st_3_start_2;

    public AudioClip laserStart;
    public AudioClip laserWhoosh;

    public AudioClip missilesSpawnDelay;
    public AudioClip missilePush;

    public AudioClip deadSound_1;
    public AudioClip deadSound_2;
    public AudioClip deadSound_3;

    /// <summary>
    /// dead activates afterBossMusicTrigger; st, st_2 and st_3 put BossMusic on the camera's
    /// AudioSource.
    /// </summary>
    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;

    /// <summary>
    /// Templates copied once each in NG+ when a stage drops to 75% health; en_1 to en_3 record that
    /// each copy was made.
    /// </summary>
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;

    bool en_1;
    bool en_2;
    bool en_3;

    /// <summary>
    /// Makes the final death call BRdead instead of dead and skips the NG+ extra enemies. BR_AGR
    /// sets bossRushScript.
    /// </summary>
    public bool bossRush;
    public GameObject bossRushScript;

    /// <summary>
    /// Caches EnemyStats and scales the cooldown bounds by difficulty. ngPlusHealth runs before HP
    /// is taken, so each stage's third includes the NG+ health.
    /// </summary>
    void Start()
    {
        enStats = GetComponent<EnemyStats>();

        // This roll uses the unscaled bounds; st, st_2 and st_3 each roll cooldownDuration again.
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);

        // Diff 1 stretches both bounds to 130% and Diff 3 halves them: bounds of 2 to 4 s become
        // 2.6 to 5.2 s or 1 to 2 s. Any other value leaves them as set in the inspector.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            minCooldownDuration = minCooldownDuration / 100f * 130f;
            maxCooldownDuration = maxCooldownDuration / 100f * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            minCooldownDuration = minCooldownDuration / 100f * 50f;
            maxCooldownDuration = maxCooldownDuration / 100f * 50f;
        }

        enStats.ngPlusHealth();
        // For example, a maxHealth of 900 after ngPlusHealth gives 300 per stage.
        HP = enStats.maxHealth / 3f;
    }

    /// <summary>
    /// Runs the stage-death checks first, then the NG+ spawns and attack timing, then the retreat
    /// block and then the approach block. A roll in one block only sets flags, which the blocks act
    /// on in later passes.
    /// </summary>
    void Update()
    {
        // Stage-1 death freezes the body, makes the collider a trigger, clears debuffs and every
        // phase, disables the camera's music source and plays Dead. The boss stays inert until
        // st_2 refills health, and ST1 stops this branch from repeating.
        if (enStats.health <= 0 && !oneDead && stage == 1 && !ST1)
        {
            healthBarObj_1.SetActive(false);
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            GetComponent<CapsuleCollider2D>().isTrigger = true;
            enStats.debuffOff();
            cooldown = false;
            enStats.hero.GetComponent<HeroController>().play(deadSound_1);
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            stopAttack();
            attackTimer = 0;
            GetComponent<Animator>().SetBool("Dead", true);
            ST1 = true;
        }
        // Same as the stage-1 branch, for stage 2; play resumes in st_3.
        if (enStats.health <= 0 && !oneDead && stage == 2 && !ST2)
        {
            healthBarObj_2.SetActive(false);
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            GetComponent<CapsuleCollider2D>().isTrigger = true;
            enStats.debuffOff();
            cooldown = false;
            enStats.hero.GetComponent<HeroController>().play(deadSound_2);
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
            enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            stopAttack();
            attackTimer = 0;
            GetComponent<Animator>().SetBool("Dead", true);
            ST2 = true;
        }
        // This branch has no latch: dead and BRdead set oneDead, which closes it after the first
        // call.
        if (enStats.health <= 0 && !oneDead && stage == 3)
        {
            if (!bossRush)
                dead();
            else
                BRdead();
        }

        if (agr && !oneDead)
        {
            if (!bossRush)
            {
                // The threshold uses the current stage's maxHealth, which hpBar sets to HP, so an
                // HP of 300 spawns the extra enemy at a health of 225 or lower. The copy is
                // parented under the parent of Obj_1 in the hero's nextRoomObjects.
                if (PlayerPrefs.HasKey("NG+") && !en_1 && enStats.health <= (enStats.maxHealth / 100) * 75 && stage == 1)
                {
                    GameObject enemyInsObj = Instantiate(enemy_1, enemy_1.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    enemyInsObj.SetActive(true);
                    en_1 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_2 && enStats.health <= (enStats.maxHealth / 100) * 75 && stage == 2)
                {
                    GameObject enemyInsObj = Instantiate(enemy_2, enemy_2.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    enemyInsObj.SetActive(true);
                    en_2 = true;
                }
                if (PlayerPrefs.HasKey("NG+") && !en_3 && enStats.health <= (enStats.maxHealth / 100) * 75 && stage == 3)
                {
                    GameObject enemyInsObj = Instantiate(enemy_3, enemy_3.transform.position, Quaternion.identity, enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    enemyInsObj.SetActive(true);
                    en_3 = true;
                }
            }

            // Attack 1 ends at 3.3 s in stages 1 and 3 and at 3.65 s in stage 2, with Idle
            // switched on 0.2 s earlier. Ending hands over to the approach phase and turns the
            // boss to face the hero.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                // A window is used instead of a single instant so that the bool is still set when
                // a frame skips past 0.1 s; setting it again on later frames only repeats the same
                // value.
                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                if (stage == 1 || stage == 3)
                {
                    if (attackTimer >= 3.1f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 3.3f)
                    {
                        attackTimer = 0;
                        attack_1 = false;
                        cooldown = true;
                        rot();
                    }
                }

                if (stage == 2)
                {
                    if (attackTimer >= 3.45f)
                    {
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 3.65f)
                    {
                        attackTimer = 0;
                        attack_1 = false;
                        cooldown = true;
                        rot();
                    }
                }
            }

            // Attack 2 lasts 2.7 s in stage 1, 1.8 s in stage 2 and 1.75 s in stage 3.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                if (stage == 1)
                {
                    if (attackTimer >= 2.6f)
                    {
                        GetComponent<Animator>().SetBool("Attack_2", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 2.7f)
                    {
                        attackTimer = 0;
                        attack_2 = false;
                        cooldown = true;
                        rot();
                    }
                }

                if (stage == 2)
                {
                    if (attackTimer >= 1.6f)
                    {
                        GetComponent<Animator>().SetBool("Attack_2", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 1.8f)
                    {
                        attackTimer = 0;
                        attack_2 = false;
                        cooldown = true;
                        rot();
                    }
                }

                if (stage == 3)
                {
                    if (attackTimer >= 1.6f)
                    {
                        GetComponent<Animator>().SetBool("Attack_2", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 1.75f)
                    {
                        attackTimer = 0;
                        attack_2 = false;
                        cooldown = true;
                        // A negative start delays the next roll: with a cooldownDuration of 2 s,
                        // the approach lasts 3.5 s instead of 2.
                        cooldownTimer = -1.5f;
                        rot();
                    }
                }
            }

            // Attack 3 lasts 2.5 s in stage 1, 3.5 s in stage 2 and 1.75 s in stage 3; none of the
            // rolls in Update select it in stage 1.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1f && attackTimer <= 0.5f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }

                if (stage == 1)
                {
                    if (attackTimer >= 2.3f)
                    {
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 2.5f)
                    {
                        attackTimer = 0;
                        attack_3 = false;
                        cooldown = true;
                        rot();
                    }
                }

                if (stage == 2)
                {
                    if (attackTimer >= 3.3f)
                    {
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 3.5f)
                    {
                        attackTimer = 0;
                        attack_3 = false;
                        cooldown = true;
                        rot();
                    }
                }

                if (stage == 3)
                {
                    if (attackTimer >= 1.6f)
                    {
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }
                    if (attackTimer >= 1.75f)
                    {
                        attackTimer = 0;
                        attack_3 = false;
                        cooldown = true;
                        // Adds one extra second to the next approach phase.
                        cooldownTimer = -1;
                        rot();
                    }
                }
            }
        }

        // Retreat phase: the boss backs away while facing the hero, then attacks when the hero is
        // close or picks another action when the hero is far.
        if (backRun && !oneDead)
        {
            // The roll that starts a retreat resets cooldownTimer to 0, so a retreat length of 0.6
            // to 1.5 s is drawn on the first retreat frame, before the timer advances.
            if (cooldownTimer <= 0)
            {
                backRunDuration = Random.Range(0.6f, 1.5f);
            }

            // The flip applies 0.4 s after the hero changed sides and uses the rangeToHero from
            // the previous frame.
            if (rotateReady)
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
                    rotateTimer = 0f;
                }
            }

            // The two checks below only mark the turn as pending; the flip itself waits in the
            // block above.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }


            cooldownTimer += Time.deltaTime;
            GetComponent<Animator>().SetBool("Run", true);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetFloat("RunType", 1);

            // Close-range roll: Random.Range(1, 4) with ints returns 1 to 3. In stage 1 a roll of
            // 3 is rolled again between attacks 1 and 2, so attack 3 never comes from here in that
            // stage.
            if (rangeToHero >= -25 && rangeToHero <= 25 && cooldownTimer >= backRunDuration)
            {
                int temp1 = Random.Range(1, 4);

                if (temp1 == 1) attack_1 = true;
                if (temp1 == 2) attack_2 = true;
                if (temp1 == 3 && stage != 1) attack_3 = true;
                if (temp1 == 3 && stage == 1)
                {
                    int temp2 = Random.Range(1, 3);
                    if (temp2 == 1) attack_1 = true;
                    if (temp2 == 2) attack_2 = true;
                }

                rot();
                backRun = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }

            // Far case, which waits 1.4 times cooldownDuration (2 s becomes 2.8 s).
            // Random.Range(1, 2) always returns 1, so stage 1 always returns to the approach
            // phase. Stage 2 picks attack 2, attack 3 or approach, and stage 3 picks any attack or
            // approach, each with equal odds.
            if (rangeToHero < -25 || rangeToHero > 25)
            {
                if (cooldownTimer >= cooldownDuration * 1.4f)
                {
                    if (stage == 1)
                    {
                        int temp = Random.Range(1, 2);

                        if (temp == 1) cooldown = true;

                        rot();
                        backRun = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }

                    if (stage == 2)
                    {
                        int temp = Random.Range(1, 4);

                        if (temp == 1) attack_2 = true;
                        if (temp == 2) attack_3 = true;
                        if (temp == 3) cooldown = true;

                        rot();
                        backRun = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }

                    if (stage == 3)
                    {
                        int temp = Random.Range(1, 5);

                        if (temp == 1) attack_1 = true;
                        if (temp == 2) attack_2 = true;
                        if (temp == 3) attack_3 = true;
                        if (temp == 4) cooldown = true;

                        rot();
                        backRun = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }
                }
            }
        }

        // Approach phase: faces the hero with the same 0.4 s turn delay, shows Run beyond 13 units
        // and Idle within them, and rolls the next action once cooldownDuration has passed.
        if (cooldown && !oneDead)
        {
            if (rotateReady)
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
                    rotateTimer = 0f;
                }
            }

            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            cooldownTimer += Time.deltaTime;

            // 13 units is the distance at which FixedUpdate stops walking in stages 1 and 2. In
            // stage 3 the boss keeps moving while the Idle animation shows.
            if (rangeToHero < -13 || rangeToHero > 13)
            {
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetBool("Idle", false);
            }
            if (rangeToHero >= -13 && rangeToHero <= 13)
            {
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", true);
            }
            GetComponent<Animator>().SetFloat("RunType", 0);

            // Close roll over 1 to 4: outcomes 1 to 3 work as in the retreat phase, and 4 starts a
            // retreat with RunType 1. Every outcome clears cooldown, rerolls the duration and
            // resets the timer.
            if (rangeToHero >= -25 && rangeToHero <= 25 && cooldownTimer >= cooldownDuration)
            {
                int temp1 = Random.Range(1, 5);

                if (temp1 == 1) attack_1 = true;
                if (temp1 == 2) attack_2 = true;
                if (temp1 == 3 && stage != 1) attack_3 = true;
                if (temp1 == 3 && stage == 1)
                {
                    int temp2 = Random.Range(1, 3);
                    if (temp2 == 1) attack_1 = true;
                    if (temp2 == 2) attack_2 = true;
                }
                if (temp1 == 4)
                {
                    GetComponent<Animator>().SetFloat("RunType", 1);
                    backRun = true;
                }

                rot();
                cooldown = false;
                cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }

            // Far roll, made only when the hero is between 25 and 55 units away and 1.4 times the
            // duration has passed; beyond 55 units the boss keeps approaching without attacking.
            // Stage 1 picks attack 1 or 2, stage 2 attack 2 or 3, and stage 3 any of the three.
            if (rangeToHero < -25 || rangeToHero > 25)
            {
                if (cooldownTimer >= cooldownDuration * 1.4f && rangeToHero >= -55 && rangeToHero <= 55)
                {
                    if (stage == 1)
                    {
                        int temp = Random.Range(1, 3);

                        if (temp == 1) attack_1 = true;
                        if (temp == 2) attack_2 = true;

                        rot();
                        cooldown = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }

                    if (stage == 2)
                    {
                        int temp = Random.Range(1, 3);

                        if (temp == 1) attack_2 = true;
                        if (temp == 2) attack_3 = true;

                        rot();
                        cooldown = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }

                    if (stage == 3)
                    {
                        int temp = Random.Range(1, 4);

                        if (temp == 1) attack_1 = true;
                        if (temp == 2) attack_2 = true;
                        if (temp == 3) attack_3 = true;

                        rot();
                        cooldown = false;
                        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
                        cooldownTimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the transform directly rather than through Rigidbody velocity. Facing left is a 180° Y
    /// rotation, so transform.right points the way the boss faces: +speed walks toward the hero and
    /// -speed backs away. With a speed of 10 and a fixed step of 0.02 s, that is 0.2 units per
    /// step.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead && enStats.health > 0)
        {
            if (cooldown)
            {
                // In stages 1 and 2 the boss stops within 13 units of the hero; in stage 3 it
                // always walks during the approach.
                if (stage != 3)
                {
                    if (rangeToHero < -13 || rangeToHero > 13)
                    {
                        transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }
                }
                else
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }

            }
            if (backRun)
            {
                transform.position += transform.right * -speed * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Final death outside boss rush: hides the last bar, opens the room, counts the kill, unlocks
    /// the bestiary entry, awards experience and plays Dead.
    /// </summary>
    void dead()
    {
        agr = false;
        healthBarObj_3.SetActive(false);
        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);
        stones.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);
        enStats.hero.GetComponent<HeroController>().play(deadSound_3);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        afterBossMusicTrigger.SetActive(true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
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

        // Experience doubles while HeroController.damageOnBoss is still false; AGR clears this
        // flag at fight start.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }
        
        // oneDead is set last; after that, Update and FixedUpdate stop acting on this boss.
        attackTimer = 0;
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death: leaves out the plot flag, room opening, kill count, bestiary and
    /// experience, and calls TRANS(7) on the BossRushScr stored by BR_AGR.
    /// </summary>
    void BRdead()
    {
        agr = false;
        healthBarObj_3.SetActive(false);
        bossRoom.SetActive(false);
        enStats.hero.GetComponent<HeroController>().play(deadSound_3);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        bossRushScript.GetComponent<BossRushScr>().TRANS(7);
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }

    /// <summary>
    /// Starts the normal fight; the !agr guard makes repeat calls do nothing. It sets stage 1 and
    /// the Start animation, and st later sets up health and phases.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            GetComponent<Animator>().SetBool("Start", true);
            stage = 1;
            stones.SetActive(true);
            trans_1.SetActive(false);
            trans_2.SetActive(false);
            enStats.hero.GetComponent<HeroController>().play(startSound);
        }
    }

    /// <summary>
    /// Boss-rush start: has no guard, leaves damageOnBoss, stones and the trans objects untouched,
    /// and stores the controller that BRdead calls.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        agr = true;
        GetComponent<Animator>().SetBool("Start", true);
        stage = 1;
        enStats.hero.GetComponent<HeroController>().play(startSound);
        bossRushScript = brScr;
    }

    /// <summary>
    /// Turns toward the hero at once, unlike the 0.4 s delayed turn in Update, and refreshes
    /// rangeToHero. When rangeToHero is exactly 0, the facing stays as it is.
    /// </summary>
    void rot()
    {
        if (!oneDead)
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

    /// <summary>
    /// Begins stage-1 play by entering the approach phase with cooldownTimer at half the rolled
    /// duration, so with a 3 s roll the first action comes after 1.5 s. It also swaps the camera's
    /// AudioSource clip to BossMusic, loads stage health through hpBar and enables Rigidbody2D
    /// simulation.
    /// </summary>
    public void st()
    {
        cooldown = true;
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        cooldownTimer = cooldownDuration / 2;
        attackTimer = 0;

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;

        hpBar(1);
        rot();
        GetComponent<Rigidbody2D>().simulated = true;
    }

    /// <summary>
    /// Snaps the boss to plotObject's height, keeping its X.
    /// </summary>
    public void st_2_pos()
    {
        transform.position = new Vector2(transform.position.x, plotObject.transform.position.y);
    }

    /// <summary>
    /// Revives the boss for stage 2: clears Dead, makes the collider solid again after the trigger
    /// set at stage death, restarts the approach at half a duration and raises speed by 30%.
    /// </summary>
    public void st_2()
    {
        GetComponent<Animator>().SetBool("Dead", false);
        GetComponent<CapsuleCollider2D>().isTrigger = false;
        cooldown = true;
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        cooldownTimer = cooldownDuration / 2;
        attackTimer = 0;

        // Combines with st_3: a base speed of 10 becomes 13 here and about 5.9 after st_3 divides
        // it by 2.2.
        speed *= 1.3f;

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;

        hpBar(2);
        rot();
    }

    /// <summary>
    /// Revives the boss for stage 3 in the same way as st_2, but divides speed by 2.2 instead.
    /// </summary>
    public void st_3()
    {
        GetComponent<Animator>().SetBool("Dead", false);
        cooldown = true;
        cooldownDuration = Random.Range(minCooldownDuration, maxCooldownDuration);
        cooldownTimer = cooldownDuration / 2;
        attackTimer = 0;

        speed /= 2.2f;

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;

        hpBar(3);
        rot();
    }

    public void WHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    /// <summary>
    /// Dashes along the facing at 100 units/s horizontally and sets vertical velocity to zero.
    /// </summary>
    public void AT_1_PUSH()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(100f, 0f);
        }
        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-100f, 0f);
        }
    }

    /// <summary>
    /// Leaps forward at (90, 72), mirrored by rotateLeft, and makes the collider a trigger so it
    /// does not collide until ISTRIGGEROFF makes it solid again.
    /// </summary>
    public void JUMP()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(90f, 72f);
        }
        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-90f, 72f);
        }
        enStats.hero.GetComponent<HeroController>().play(jump);
        GetComponent<CapsuleCollider2D>().isTrigger = true;
    }

    /// <summary>
    /// A lower leap than JUMP, at (90, 42), with the same trigger switch.
    /// </summary>
    public void JUMP_AT_2_1()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(90f, 42f);
        }
        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-90f, 42f);
        }
        enStats.hero.GetComponent<HeroController>().play(jump);
        GetComponent<CapsuleCollider2D>().isTrigger = true;
    }

    /// <summary>
    /// A faster dash than AT_1_PUSH, at 125 units/s.
    /// </summary>
    public void AT_2_1_PUSH()
    {
        if (rotateLeft == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(125f, 0f);
        }
        if (rotateLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-125f, 0f);
        }
    }

    public void ISTRIGGEROFF()
    {
        GetComponent<CapsuleCollider2D>().isTrigger = false;
    }

    /// <summary>
    /// This method and the others down to MISS_DELAY each play one clip through
    /// HeroController.play.
    /// </summary>
    public void WEAPDUST()
    {
        enStats.hero.GetComponent<HeroController>().play(weapDust);
    }

    public void ST_2_JUMP()
    {
        enStats.hero.GetComponent<HeroController>().play(st_2_jump);
    }

    public void ST_2_DELAY()
    {
        enStats.hero.GetComponent<HeroController>().play(st_2_delay);
    }

    public void ST_3_START()
    {
        enStats.hero.GetComponent<HeroController>().play(st_3_start);
    }

    public void ST_3_START_2()
    {
        enStats.hero.GetComponent<HeroController>().play(st_3_start_2);
    }

    public void LASERSTART()
    {
        enStats.hero.GetComponent<HeroController>().play(laserStart);
    }

    public void LASERWHOOSH()
    {
        enStats.hero.GetComponent<HeroController>().play(laserWhoosh);
    }

    public void MISS_DELAY()
    {
        enStats.hero.GetComponent<HeroController>().play(missilesSpawnDelay);
    }

    /// <summary>
    /// Throws six stones from one point, fanned out by their different velocities. X mirrors with
    /// rotateLeft while Y stays the same, so stone 1 flies at (35, 90) when facing right and (-35,
    /// 90) when facing left. Each stone's EnemyDamage receives the hero reference.
    /// </summary>
    public void STONES()
    {
        GameObject StoneObj1 = Instantiate(stone_1, stonesSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject StoneObj2 = Instantiate(stone_2, stonesSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject StoneObj3 = Instantiate(stone_3, stonesSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject StoneObj4 = Instantiate(stone_4, stonesSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject StoneObj5 = Instantiate(stone_1, stonesSpawn.position, transform.rotation, bossRoomParent.transform.parent);
        GameObject StoneObj6 = Instantiate(stone_2, stonesSpawn.position, transform.rotation, bossRoomParent.transform.parent);

        StoneObj1.GetComponent<EnemyDamage>().hero = enStats.hero;
        StoneObj2.GetComponent<EnemyDamage>().hero = enStats.hero;
        StoneObj3.GetComponent<EnemyDamage>().hero = enStats.hero;
        StoneObj4.GetComponent<EnemyDamage>().hero = enStats.hero;
        StoneObj5.GetComponent<EnemyDamage>().hero = enStats.hero;
        StoneObj6.GetComponent<EnemyDamage>().hero = enStats.hero;

        if (!rotateLeft)
        {
            StoneObj1.GetComponent<Rigidbody2D>().velocity = new Vector2(35f, 90f);
            StoneObj2.GetComponent<Rigidbody2D>().velocity = new Vector2(40f, 66f);
            StoneObj3.GetComponent<Rigidbody2D>().velocity = new Vector2(45f, 49f);
            StoneObj4.GetComponent<Rigidbody2D>().velocity = new Vector2(50f, 58f);
            StoneObj5.GetComponent<Rigidbody2D>().velocity = new Vector2(55f, 63f);
            StoneObj6.GetComponent<Rigidbody2D>().velocity = new Vector2(60f, 41f);
        }
        else
        {
            StoneObj1.GetComponent<Rigidbody2D>().velocity = new Vector2(-35f, 90f);
            StoneObj2.GetComponent<Rigidbody2D>().velocity = new Vector2(-40f, 66f);
            StoneObj3.GetComponent<Rigidbody2D>().velocity = new Vector2(-45f, 49f);
            StoneObj4.GetComponent<Rigidbody2D>().velocity = new Vector2(-50f, 58f);
            StoneObj5.GetComponent<Rigidbody2D>().velocity = new Vector2(-55f, 63f);
            StoneObj6.GetComponent<Rigidbody2D>().velocity = new Vector2(-60f, 41f);
        }

        enStats.hero.GetComponent<HeroController>().play(deadSound_2);
    }

    /// <summary>
    /// Spawns at spikeSpawn's X but at the boss's own Y, and passes the hero to three components on
    /// the spike.
    /// </summary>
    public void SPIKE()
    {
        GameObject SpikeObj = Instantiate(spike, new Vector2(spikeSpawn.position.x, transform.position.y), transform.rotation, bossRoomParent.transform.parent);

        SpikeObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        SpikeObj.GetComponent<geldarSpike>().hero = enStats.hero;
        SpikeObj.GetComponent<playSoundEvent>().hero = enStats.hero;

        enStats.hero.GetComponent<HeroController>().play(deadSound_2);
    }

    /// <summary>
    /// Places five missiles unrotated; each one's aim comes from copying its spawn point's rotation
    /// onto the moveObject of the iceFearMissile reached through LinkToObjects.Obj_1.
    /// </summary>
    public void MISS_2_1()
    {
        GameObject Mis2_1Obj = Instantiate(missile_2, missile_2_Spawn_1.position, Quaternion.identity, bossRoomParent.transform.parent);
        GameObject Mis2_2Obj = Instantiate(missile_2, missile_2_Spawn_2.position, Quaternion.identity, bossRoomParent.transform.parent);
        GameObject Mis2_3Obj = Instantiate(missile_2, missile_2_Spawn_3.position, Quaternion.identity, bossRoomParent.transform.parent);
        GameObject Mis2_4Obj = Instantiate(missile_2, missile_2_Spawn_4.position, Quaternion.identity, bossRoomParent.transform.parent);
        GameObject Mis2_5Obj = Instantiate(missile_2, missile_2_Spawn_5.position, Quaternion.identity, bossRoomParent.transform.parent);

        Mis2_1Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis2_2Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis2_3Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis2_4Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis2_5Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;

        Mis2_1Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;
        Mis2_2Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;
        Mis2_3Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;
        Mis2_4Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;
        Mis2_5Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().hero = enStats.hero;

        Mis2_1Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().moveObject.transform.rotation = missile_2_Spawn_1.rotation;
        Mis2_2Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().moveObject.transform.rotation = missile_2_Spawn_2.rotation;
        Mis2_3Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().moveObject.transform.rotation = missile_2_Spawn_3.rotation;
        Mis2_4Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().moveObject.transform.rotation = missile_2_Spawn_4.rotation;
        Mis2_5Obj.GetComponent<LinkToObjects>().Obj_1.GetComponent<iceFearMissile>().moveObject.transform.rotation = missile_2_Spawn_5.rotation;

        enStats.hero.GetComponent<HeroController>().play(startSound);
    }

    /// <summary>
    /// Turns all nine spawn points toward the hero's centerHero with LookAt, which points their Z
    /// axis at it. The spawns that follow read rotation from each spawn point's
    /// LinkToObjects.Obj_1, so the LookAt calls run first.
    /// </summary>
    public void MISS_3()
    {
        missile_3_Spawn_1.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_2.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_3.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_4.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_5.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_6.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_7.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_8.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
        missile_3_Spawn_9.transform.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);

        GameObject Mis3_1Obj = Instantiate(missile_3, missile_3_Spawn_1.transform.position, missile_3_Spawn_1.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_2Obj = Instantiate(missile_3, missile_3_Spawn_2.transform.position, missile_3_Spawn_2.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_3Obj = Instantiate(missile_3, missile_3_Spawn_3.transform.position, missile_3_Spawn_3.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_4Obj = Instantiate(missile_3, missile_3_Spawn_4.transform.position, missile_3_Spawn_4.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_5Obj = Instantiate(missile_3, missile_3_Spawn_5.transform.position, missile_3_Spawn_5.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_6Obj = Instantiate(missile_3, missile_3_Spawn_6.transform.position, missile_3_Spawn_6.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_7Obj = Instantiate(missile_3, missile_3_Spawn_7.transform.position, missile_3_Spawn_7.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_8Obj = Instantiate(missile_3, missile_3_Spawn_8.transform.position, missile_3_Spawn_8.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);
        GameObject Mis3_9Obj = Instantiate(missile_3, missile_3_Spawn_9.transform.position, missile_3_Spawn_9.GetComponent<LinkToObjects>().Obj_1.transform.rotation, bossRoomParent.transform.parent);

        Mis3_1Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_2Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_3Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_4Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_5Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_6Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_7Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_8Obj.GetComponent<EnemyDamage>().hero = enStats.hero;
        Mis3_9Obj.GetComponent<EnemyDamage>().hero = enStats.hero;

        Mis3_1Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_2Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_3Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_4Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_5Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_6Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_7Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_8Obj.GetComponent<playSoundEvent>().hero = enStats.hero;
        Mis3_9Obj.GetComponent<playSoundEvent>().hero = enStats.hero;

        // Only the fifth missile gets missilePush as its sound.
        Mis3_5Obj.GetComponent<playSoundEvent>().sound = missilePush;

        enStats.hero.GetComponent<HeroController>().play(startSound);
    }

    /// <summary>
    /// Refills EnemyStats to a full stage of HP, rebuilds its bar, records the stage and shows that
    /// stage's bar object. Only stages 2 and 3 also make that bar EnemyStats.currentHealthBar and
    /// call GeldarSwitch.
    /// </summary>
    private void hpBar(int n)
    {
        enStats.health = HP;
        enStats.maxHealth = HP;
        enStats.instHealthBar();
        stage = n;

        if (n == 1)
        {
            healthBarObj_1.SetActive(true);
        }
        if (n == 2)
        {
            healthBarObj_2.SetActive(true);
            enStats.currentHealthBar = healthBarObj_2;
            enStats.GeldarSwitch(n);
        }
        if (n == 3)
        {
            healthBarObj_3.SetActive(true);
            enStats.currentHealthBar = healthBarObj_3;
            enStats.GeldarSwitch(n);
        }
    }

    /// <summary>
    /// Ends the retreat and every attack without touching cooldown; the stage-death branches clear
    /// cooldown themselves.
    /// </summary>
    private void stopAttack()
    {
        backRun = false;
        attack_1 = false;
        attack_2 = false;
        attack_3 = false;
        attackTimer = 0;
    }
}
