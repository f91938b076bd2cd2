/*
 * Drives an elite melee enemy through a loop. Start scales its cooldowns by difficulty. AGR opens
 * the cooldown phase. Update then walks the enemy toward the hero and turns it after a short
 * delay. Once the rolled cooldown has run, it picks a near attack or a rarer long-range one.
 * Attacks run on attackTimer and hand control back to cooldown when they end. DMG and the stun
 * flag on EnemyStats interrupt any phase, and the cooldown restarts once they clear. FixedUpdate
 * applies the walking that matches Update's Run cases. dead runs once to record the kill, unlock
 * bestiary entries, grant experience and maybe drop a trophy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EliteWarCont : MonoBehaviour
{
    /// <summary>
    /// Set by AGR and cleared by dead; attack timers only advance while it is true.
    /// </summary>
    public bool agr;    
    public float speed;    
    /// <summary>
    /// Hero x minus own x, so a positive value means the hero is to the right. It is refreshed
    /// during cooldown, by rot and by DMG, and facing, movement and attack ranges all test it.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y, so a positive value means the hero is above.
    /// </summary>
    public float heightToHero; 
    /// <summary>
    /// Set when the hero is on the side the enemy is not facing; the turn itself waits until
    /// rotateTimer passes 0.4 s.
    /// </summary>
    bool rotateReady;
    /// <summary>
    /// Becomes true at the end of dead, so death is handled once and every behaviour branch stops
    /// afterwards.
    /// </summary>
    bool oneDead;
    float rotateTimer;
    /// <summary>
    /// True when the body is rotated 180° about Y. That rotation also flips transform.right, which
    /// is the direction of walking and of the PUSH lunges.
    /// </summary>
    public bool rotateLeft;
    float attackTimer;
    /// <summary>
    /// attack_1 and attack_2 mark the running attack. The attack choice sets at most one of them,
    /// and DMG and stun clear both.
    /// </summary>
    public bool attack_1;
    public GameObject Slash;
    public Transform SlashSpawn;
    public bool attack_2;
    /// <summary>
    /// Written by EliteWarGround from its Ground trigger contacts.
    /// </summary>
    public bool OnGround;
    float cooldownTimer;
    /// <summary>
    /// Rolled between MinCooldownDuration and MaxCooldownDuration whenever an attack starts or a
    /// hit or stun ends.
    /// </summary>
    float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    /// <summary>
    /// True while the enemy approaches and waits between attacks; FixedUpdate only moves it in this
    /// phase.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Local copy of enStats.stun, used to detect the frame a stun starts and the frame it ends.
    /// </summary>
    bool stun;
    bool dmgTaken;
    float dmgTakenTimer;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// Percent chance, 0 to 100, that a hit passed to DMG interrupts the enemy.
    /// </summary>
    public float dmgChance;
    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip pushSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    public AudioClip deadSoundWeapDust;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;
    public GameObject trophyScript_1;
    public GameObject trophyScript_2;
    public int chanceToDrop;

    EnemyStats enStats;
    /// <summary>
    /// Its parent receives spawned drops and slashes; roomUpdate refreshes it.
    /// </summary>
    GameObject room;
    public GameObject fightZone;
    // Start is called before the first frame update
    void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // The hero's room link is read only once here, so later room changes need roomUpdate.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // Difficulty 1 stretches both cooldown bounds to 130%, e.g. 2 s becomes 2.6 s. Difficulty
        // 3 halves them and lowers dmgChance to 80%, e.g. 50 becomes 40.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 130;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 130;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            MinCooldownDuration = (MinCooldownDuration / 100) * 50;
            MaxCooldownDuration = (MaxCooldownDuration / 100) * 50;
            dmgChance = (dmgChance / 100) * 80;
        }
        // The first cooldown is rolled after scaling, so it uses the adjusted bounds.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame so a kill from any source is handled, while oneDead limits it to one
        // run.
        if (enStats.health<= 0 && !oneDead)
        {            
            dead();            
        }

        // Reacts only on the first frame of a stun. It plays the hit sound and halts a grounded
        // body, leaving an airborne body's velocity as it is.
        if (enStats.stun && !stun)
        {
            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
            if (OnGround)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
            stun = true;
        }
        if (dmgTaken)
        {
            // After dmgTakenDuration seconds of hit reaction, cooldown resumes with a fresh roll.
            // cooldownTimer keeps the head start that DMG gave it.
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
        // While stunned, every frame forces the hurt animation with dType 1 and wipes the attack,
        // cooldown and hit timers, so nothing resumes halfway. Once EnemyStats clears its stun,
        // cooldown restarts from zero with a new roll.
        if (stun)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 1);
            attack_1 = false;
            attack_2 = false;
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

        // Attacks advance only when aggroed, alive and not interrupted. cooldown is false for the
        // whole attack, so the attack and cooldown phases never overlap.
        if (agr && !oneDead && !stun && !dmgTaken)
        {
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                // Attack_1 is raised during a 0.1–0.5 s window and stays on until 3.2 s, when Idle
                // takes over. At 3.7 s the attack ends, cooldown resumes and rot faces the hero.
                // Attack 2 follows the same pattern with 2 s and 2.5 s.
                if ( attackTimer >= 0.1 && attackTimer <= 0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                }
                if (attackTimer >= 3.2)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 3.7)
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
                if (attackTimer >= 2)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 2.5)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
        }
        if (cooldown && !oneDead && !stun)
        {
            // The turn uses rangeToHero from the previous frame, since it is refreshed below. The
            // enemy therefore turns 0.4 s after the hero moves behind it.
            if (rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.4f)
                {
                    rotateReady = false;
                    // If the hero is exactly level in x, neither branch runs and the facing is
                    // kept.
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
            // The turn is armed only when the hero is behind the current facing.
            if (rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            if (rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            
            cooldownTimer += Time.deltaTime;
            // Beyond 14 units the enemy shows Run, or Jump while airborne; FixedUpdate moves it in
            // the same range.
            if (rangeToHero < -14 || rangeToHero > 14)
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

            if (rangeToHero >= -14 && rangeToHero <= 14)
            {
                if (OnGround)
                {
                    // Within 14 units it still runs when the hero is more than 1 below or more
                    // than 4 above; otherwise it idles in place.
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

            // Near attack needs all of these: within 20 units, timer at the rolled duration, hero
            // between 2 below and 4 above, and grounded. Random.Range(1, 5) returns 1 to 4, so
            // attack 1 is picked 3 times in 4 and attack 2 once in 4.
            if (rangeToHero >= -20 && rangeToHero <= 20 && cooldownTimer >= cooldownDuration && heightToHero >-2 && heightToHero <4 && OnGround)
            {
                int attackVariant = Random.Range(1, 5);
                if (attackVariant <= 3)
                {
                    attack_1 = true;
                }
                else
                {
                    attack_2 = true;
                }                    
                // Faces the hero at once, skipping the 0.4 s turn delay, then rolls the next
                // cooldown and clears the movement animations.
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
            // Between 20 and 42 units away, only attack 2 is used, and only after three times the
            // cooldown, e.g. 6 s for a 2 s roll. The height window here is looser, from -3 to 10.
            if ((rangeToHero >= -42 && rangeToHero < -20) || (rangeToHero <= 42 && rangeToHero > 20))
            {
                if (cooldownTimer >= cooldownDuration * 3 && heightToHero > -3 && heightToHero < 10 && OnGround)
                {
                    
                    attack_2 = true;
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
    /// Moves in fixed steps along transform.right, so the facing sets the direction and speed is in
    /// units per second. It mirrors Update's Run cases but does not check OnGround.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken)
        {
            if (rangeToHero < -14 || rangeToHero > 14)
            {
                transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -14 && rangeToHero <= 14)
            {
                if (heightToHero < -1 || heightToHero > 4)
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }
    }

    /// <summary>
    /// Writes 1 under the enemy's key, which EnemyActive checks before activating this enemy again.
    /// It then informs the fight zone, plays the death and punch sounds, clears every animation
    /// flag and stops a grounded body.
    /// </summary>
    void dead()
    {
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
        StopVelocity();
        // Credits the kill and unlocks this enemy's bestiary button, choosing the text by system
        // language as EnemyBestiary does, then grants experience.
        enStats.hero.GetComponent<HeroStats>().kills += 1;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        if (Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Ukrainian ||
            Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        // Random.Range(0, 101) yields 0 to 100, so a drop happens when the roll is at most
        // chanceToDrop; e.g. 30 drops on 31 of 101 rolls. The drop is one of two trophies with
        // even odds, spawned 4 units above the enemy.
        int prbLocal = Random.Range(0, 101);
        if (chanceToDrop >= prbLocal)
        {
            int random = Random.Range(0, 2);
            if (random == 0)
            {
                GameObject drop = Instantiate(trophyObject_1, new Vector2(transform.position.x,transform.position.y +4), Quaternion.identity, room.transform.parent);
                // The pickup gets its item script, and the matching trophy label in the bestiary
                // is unlocked.
                drop.GetComponent<GetEquip>().itemScript = trophyScript_1;
                drop.GetComponent<GetEquip>().Number = 2;
                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian ||
                    Application.systemLanguage == SystemLanguage.Ukrainian ||
                    Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if (random == 1)
            {
                GameObject drop = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y +4), Quaternion.identity, room.transform.parent);
                drop.GetComponent<GetEquip>().itemScript = trophyScript_2;
                drop.GetComponent<GetEquip>().Number = 2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian ||
                    Application.systemLanguage == SystemLanguage.Ukrainian ||
                    Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }
        // oneDead is set last, so Update never re-enters dead. From here on, rot, INST_SLASH and
        // every behaviour branch stop.
        GetComponent<Animator>().SetBool("Dead", true);
        oneDead = true;
    }
    /// <summary>
    /// Only the first call has an effect: it starts the cooldown phase with the enemy facing the
    /// hero. Later calls are ignored.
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
    /// Turns at once to face the hero, without the delayed turn. Does nothing after death, or when
    /// the hero is exactly level in x.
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
    /// Two rolls of 0 to 99 must both pass, one against percent and one against dmgChance; e.g.
    /// percent 50 passes on 51 of 100 rolls. Dead or stunned enemies are skipped. On success it
    /// pushes the body away from the hero by dmgTakenPush, cancels any attack and shows the dType 0
    /// hurt animation.
    /// </summary>
    public void DMG(int percent)
    {
        float prb = Random.Range(0, 100);
        float prbDmg = Random.Range(0, 100);
        if (percent >= prb && dmgChance >= prbDmg && enStats.health > 0 && !enStats.stun)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero>0)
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
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0);
            attack_1 = false;
            attack_2 = false;
            attackTimer = 0;
            cooldown = false;
            // Gives the next cooldown a head start of 40% of the current duration. With 5 s the
            // timer starts at 2 s, so if the reroll gives 4 s, the enemy may attack 2 s after
            // recovering.
            cooldownTimer = cooldownDuration/2.5f;
            dmgTaken = true;
        }
    }
    public void WHOOSHSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }
    /// <summary>
    /// Lunges in the facing direction at 36 units per second and sets vertical velocity to 0; PUSH
    /// below does the same at 138.
    /// </summary>
    public void PUSH_1()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(36, 0);
        }
        if (rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-36, 0);
        }

        enStats.hero.GetComponent<HeroController>().play(pushSound);
    }
    /// <summary>
    /// Spawns the slash hitbox at SlashSpawn and hands it the hero, so its EnemyDamage can play
    /// sounds and spawn effects.
    /// </summary>
    public void INST_SLASH()
    {
        if (!oneDead)
        {
            GameObject slash = Instantiate(Slash, SlashSpawn.position, SlashSpawn.rotation, room.transform.parent);
            slash.GetComponent<EnemyDamage>().hero = enStats.hero;
        }
    }
    public void PUSH()
    {
        if (!rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(138, 0);
        }
        if (rotateLeft)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-138, 0);
        }

        enStats.hero.GetComponent<HeroController>().play(pushSound);
    }
    /// <summary>
    /// Clears velocity only while grounded, so the enemy is not halted in mid-air.
    /// </summary>
    public void StopVelocity()
    {
        if (OnGround)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
    public void DEADWEAPDUST()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSoundWeapDust);
    }
    /// <summary>
    /// Repoints room after the hero changes rooms, so later drops and slashes are parented there.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
