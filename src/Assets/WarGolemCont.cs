/*
 * Runs a 2D melee enemy as a set of state flags: approach-and-wait (cooldown), two attacks, a back
 * jump, a hit reaction, stun and death. Update advances the timers, sets Animator booleans and
 * chooses the next state. FixedUpdate moves the transform using the same flags and the shared
 * attackTimer windows. Outside callers start aggression with AGR and cause hit reactions with DMG;
 * the public upper-case and Attack_2 methods play sounds, spawn track objects and push the body.
 * Death runs once, records the kill, rewards the hero, unlocks bestiary entries and may drop a
 * trophy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class WarGolemCont : MonoBehaviour
{
    /// <summary>
    /// While true, the attack and back-jump states in Update can run; AGR sets it and dead() clears
    /// it.
    /// </summary>
    public bool agr;

    public float speed;

    /// <summary>
    /// Hero x minus own x, so a positive value means the hero is to the right. FixedUpdate reads
    /// whatever value Update last stored.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y, refreshed only inside the cooldown block.
    /// </summary>
    public float heightToHero;
    /// <summary>
    /// Delayed turning during cooldown: once the hero is on the side the enemy is not facing, the
    /// facing flips after rotateTimer passes 0.4 s.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True when the body is rotated 180 degrees on Y, i.e. facing left; Attack_2_Push uses it for
    /// the push direction.
    /// </summary>
    public bool rotateLeft; // Rotate 

    /// <summary>
    /// Shared clock for attack_1, attack_2 and backJump; each of those states resets it to 0 when
    /// it ends.
    /// </summary>
    private float attackTimer;
    public bool attack_1;
    public bool attack_2;

    public GameObject trackObj;

    public bool backJump;

    public GameObject bktrackObj;

    /// <summary>
    /// Not assigned in this class; it gates the stun halt, run versus jump animation, starting an
    /// attack, Attack_2_rot and Attack_2_PushSTOP.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// Time spent in cooldown; an attack may start once it reaches cooldownDuration, which is
    /// rerolled between the min and max.
    /// </summary>
    private float cooldownTimer;
    private float cooldownDuration;

    public float MinCooldownDuration;
    public float MaxCooldownDuration;

    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun, so the stun entry (sound and halt) happens once per stun rather
    /// than every frame.
    /// </summary>
    private bool stun;
    /// <summary>
    /// Hit reaction that lasts dmgTakenDuration seconds; DMG starts it.
    /// </summary>
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;

    /// <summary>
    /// Horizontal speed applied away from the hero when DMG lands.
    /// </summary>
    public float dmgTakenPush;

    /// <summary>
    /// Percent chance that a qualifying hit triggers the reaction; Start scales it on difficulty 3.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;

    public GameObject trophyScript_1;
    public GameObject trophyScript_2;

    /// <summary>
    /// Percent compared against a roll of 0..100 in dead().
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;

    /// <summary>
    /// Dropped trophies are parented to this object's parent; roomUpdate refreshes it.
    /// </summary>
    private GameObject room; 

    /// <summary>
    /// Set at the end of dead(); it blocks a second death and stops all other logic.
    /// </summary>
    private bool oneDead;

    /// <summary>
    /// Optional; when present, its FightZone is told about the death.
    /// </summary>
    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip dashSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    // Start is called before the first frame update
    void Start()
    {
        enStats = GetComponent<EnemyStats>();

        // The hero's nextRoomObjects link must already be set when Start runs, or this lookup
        // fails.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;


        // Difficulty 1 stretches both cooldowns to 130%; for example, a min of 2 becomes 2.6.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = ((MinCooldownDuration / 100f) * 130);
            MaxCooldownDuration = ((MaxCooldownDuration / 100f) * 130);
        }

        // Difficulty 3 halves the cooldowns and cuts dmgChance to 80% (for example, 50 becomes
        // 40). Any other value keeps the inspector numbers.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = ((MinCooldownDuration / 100f) * 50);
            MaxCooldownDuration = ((MaxCooldownDuration / 100f) * 50);

            dmgChance = ((dmgChance / 100) * 80);
        }


        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

    }

    // Update is called once per frame
    void Update()
    {
        // Death is checked first each frame. oneDead makes dead() run once and disables every
        // block below.
        if (enStats.health <= 0 && !oneDead)
        {
            dead();
        }

        // Runs on the rising edge of enStats.stun: plays the hit sound and stops horizontal motion
        // only if grounded.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }

            stun = true;

        }


        // When the hit reaction ends, the integer roll 1..100 gives a 50% chance of a back jump.
        // That happens only if the hero is within 23 units horizontally; otherwise the enemy
        // enters cooldown.
        if (dmgTaken && !oneDead)
        {
            dmgTakenTimer += Time.deltaTime;

            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0;

                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);



                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);


                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;


                int i = Random.Range(1, 101);

                if (i <= 50)
                {
                    if (rangeToHero >= -23 && rangeToHero <= 23)
                    {
                        backJump = true;
                    }
                    else
                    {
                        cooldown = true;
                    }

                }
                else
                {
                    cooldown = true;
                }
            }

        }

        // While stunned, every frame forces the DmgTaken animation with dType 1 and clears all
        // other states and timers, so stun overrides attacks and hit reactions.
        if (stun && !oneDead)// Stun is Here
        {
            GetComponent<Animator>().SetBool("Idle", false);

            GetComponent<Animator>().SetBool("Run", false);

            GetComponent<Animator>().SetBool("BackJump", false);

            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);

            GetComponent<Animator>().SetBool("Jump", false);

            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);

            attack_1 = false;
            attack_2 = false;

            backJump = false;
            attackTimer = 0;

            cooldown = false;

            cooldownTimer = 0;

            dmgTaken = false;
            dmgTakenTimer = 0;

            // When EnemyStats ends the stun, the next state is chosen as after a hit, but with a
            // 60% back-jump chance.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);

                stun = false;

                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);


                rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                int i = Random.Range(1, 101);

                if (i <= 60)
                {
                    if (rangeToHero >= -23 && rangeToHero <= 23)
                    {
                        backJump = true;
                    }
                    else
                    {
                        cooldown = true;
                    }

                }
                else
                {
                    cooldown = true;
                }
            }
        }

        // The combat states advance only while the enemy is aggressive and not stunned or reacting
        // to a hit.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            // Attack 1 timeline: the animation flag is set between 0.1 and 0.5 s, idle at 1.95 s,
            // and the attack ends at 2.15 s. It then faces the hero, with a 40% chance of a back
            // jump if the hero is within 23 units and cooldown otherwise.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }

                if (attackTimer >= 1.95)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.15)
                {
                    attackTimer = 0;
                    attack_1 = false;

                    rot();

                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    int i = Random.Range(1, 101);

                    if (i <= 40)
                    {
                        if (rangeToHero >= -23 && rangeToHero <= 23)
                        {
                            backJump = true;
                        }
                        else
                        {
                            cooldown = true;
                        }

                    }
                    else
                    {
                        cooldown = true;
                    }
                }
            }

            /////// ATTACK 2

            if (attack_2)
            {
                // Attack 2 follows the same pattern, with idle at 2.1 s and the end at 2.3 s.
                // Attack_2_rot can set the timer straight to 2.1 s, which shortens the attack.
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                }

                if (attackTimer >= 2.1)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.3)
                {
                    attackTimer = 0;
                    attack_2 = false;

                    rot();

                    rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    int i = Random.Range(1, 101);

                    if (i <= 40)
                    {
                        if (rangeToHero >= -23 && rangeToHero <= 23)
                        {
                            backJump = true;
                        }
                        else
                        {
                            cooldown = true;
                        }
                    }
                    else
                    {
                        cooldown = true;
                    }
                }
            }



            if (backJump)
            {
                // A back jump lasts 0.5 s and always leads into cooldown. FixedUpdate moves the
                // body backwards between 0.08 and 0.27 s.
                GetComponent<Animator>().SetBool("BackJump", true);
                GetComponent<Animator>().SetBool("Idle", false);


                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.4)
                {
                    GetComponent<Animator>().SetBool("BackJump", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 0.5)
                {
                    backJump = false;
                    attackTimer = 0;
                    cooldown = true;

                    rot();
                }

            }




        }

        // Cooldown does not check agr, so an enemy with the cooldown flag set keeps approaching
        // and can still start attacks.
        if (cooldown && !oneDead && !stun)//cooldown
        {
            // rangeToHero here is the value from earlier code, not this frame's. When it is
            // exactly 0, neither branch flips the facing.
            if (rotateReady)// Rotate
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

            // The turn delay starts only when the hero is on the side opposite the current facing.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }



            cooldownTimer += Time.deltaTime;

            // Beyond 8 units the enemy runs, or shows the jump animation in the air. Within 8
            // units it runs only when the height difference is below -1 or above 4, and idles
            // otherwise. FixedUpdate uses the same distance and height conditions for movement.
            if (rangeToHero < -8 || rangeToHero > 8)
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
            if (rangeToHero >= -8 && rangeToHero <= 8)
            {
                if (OnGround)
                {
                    if (heightToHero < -1 || heightToHero > 4)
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




            // An attack needs the hero within 13 units horizontally and height strictly between -2
            // and 4, the full cooldown waited, and the enemy grounded.
            if (rangeToHero >= -13 && rangeToHero <= 13 && cooldownTimer >= cooldownDuration && heightToHero > -2 && heightToHero < 4 && OnGround)
            {
                // Integer Random.Range excludes the upper bound, so the roll is 1 or 2 and each
                // attack has a 50% chance.
                int i = Random.Range(1, 3);

                if (i == 1)
                {
                    attack_1 = true;
                }


                if (i == 2)
                {
                    attack_2 = true;
                }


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

    /// <summary>
    /// transform.right points left when the body is rotated 180 on Y, so positive speed always
    /// moves in the facing direction.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && !stun && !dmgTaken)
        {
            if (cooldown)
            {
                if (rangeToHero < -8 || rangeToHero > 8)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
                if (rangeToHero >= -8 && rangeToHero <= 8)
                {
                    if (heightToHero < -1 || heightToHero > 4)
                    {
                        transform.position += transform.right * speed * Time.fixedDeltaTime;
                    }
                }

            }

            // The attack 2 dash runs at 3.5 times speed between 0.58 and 0.8 s. For example, speed
            // 10 gives 35 units/s for about 0.22 s, roughly 7.7 units.
            if (attack_2 && attackTimer >= 0.58 && attackTimer <= 0.8)
            {
                transform.position += transform.right * (speed * 3.5f) * Time.fixedDeltaTime;
            }

            // A negative multiple of transform.right moves the body away from its facing.
            if (backJump && attackTimer >= 0.08 && attackTimer <= 0.27)
            {
                transform.position += transform.right * -(speed * 3.2f) * Time.fixedDeltaTime;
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



        // Clearing agr stops the combat block; oneDead, set at the end, stops the rest.
        agr = false;



        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);

        GetComponent<Animator>().SetBool("Idle", false);

        GetComponent<Animator>().SetBool("Run", false);

        GetComponent<Animator>().SetBool("BackJump", false);

        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);

        GetComponent<Animator>().SetBool("Jump", false);

        GetComponent<Animator>().SetBool("DmgTaken", false);




        enStats.hero.GetComponent<HeroStats>().kills += 1;

        // Unlocks this enemy's bestiary button. Russian, Ukrainian and Belarusian system languages
        // get stateText; all others get EngStateText.
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }


        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);


        // The roll is 0..100 (101 values), and a drop happens when chanceToDrop is at least the
        // roll. So 30 drops on 31 of 101 outcomes, 100 always drops, and 0 still drops when the
        // roll is 0.
        int i = Random.Range(0, 101);


        if (chanceToDrop >= i)// Drop trophy
        {

            // k is 0 or 1, so each trophy has an equal chance; the matching trophy text is
            // unlocked too.
            int k = Random.Range(0, 2);

            if (k == 0)
            {
                // The trophy spawns 4 units above the enemy under the room's parent and is given
                // its item script.
                GameObject Tr = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);

                Tr.GetComponent<GetEquip>().itemScript = trophyScript_1;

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

            if (k == 1)
            {
                GameObject Tr = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);

                Tr.GetComponent<GetEquip>().itemScript = trophyScript_2;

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

        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }


    /// <summary>
    /// Only the first call has an effect: the enemy enters cooldown facing the hero.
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
    /// Turns instantly, unlike the delayed turn in cooldown, and refreshes rangeToHero as a side
    /// effect that Attack_2_rot relies on.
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


    public void DMG(int percent)
    {
        // Random.Range with int arguments gives 0..99. So percent 100 always passes the first
        // test, and percent 0 passes only on a roll of 0.
        float i = Random.Range(0, 100);
        float s = Random.Range(0, 100);

        // Hits are ignored while stunned or once health is at or below 0.
        if (percent >= i && dmgChance >= s && enStats.health > 0 && !enStats.stun)
        {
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

            GetComponent<Animator>().SetBool("BackJump", false);

            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);

            GetComponent<Animator>().SetBool("Jump", false);

            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);

            attack_1 = false;
            attack_2 = false;

            backJump = false;
            attackTimer = 0;

            cooldown = false;

            // Starts the cooldown clock at 40% of the duration; for example, 3 s gives 1.2 s.
            // Returning to cooldown after the reaction does not reset the clock, so the next
            // attack comes sooner.
            cooldownTimer = cooldownDuration / 2.5f;

            dmgTaken = true;
        }
    }





    public void WHOOSH_SOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void DASH_SOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(dashSound);
    }

    /// <summary>
    /// The track object is spawned at the enemy's position and rotation without a parent.
    /// </summary>
    public void INST_TRACK()
    {
        GameObject track = Instantiate(trackObj, transform.position, transform.rotation);
    }

    public void INST_BKTRACK()
    {
        GameObject trackUp = Instantiate(bktrackObj, transform.position, transform.rotation);
    }

    /// <summary>
    /// Re-faces the hero during attack 2.
    /// </summary>
    public void Attack_2_rot()
    {
        rot();


        // If the hero is 26 or more units away, the timer jumps to 2.1 s. That skips the dash
        // window and ends the attack about 0.2 s later.
        if (rangeToHero <= -26 || rangeToHero >= 26)
        {
            attackTimer = 2.1f;
        }


        // An airborne enemy aborts attack 2 and goes back to cooldown.
        if (!OnGround)
        {
            GetComponent<Animator>().SetBool("Attack_2", false);
            attackTimer = 0;
            attack_2 = false;

            cooldown = true;
        }

    }

    /// <summary>
    /// Sets a fixed horizontal velocity of 50 toward the facing side, independent of speed.
    /// </summary>
    public void Attack_2_Push()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(50, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-50, 0);
        }

    }

    /// <summary>
    /// Stops the push only when grounded, so an airborne body keeps its velocity.
    /// </summary>
    public void Attack_2_PushSTOP()
    {
        if (OnGround)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }



    /// <summary>
    /// Re-reads the hero's current next-room link so later drops go to the new room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
