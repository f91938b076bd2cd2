/*
 * Drives a ground enemy through a cycle run on timers. Once aggroed, it waits out a random
 * cooldown while walking toward the hero and turning to face it, then picks one of two attacks,
 * plays it out over windows of elapsed time and returns to cooldown. Update advances all timers
 * and animator flags; FixedUpdate moves the transform using the rangeToHero, heightToHero,
 * cooldown, attackTimer and at_1_speed values that Update leaves behind. Taking damage (DMG) or
 * the stun flag on EnemyStats cancels any running attack and restarts the cooldown part-way
 * through. Death runs once and hands out kills, experience, bestiary entries and a possible item
 * drop.
 */
using UnityEngine;

public class FireGolemCont : MonoBehaviour
{
    /// <summary>
    /// Nothing in the attack or cooldown logic runs until this is set, normally through AGR.
    /// </summary>
    public bool agr;
    public float speed;
    /// <summary>
    /// Hero x minus own x: positive means the hero is to the right. It is refreshed during
    /// cooldown, in rot and in DMG, and FixedUpdate reads whatever value was last stored.
    /// </summary>
    public float rangeToHero;
    public float heightToHero;
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// Tracks the current facing so the delayed turn in Update only fires when the hero is on the
    /// other side; JUMP and Down also read it to pick the sign of their horizontal velocity.
    /// </summary>
    public bool rotateLeft;
    //ATTACKS
    private float attackTimer;
    private float attackTimer_2;
    public bool attack_1;
    /// <summary>
    /// Forward speed during attack_1, ramped up and then down inside Update and applied in
    /// FixedUpdate; it is reset to zero whenever the attack ends or is interrupted.
    /// </summary>
    private float at_1_speed;
    private float at_1_soundTimer;
    public bool attack_2;
    public GameObject exp;
    /// <summary>
    /// Counts completed landings in attack_2; the attack finishes after the third.
    /// </summary>
    private int jumpNumber;
    public bool OnGround;
    private float cooldownTimer;
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    /// <summary>
    /// True while the enemy is between attacks; only in this state does it walk, turn and roll for
    /// the next attack.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Local copy of the EnemyStats stun flag. Comparing the two lets Update catch the start and
    /// the end of a stun exactly once each.
    /// </summary>
    private bool stun;
    //HURT
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, compared against a roll of 0 to 99, that a hit passed to DMG actually
    /// staggers the enemy.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Compared against a roll of 0 to 100 inclusive, so a value of 100 always drops an item and 0
    /// still drops on a roll of 0.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Spawned projectiles and drops are parented to this object's parent, so it must point at the
    /// current room; roomUpdate refreshes it.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Latches after dead() so the death sequence and every other branch run at most once.
    /// </summary>
    private bool oneDead;

    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip jumpSound;
    public AudioClip fireballCycle;
    public AudioClip weapDust;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    // Start is called before the first frame update
    void Start()
    {
        // The other methods read enStats and room, so Start has to run before they are used.
        enStats = GetComponent<EnemyStats>();

        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // Difficulty setting 1 stretches both cooldown bounds to 130 percent, e.g. 2 to 4 seconds
        // becomes 2.6 to 5.2.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = MinCooldownDuration / 100f * 130f;
            MaxCooldownDuration = MaxCooldownDuration / 100f * 130f;
        }
        // Setting 3 halves the cooldown bounds and cuts the stagger chance to 80 percent of its
        // value, e.g. 50 becomes 40.
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = MinCooldownDuration / 100f * 50f;
            MaxCooldownDuration = MaxCooldownDuration / 100f * 50f;
            dmgChance = dmgChance / 100f * 80f;
        }

        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    // Update is called once per frame
    void Update()
    {
        if (enStats.health <= 0f && !oneDead)
        {
            dead();
        }
        // The !stun check makes the sound and the ground stop happen only on the frame the stun
        // begins, not on every frame it lasts.
        if (enStats.stun && !stun && !oneDead)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            }
            stun = true;
        }
        if (dmgTaken)
        {
            dmgTakenTimer += Time.deltaTime;
            // Ends the stagger. Dividing cooldownDuration by 2.5 pairs with DMG having set
            // cooldownTimer to cooldownDuration / 2.5: with a 5 second cooldown the timer already
            // sits at 2 and the duration drops to 2, so the next attack is allowed as soon as the
            // range, height and ground checks pass.
            if (dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer = 0f;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken", false);
                cooldownDuration /= 2.5f;
                cooldown = true;
            }
        }
        // While stunned, every attack and cooldown counter is cleared on each frame, so no
        // half-finished attack can resume afterwards.
        if (stun && !oneDead)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1f); //no push

            attack_1 = false;
            attack_2 = false;
            jumpNumber = 0;
            at_1_speed = 0f;
            at_1_soundTimer = 0f;
            attackTimer = 0f;
            attackTimer_2 = 0f;
            cooldown = false;
            cooldownTimer = 0f;

            dmgTaken = false;
            dmgTakenTimer = 0f;

            // EnemyStats has cleared the stun, so the enemy returns to cooldown with the timer
            // already advanced, e.g. a 5 second cooldown leaves 3 seconds to wait.
            if (!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken", false);
                stun = false;

                cooldownTimer = cooldownDuration / 2.5f;
                cooldown = true;
            }
        }
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            //attack_1
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                // attack_1 is scripted on elapsed time: the animation starts by 0.5 s, forward
                // speed climbs at 160 per second from 1.05 to 1.6 s (peaking near 88) and then
                // decreases at 120 per second until 2.4 s.
                if (attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 1.05 && attackTimer < 1.6) //далетит при токе
                {
                    at_1_speed += Time.deltaTime * 160f;
                }
                if (attackTimer >= 1.6 && attackTimer < 2.4) //тормозит перед выстрелом
                {
                    at_1_speed -= Time.deltaTime * 120f;
                }
                // Between 1 and 1.8 seconds a firing sound plays every 0.15 seconds, about five
                // times in all.
                if (attackTimer >= 1f && attackTimer < 1.8) //звуки стрельбы
                {
                    at_1_soundTimer += Time.deltaTime;
                    if (at_1_soundTimer >= 0.15) //звуки стрельбы
                    {
                        enStats.hero.GetComponent<HeroController>().play(fireballCycle);
                        at_1_soundTimer = 0f;
                    }
                }
                if (attackTimer >= 3.1)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // The attack ends half a second after the switch back to Idle, then the enemy
                // re-faces the hero and goes back to cooldown.
                if (attackTimer >= 3.6)
                {
                    attackTimer = 0f;
                    attack_1 = false;
                    at_1_soundTimer = 0f;
                    at_1_speed = 0f;
                    cooldown = true;
                    rot();
                }

            }
            //attack_2
            if (attack_2)
            {
                // Each jump cycle restarts the Attack_2 animation. Once the timer passes 1.25 s
                // the landing phase Attack_2_1 runs, but attackTimer_2 only counts while grounded,
                // so time spent in the air is not counted.
                if (jumpNumber < 3)
                {
                    attackTimer += Time.deltaTime;
                    if (attackTimer >= 0.1 && attackTimer <= 0.5)
                    {
                        GetComponent<Animator>().SetBool("Attack_2", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }
                    if (attackTimer >= 1.25 && OnGround)
                    {
                        GetComponent<Animator>().SetBool("Attack_2", false);
                        GetComponent<Animator>().SetBool("Attack_2_1", true);
                        attackTimer_2 += Time.deltaTime;
                    }
                    // After 0.75 grounded seconds the landing counts. Resetting attackTimer to 0.1
                    // rather than 0 puts the next cycle straight into the window that sets
                    // Attack_2 again.
                    if (attackTimer_2 >= 0.75 && OnGround)
                    {
                        GetComponent<Animator>().SetBool("Attack_2_1", false);
                        attackTimer = 0.1f;
                        attackTimer_2 = 0f;
                        jumpNumber++;
                    }
                }

                //если 3 прыжка
                if (jumpNumber >= 3)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Attack_2_1", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    attackTimer += Time.deltaTime;
                }
                // After the third landing, a 0.6 second recovery with all animation flags off
                // before cooldown resumes.
                if (jumpNumber >= 3 && attackTimer >= 0.6)
                {
                    attackTimer = 0f;
                    attackTimer_2 = 0f;
                    jumpNumber = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
        }

        if (cooldown && !oneDead && !stun)
        {
            // Turning is delayed: once the hero is seen on the other side, the flip happens 0.4
            // seconds later, using the range measured on the frame the flip happens.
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

            // Beyond 13 units horizontally the enemy runs, or shows the jump pose while airborne;
            // FixedUpdate applies the matching movement.
            if (rangeToHero < -13 || rangeToHero > 13)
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
            if (rangeToHero >= -13 && rangeToHero <= 13)
            {
                if (OnGround)
                {
                    // Within 13 units it still runs when the hero is more than 1 unit below or
                    // more than 4 above, since FixedUpdate keeps moving it in that case too.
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

            //attack
            if (rangeToHero >= -42 && rangeToHero <= 42 && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4f && OnGround)
            {
                // The integer form of Random.Range excludes the upper bound, so this yields 1 or 2
                // with equal odds.
                int attackChance = Random.Range(1, 3);
                if (attackChance == 1)
                {
                    attack_1 = true;
                }
                if (attackChance == 2)
                {
                    attack_2 = true;
                }
                rot();
                // A fresh duration is drawn for the next cooldown, which also discards any
                // reduction made after damage.
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
        }
    }
    private void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -13 || rangeToHero > 13)
            {
                // transform.right turns with the 180 degree Y rotation, so this always moves the
                // enemy toward the side it faces.
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }
            if (rangeToHero >= -13 && rangeToHero <= 13)
            {
                if (heightToHero < -1f || heightToHero > 4f)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
        //attack1
        if (!oneDead && !stun && !dmgTaken)
        {
            // Applies attack_1 movement inside the same time window Update uses. In any other
            // state at_1_speed is zero, so the shared attackTimer produces no movement there.
            if (attackTimer >= 1.1 && attackTimer < 2.4)
            {
                transform.position += transform.right * at_1_speed * Time.fixedDeltaTime;
            }
        }
    }
    private void dead()
    {
        // Stores a flag under the enemy's key in PlayerPrefs, so the kill is remembered after this
        // object is gone.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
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
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);

        enStats.hero.GetComponent<HeroStats>().kills += 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText. The same choice is repeated for both trophy labels.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // The drop roll runs from 0 to 100 inclusive; when it passes, trophy 0 or 1 is chosen with
        // equal odds.
        int drop = Random.Range(0, 101);
        if (chanceToDrop >= drop)
        {
            int trophy = Random.Range(0, 2);
            if (trophy == 0) //меч
            {
                // The drop spawns 4 units above the body and is parented to the room's parent,
                // linked to its matching item script.
                GameObject o = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                o.GetComponent<GetEquip>().itemScript = trophyScript_1;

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
            if (trophy == 1) //щит
            {
                GameObject o = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
                o.GetComponent<GetEquip>().itemScript = trophyScript_2;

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
        // Set last, so this method never runs twice even though Update checks health on every
        // frame.
        oneDead = true;
    }
    /// <summary>
    /// Only the first call has an effect: it starts the cooldown cycle and faces the hero.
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
    /// Immediate turn, unlike the delayed one in Update. A range of exactly zero leaves the facing
    /// unchanged.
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
    /// Both checks must pass: percent and dmgChance are each compared against their own roll of 0
    /// to 99, so 100 always passes and 0 passes only on a roll of 0. Hits while dead or stunned are
    /// ignored.
    /// </summary>
    public void DMG(int percent)
    {
        float i = Random.Range(0, 100);
        float s = Random.Range(0, 100);
        if (percent >= i && dmgChance >= s && enStats.health > 0f && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            // Pushes the enemy away from the hero with dmgTakenPush.
            if (rangeToHero > 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0f);
            }
            if (rangeToHero < 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0f);
            }

            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0f);

            attack_1 = false;
            attack_2 = false;
            jumpNumber = 0;
            at_1_speed = 0f;
            at_1_soundTimer = 0f;
            attackTimer = 0f;
            attackTimer_2 = 0f;
            cooldown = false;
            // The cooldown is already advanced here; the same 2.5 divisor is applied to
            // cooldownDuration when the stagger ends in Update.
            cooldownTimer = cooldownDuration / 2.5f;


            dmgTaken = true;
        }
    }
    public void JUMPSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }
    public void FIRESOUND()
    {
        // The clip comes from the hero's HeroMagic component, not from this enemy's own sounds.
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
    }
    public void JUMP()
    {
        // Leaps forward in the facing direction with a fixed velocity of 54 sideways and 65 up.
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(54f, 65f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-54f, 65f);
        }
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }
    /// <summary>
    /// Sends the enemy forward and sharply downward, at 32 sideways and 80 down.
    /// </summary>
    public void Down()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(32f, -80f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-32f, -80f);
        }
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
    }
    public void InstSplash()
    {
        // The spawned object gets the hero reference through its EnemyDamage component and is
        // parented to the current room's parent.
        GameObject splash = Instantiate(exp, transform.position, Quaternion.identity, room.transform.parent);
        splash.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(weapDust);
    }
    /// <summary>
    /// Points room at the hero's next-room object again, so later drops and projectiles are
    /// parented to the new room.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
