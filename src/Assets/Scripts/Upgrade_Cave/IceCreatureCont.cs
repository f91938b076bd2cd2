/*
 * Drives a melee enemy as a flag-based state machine polled every frame. Update checks death, then
 * stun, then the hit reaction, then the attack in progress, and finally the cooldown phase, where
 * the enemy turns toward the hero, picks a run or idle animation and rolls the next attack from
 * the distance to the hero. FixedUpdate walks the enemy forward during cooldown using the offsets
 * that Update last stored. Outside code starts the cycle through AGR, interrupts it through DMG,
 * and calls the uppercase no-argument methods to apply pushes, play sounds and spawn thorns. The
 * dead method runs once when health reaches zero; it saves the kill and gives the rewards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IceCreatureCont : MonoBehaviour
{
    /// <summary>
    /// Gates only the attack branch of Update. The cooldown branch and FixedUpdate do not read it,
    /// so the cooldown flag is what actually starts or stops chasing.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Signed horizontal offset (hero x minus own x), positive when the hero is to the right. It is
    /// refreshed in the cooldown branch, in rot and in DMG, so other code may see a value a few
    /// frames old.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Vertical offset (hero y minus own y). Only the cooldown branch refreshes it, and it decides
    /// both movement and whether an attack may start.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Set when the facing no longer matches the hero's side. The turn itself waits until
    /// rotateTimer passes 0.4 s.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;

    /// <summary>
    /// True while rotated 180 degrees about Y. The push methods use it to pick the sign of the
    /// velocity.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Shared by all three attacks. It is reset to 0 whenever an attack ends or is interrupted by a
    /// hit or a stun.
    /// </summary>
    private float attackTimer;
    public bool attack_1;
    public bool attack_2;
    /// <summary>
    /// While true, the attack 2 branch re-applies the push velocity every frame. PUSH_2 sets it and
    /// PUSH_2_STOP clears it.
    /// </summary>
    private bool at_2_push;
    public float attack_2_push = 45;
    public bool attack_3;
    public GameObject thorn;
    public Transform thornSpawn_1;
    public Transform thornSpawn_2;
    public Transform thornSpawn_3;
    public Transform thornSpawn_4;

    /// <summary>
    /// This class only reads it. It gates attack selection and the places where velocity is zeroed.
    /// </summary>
    public bool OnGround;


    /// <summary>
    /// Compared against cooldownDuration. It is reset by each new attack and each stun, and set by
    /// DMG.
    /// </summary>
    private float cooldownTimer;
    /// <summary>
    /// Rolled from the range of the two fields below. It is rolled again at start, after every
    /// attack choice, after a hit reaction and when a stun ends.
    /// </summary>
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun, so the actions on entering a stun run only in the first frame.
    /// </summary>
    private bool stun;

    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, compared with a roll from 0 to 99 in DMG.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Compared with an integer roll from 0 to 100 inclusive. A value of 30 drops on 31 of 101
    /// rolls, and 0 still drops on a roll of 0.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Its parent becomes the parent of spawned thorns and drops. roomUpdate refreshes it.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Latch so that dead runs once. Once set, every branch of Update, FixedUpdate and rot is
    /// skipped.
    /// </summary>
    private bool oneDead;

    public GameObject fightZone;


    [Header("ЗВУКИ")]
	public AudioClip whoosh;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // Requires the hero, its HeroStats.nextRoomObjects and the LinkToObjects on it to exist
        // when Start runs.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty scaling. With Min 2 and Max 4, Diff 1 gives 2/100*130 = 2.6 and 5.2. Diff 3
        // gives 1 and 2 and cuts dmgChance by a fifth. Any other value leaves the fields
        // unchanged.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 130;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100 * 50;
            MaxCooldownDuration = MaxCooldownDuration / 100 * 50;
            dmgChance = dmgChance / 100 * 80;
        }

        // The float Random.Range returns a value from Min to Max, both ends included.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        // Runs before the other branches, so they already see oneDead in the same frame.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            
            // Velocity is zeroed only on the ground, so an enemy stunned in mid-air keeps falling.
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }

        // When the hit reaction ends, the enemy goes back to cooldown with a new duration.
        // cooldownTimer keeps the head start DMG gave it. With an old duration of 5 (timer set to
        // 2) and a new roll of 4, the next close attack is 2 s away.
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
        // Every frame while stunned, this forces the hit animation with dType 1 and clears all
        // attack, cooldown and hit state. Cooldown therefore restarts from 0 once enStats.stun
        // clears.
        if (stun && !oneDead)
        {
            
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attackTimer = 0;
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

        // Attacks advance only while aggressive, alive, not stunned and not recoiling. A hit
        // through DMG clears the attack flags and the timer, so an interrupted attack does not
        // resume.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                // The bool is raised only in the 0.1–0.5 s window, so it is set once near the
                // start rather than on the first frame.
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                // Idle is shown from 3.0 s, and the attack is released at 3.1 s.
                if (attackTimer >= 3f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // Each attack ends the same way: the timer resets, cooldown starts and the enemy
                // faces the hero at once.
                if (attackTimer >= 3.1)
                {
                    attackTimer = 0;
                    attack_1 = false;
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
                // Re-applies the dash velocity every frame while the push window is open, so drag
                // or collisions cannot slow it.
                if (at_2_push)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(attack_2_push, 0);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-attack_2_push, 0);
                    }
                }
                // Attack 2 lasts 2.6 s in total.
                if (attackTimer >= 2.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.6)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
            if (attack_3)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_3", true);
                }
                // The animation stops at 2.1 s, but the attack holds until 2.6 s, leaving a 0.5 s
                // idle before cooldown.
                if (attackTimer >= 2.1)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.6)
                {
                    attackTimer = 0;
                    attack_3 = false;
                    cooldown = true;
                    rot();
                }
            }
        }

        // Chase and selection phase. It does not check agr or dmgTaken, but DMG clears cooldown,
        // so it is idle during a hit reaction.
        if (cooldown && !oneDead && !stun)
        {

            if (rotateReady)
            {
                rotateTimer += Time.deltaTime;
                // The turn uses rangeToHero as it was before this frame's refresh below, after a
                // 0.4 s delay, so quick crossings do not make the enemy flip at once.
                if(rotateTimer > 0.4f)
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

            // A turn is armed only when the facing disagrees with the hero's side. An offset of
            // exactly 0 never arms it.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            cooldownTimer += Time.deltaTime;

            // These thresholds match those in FixedUpdate, so the run animation plays exactly when
            // the body is being moved.
            if (rangeToHero < -12 || rangeToHero > 12)
            {
                GetComponent<Animator>().SetBool("Run", true);
                GetComponent<Animator>().SetBool("Idle", false);
            }
            if (rangeToHero >= -12 && rangeToHero <= 12)
            {
                // Within 12 units, a hero more than 1 below or 4 above still makes the enemy run
                // toward it.
                if(heightToHero < -1 || heightToHero > 4)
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
            

            // Close attack. The int Random.Range(1, 4) excludes 4, giving 1, 2 or 3 with equal
            // chance. Between 12 and 15 units the enemy may attack while still running, since the
            // walk limit is 12.
            if (rangeToHero >= -15 && rangeToHero <= 15 && cooldownTimer >= cooldownDuration  && heightToHero > -2 && heightToHero < 4 && OnGround)
            {
                int whatAttackChoose = Random.Range(1, 4);
                if (whatAttackChoose == 1)
                {
                    attack_1 = true;
                }
                if (whatAttackChoose == 2)
                {
                    attack_2 = true;
                }
                if (whatAttackChoose == 3)
                {
                    attack_3 = true;
                }
                // Faces the hero immediately, because the delayed turn only runs during cooldown.
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
            }

            // From 15 to 40 units, the enemy waits twice the cooldown (6 s for a duration of 3)
            // and picks only attack 2 or 3. Beyond 40 it never attacks and keeps running.
            if ((rangeToHero >= -40 && rangeToHero < -15) || (rangeToHero <= 40 && rangeToHero > 15))
            {
                if (cooldownTimer >= cooldownDuration*2  && heightToHero > -2 && heightToHero < 4 && OnGround)
                {
                    // Random.Range(1, 3) gives 1 or 2.
                    int whatAttackChoose = Random.Range(1, 3);
                    if (whatAttackChoose == 1)
                    {
                        attack_2 = true;
                    }
                    if (whatAttackChoose == 2)
                    {
                        attack_3 = true;
                    }
                    rot();
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
            }

        }

    }

    /// <summary>
    /// Moves only during cooldown, by setting the position directly rather than the velocity.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -12 || rangeToHero > 12)
            {
                // transform.right points left after the 180 degree Y rotation, so the facing alone
                // sets the direction. speed is in units per second.
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -12 && rangeToHero <= 12)
            {
                if (heightToHero < -1 || heightToHero > 4)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
    }

    void dead()
    {
        // Saves the kill under the enemy's key, so it persists between sessions.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);

        // fightZone is optional. It is notified only when assigned.
        if (fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }

        agr = false;


        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);

        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);

        enStats.hero.GetComponent<HeroStats>().kills += 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        // For Russian, Ukrainian or Belarusian system languages the bestiary shows stateText, and
        // EngStateText otherwise. The trophy entries below use the same rule.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);


        // Drop roll. See chanceToDrop for how the comparison maps to odds.
        int i = Random.Range(0, 101);
        if (chanceToDrop >= i)
        {
            // The int Random.Range(0, 2) gives 0 or 1, so each trophy has an equal chance.
            int j = Random.Range(0, 2);
            if (j == 0)
            {
                // Spawned 4 units above the body, under the room's parent. The trophy script is
                // then attached, and its bestiary line is unlocked.
                GameObject item = Instantiate(trophyObject_1, new Vector2(transform.position.x,transform.position.y+4), Quaternion.identity, room.transform.parent);
                item.GetComponent<GetEquip>().itemScript = trophyScript_1;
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
            if (j == 1)
            {
                GameObject item = Instantiate(trophyObject_2, new Vector2(transform.position.x,transform.position.y+4), Quaternion.identity, room.transform.parent);
                item.GetComponent<GetEquip>().itemScript = trophyScript_2;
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

        // oneDead is set last, but the whole method runs within a single call, so nothing in
        // between sees a partial state.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;

    }

    /// <summary>
    /// Has effect only on the first call. It enters cooldown rather than attacking, so the first
    /// attack waits a full cooldownDuration.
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
    /// Turns at once with no delay, unlike the cooldown turn. An offset of exactly 0 keeps the
    /// current facing.
    /// </summary>
    private void rot()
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
    /// percent is the caller's chance out of 100. Both rolls are integers from 0 to 99 and both
    /// must pass. With percent 50 and dmgChance 40 that is 51/100 × 41/100, about 21%.
    /// </summary>
    public void DMG(int percent)
    {

        float i = Random.Range(0, 100);
        float dmgTakenChance = Random.Range(0, 100);
        // A failed roll, zero health or an active stun leaves all state unchanged.
        if (percent >= i && dmgChance >= dmgTakenChance && enStats.health > 0 && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            // The knockback points away from the hero. At an offset of exactly 0 the velocity is
            // left unchanged.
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
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);

            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attackTimer = 0;
            cooldown = false;
            // Gives the next cooldown a head start of 40% of the current duration, for example 2 s
            // when the duration is 5.
            cooldownTimer = cooldownDuration / 2.5f;

            dmgTaken = true;
            
        }

    }


    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }
    /// <summary>
    /// A one-shot burst of 65 units per second in the facing direction. It replaces the whole
    /// velocity, including y.
    /// </summary>
    public void PUSH_1()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(65, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-65, 0);
        }
    }
    /// <summary>
    /// Only stops the body when grounded, so an airborne enemy keeps its fall.
    /// </summary>
    public void STOPVELOCITY()
    {
        if (OnGround)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
    /// <summary>
    /// Opens the dash window that Update keeps re-applying until PUSH_2_STOP is called.
    /// </summary>
    public void PUSH_2()
    {
        at_2_push = true;
        enStats.hero.GetComponent<HeroController>().play(whoosh);
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(attack_2_push, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-attack_2_push, 0);
        }
    }
    public void PUSH_2_STOP()
    {
        at_2_push = false;
    }
    /// <summary>
    /// Spawns a thorn at the spawn point's pose under the room's parent. It then gives the hero to
    /// the damage component on its first linked object and to its sound component, and plays a clip
    /// taken from HeroMagic.
    /// </summary>
    public void INSTTHORN_1()
    {
        GameObject theThorn = Instantiate(thorn, thornSpawn_1.position, thornSpawn_1.rotation, room.transform.parent);
        theThorn.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
    public void INSTTHORN_2()
    {
        // Same as INSTTHORN_1, but it clears the thorn's sound field and plays no clip here.
        GameObject theThorn = Instantiate(thorn, thornSpawn_2.position, thornSpawn_2.rotation, room.transform.parent);
        theThorn.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().sound = null;
    }

    public void INSTTHORN_3()
    {
        GameObject theThorn = Instantiate(thorn, thornSpawn_3.position, thornSpawn_3.rotation, room.transform.parent);
        theThorn.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().sound = null;
    }

    public void INSTTHORN_4()
    {
        GameObject theThorn = Instantiate(thorn, thornSpawn_4.position, thornSpawn_4.rotation, room.transform.parent);
        theThorn.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().hero = enStats.hero;
        theThorn.GetComponent<playSoundEvent>().sound = null;
    }

    /// <summary>
    /// Re-reads the same chain as Start. Call it whenever the hero's nextRoomObjects changes, so
    /// that later spawns go under the current room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }

}
