/*
 * Drives a 2D archer enemy through a per-frame state machine of cooldown, run-back, two shot
 * attacks, back-jump, hit reaction, stun and death. Update steps the timers and Animator flags,
 * and FixedUpdate moves the transform from the same flags and the stored offsets to the hero. The
 * public methods let outside code change that state or fire shots: AGR starts combat, DMG may
 * start a hit reaction, BACKJUMPAFT may trigger an evasive jump, and the shot methods spawn
 * arrows. The attack, back-jump and run-back timelines all share attackTimer, so each one resets
 * it to zero when it ends. Sounds play through the hero's HeroController, and spawned arrows and
 * loot are parented under the current room object's parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArcherCont : MonoBehaviour
{
    /// <summary>
    /// Gates the attack, back-jump and run-back logic in Update. AGR is the only method that sets
    /// it to true, and dead sets it back to false.
    /// </summary>
    public bool agr = false;

    public float speed;

    /// <summary>
    /// Hero x minus archer x, so a positive value means the hero is to the right. Update refreshes
    /// it while running back or cooling down, rot, DMG and BACKJUMPAFT also refresh it, and
    /// FixedUpdate reads it to choose movement.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus archer y, so a positive value means the hero is above. It is refreshed only in
    /// the run-back and cooldown branches.
    /// </summary>
    public float heightToHero;

    /// <summary>
    /// Set when the hero is on the side the archer is not facing. Once rotateTimer passes a delay
    /// the archer turns around, so turning lags behind the hero's movement.
    /// </summary>
    bool rotateReady = false;
    float rotateTimer = 0f;
    public bool rotateLeft;

    /// <summary>
    /// Shared by attack_1, attack_2, backJump and runBack. Each of them sets it back to zero when
    /// it ends, and runBack relies on starting from zero.
    /// </summary>
    float attackTimer;
    public bool attack_1;
    public GameObject arrow_1;
    public Transform arrow_1_Spawn;
    
    public bool attack_2;
    public GameObject arrow_2;
    
    public bool backJump;
    public bool runBack;
    /// <summary>
    /// Rolled between 0.8 and 1.75 seconds on the first frame of a run-back.
    /// </summary>
    float runBackDuration;
    public bool OnGround;

    /// <summary>
    /// Counts up toward cooldownDuration. cooldownDuration is re-rolled between the Min and Max
    /// fields at most state changes.
    /// </summary>
    float cooldownTimer;
    float cooldownDuration;
    public float MinCooldownDuration, MaxCooldownDuration;

    public bool cooldown = false;
    bool stun = false;
    bool dmgTaken = false;
    float dmgTakenTimer = 0f;
    public float dmgTakenDuration;
    public float dmgTakenPush;
    /// <summary>
    /// A percentage checked against a 0 to 99 roll in DMG. Together with DMG's percent argument, it
    /// decides whether a hit interrupts the archer.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1,  trophyObject_2, trophyScript_1, trophyScript_2;
    /// <summary>
    /// A percentage checked against a 0 to 100 roll in dead.
    /// </summary>
    public int chanceToDrop;
    
    EnemyStats enStats;
    /// <summary>
    /// Object whose parent receives spawned arrows and loot. It is set in Start and again in
    /// roomUpdate.
    /// </summary>
    GameObject room;

    /// <summary>
    /// Set at the end of dead. It stops every later branch and keeps dead from running twice.
    /// </summary>
    bool oneDead = false;

    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip stringSound;
    public AudioClip ShotSound;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    private void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // Takes Obj_1 of the hero's nextRoomObjects link as the room, so it depends on the hero's
        // stats being set up before this Start runs.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

        // A stored "Diff" of 1 lengthens cooldowns to 130 percent, for example a Min of 2 becomes
        // 2.6. A value of 3 halves them (2 becomes 1) and cuts dmgChance to 80 percent. Any other
        // value leaves the fields unchanged.
        if (PlayerPrefs.GetInt("Diff") == 1) 
        {
            MinCooldownDuration = MinCooldownDuration / 100f * 130f;
            MaxCooldownDuration = MaxCooldownDuration / 100f * 130f;
        }
        if (PlayerPrefs.GetInt("Diff") == 3) 
        {
            MinCooldownDuration = MinCooldownDuration / 100f * 50f;
            MaxCooldownDuration = MaxCooldownDuration / 100f * 50f;
            dmgChance = dmgChance / 100f * 80f;
        }
        // Rolled after the scaling, so the first wait already uses the adjusted bounds.
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    void Update()
    {
        #region Death

            // Checked first each frame. Once dead sets oneDead, every later branch in this frame
            // and after it is skipped.
            if (enStats.health <= 0 && !oneDead) 
            {
                dead();
            }

        #endregion

        #region Stun
        
            // Entered once per stun. The stun flag itself comes from EnemyStats, and the local
            // stun copy tracks whether the archer has already reacted to it.
            if (enStats.stun && !stun && !oneDead) 
            {
                enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
                if (OnGround) 
                {
                   // Velocity is zeroed only on the ground, so an archer stunned in the air keeps
                   // its momentum.
                   GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                }
                stun = true;
            }

            // Counts the hit reaction started by DMG. After dmgTakenDuration it rolls 1 to 100: 55
            // or less, a 55 percent chance, means a back-jump, otherwise it returns to cooldown.
            // cooldownTimer keeps the head start DMG gave it.
            if (dmgTaken && !oneDead) 
            {
                dmgTakenTimer += Time.deltaTime;

                if (dmgTakenTimer >= dmgTakenDuration) 
                {
                    dmgTakenTimer = 0f;
                    dmgTaken = false;
                    GetComponent<Animator>().SetBool("DmgTaken", false);
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                    int r = Random.Range(1, 101);
                    if (r <= 55)
                    {
                        BackJump();
                    }
                    else
                    {
                        cooldown = true;
                    }
                }
            }

            // While stunned, every action flag and timer is cleared on each frame, so no state can
            // resume from partial progress when the stun ends.
            if (stun && !oneDead)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetFloat("RunType", 0f);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("BackJump", false);
                GetComponent<Animator>().SetBool("DmgTaken", true);
                GetComponent<Animator>().SetFloat("dType", 1f);

                attack_1 = false;
                attack_2 = false;
                backJump = false;
                attackTimer = 0f;
                cooldown = false;
                cooldownTimer = 0;
                runBack = false;
                dmgTaken = false;
                dmgTakenTimer = 0;

                // When EnemyStats clears its stun, the archer leaves the stun. A roll of 80 or
                // less, an 80 percent chance, means a back-jump, otherwise it returns to cooldown
                // with a fresh duration.
                if (!enStats.stun) 
                {
                    GetComponent<Animator>().SetBool("DmgTaken", false);
                    stun = false;
                    cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);

                    int r = Random.Range(1, 101);
                    if (r <= 80)
                    {
                        BackJump();
                    }
                    else
                    {
                        cooldown = true;
                    }
                }
            }

        #endregion

        // Actions run only when the archer is aggressive, alive, not stunned and not in a hit
        // reaction. The cooldown block below checks only death and stun.
        if (agr && !oneDead && !stun && !dmgTaken) 
        {
            #region Attack 1 

                // Timeline of the first attack. From 0.1 to 0.5 s it requests the attack
                // animation, from 1.95 s it goes back to idle, and at 2.1 s it ends, enters
                // cooldown and faces the hero again.
                if (attack_1) 
                {
                   attackTimer += Time.deltaTime;

                   if (attackTimer >= 0.1f && attackTimer <= 0.5f) 
                   {
                       GetComponent<Animator>().SetBool("Idle", false);
                       GetComponent<Animator>().SetBool("Attack_1", true);
                   }

                   if (attackTimer >= 1.95f) 
                   {
                       GetComponent<Animator>().SetBool("Attack_1", false);
                       GetComponent<Animator>().SetBool("Idle", true);
                   }

                   if (attackTimer >= 2.1f) 
                   {
                       attackTimer = 0f;
                       attack_1 = false;
                       cooldown = true;
                       rot();
                   }
                }

            #endregion

            #region Attack 2

                // Same timeline for the second attack with slightly shorter marks: idle from 1.9 s
                // and the end at 2.05 s.
                if (attack_2) 
                {
                   attackTimer += Time.deltaTime;

                   if (attackTimer >= 0.1f && attackTimer <= 0.5f) 
                   {
                       GetComponent<Animator>().SetBool("Idle", false);
                       GetComponent<Animator>().SetBool("Attack_2", true);
                   }

                   if (attackTimer >= 1.9f) 
                   {
                       GetComponent<Animator>().SetBool("Attack_2", false);
                       GetComponent<Animator>().SetBool("Idle", true);
                   }

                   if (attackTimer >= 2.05f) 
                   {
                       attackTimer = 0f;
                       attack_2 = false;
                       cooldown = true;
                       rot();
                   }
                }

            #endregion

            #region BackJump

                // Ends the back-jump at least 0.15 s after it starts, on the first frame the
                // archer is on the ground. It then stops horizontal and vertical motion and rolls
                // 1 to 100: 60 or less starts attack_1, otherwise cooldown.
                if (backJump) 
                {
                   attackTimer += Time.deltaTime;

                   if (attackTimer >= 0.15f && OnGround) 
                   {
                       GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                       attackTimer = 0f;
                       cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                       backJump = false;
                       GetComponent<Animator>().SetBool("BackJump", false);

                       int r = Random.Range(1, 101);

                       if (r <= 60)
                       {
                           attack_1 = true;
                           GetComponent<Animator>().SetBool("Idle", true);
                       }
                       else
                       {
                           cooldown = true;
                       }
                   }
                }

            #endregion

            #region Run

                // Run-back: the archer faces the hero while FixedUpdate moves it backwards, away
                // from where it faces.
                if (runBack) 
                {
                    // attackTimer is zero only on the first frame, so the duration is rolled once
                    // per run-back.
                    if (attackTimer <= 0) 
                    {
                        runBackDuration = Random.Range(0.8f, 1.75f);
                    }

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
                    GetComponent<Animator>().SetFloat("RunType", 1f);

                    // A pending turn completes after more than 0.2 s here, half the cooldown
                    // delay. If rangeToHero is exactly zero, the facing does not change.
                    if (rotateReady) 
                    {
                        rotateTimer += Time.deltaTime;

                        if (rotateTimer > 0.2f) 
                        {
                            rotateReady = false;

                            if (rangeToHero > 0f) 
                            {
                                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                                rotateLeft = false;
                            }

                            if (rangeToHero < 0f) 
                            {
                                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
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

                    attackTimer += Time.deltaTime;

                   // When the run-back time is up, the archer must be grounded and the hero
                   // between 2 below and 4 above. Then within 20 units it fires attack_1, between
                   // 20 and 40 it rolls 1 to 5, where 1 or 2 means attack_1 (2 in 5) and 3 to 5
                   // means attack_2 (3 in 5), and beyond 40 it enters cooldown.
                   if (attackTimer >= runBackDuration) 
                   {
                       if (OnGround && heightToHero > -2f && heightToHero < 4f && OnGround)
                       {
                           if (rangeToHero >= -20f && rangeToHero <= 20f)
                           {
                                attack_1 = true;
                           } 
                            
                            if ((rangeToHero >= -40f && rangeToHero < -20f) || (rangeToHero <= 40f && rangeToHero > 20f))
                            {
                                int r = Random.Range(1, 6);
                                if (r == 1 || r == 2)
                                {
                                    attack_1 = true;
                                } 
                                
                                if (r >= 3)
                                {
                                    attack_2 = true;
                                }
                            }

                           if (rangeToHero < -40f || rangeToHero > 40f) 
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
                       GetComponent<Animator>().SetBool("Jump", false);
                       attackTimer = 0f;
                       runBack = false;
                       // Facing and the cooldown roll are refreshed here for whichever state comes
                       // next.
                       rot();
                       cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                   }
                }

            #endregion
        }

        // Cooldown: the archer tracks the hero with a 0.4 s turn delay, sets run or idle
        // animations that match FixedUpdate's movement, and waits for cooldownTimer before
        // choosing an action.
        if (cooldown && !oneDead && !stun) 
        {
            GetComponent<Animator>().SetFloat("RunType", 0f);

            if (rotateReady) 
            {
                rotateTimer += Time.deltaTime;

                if (rotateTimer > 0.4f) 
                {
                    rotateReady = false;

                    if (rangeToHero > 0f) 
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        rotateLeft = false;
                    }

                    if (rangeToHero < 0f) 
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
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

            // More than 24 units away, the archer runs toward the hero, or shows the jump
            // animation when airborne.
            if (rangeToHero < -24f || rangeToHero > 24f)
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

            if (rangeToHero >= -24f && rangeToHero <= 24f) 
            {
                if (OnGround) 
                {
                    // Within 24 units, it still runs if the hero is more than 1 below or more than
                    // 4 above. Otherwise it stands idle.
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

                if(!OnGround)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
            }

            // Close range, 20 units or less: once the full cooldown has passed with the hero at a
            // usable height and the archer grounded, it rolls 1 to 3. A 1 or 2 starts attack_1 (2
            // in 3) and a 3 starts a run-back.
            if (rangeToHero >= -20f && rangeToHero <= 20f && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4f && OnGround) 
            {
                int r = Random.Range(1, 4);

                if (r <= 2) 
                {
                    attack_1 = true;
                }

                if (r == 3) 
                {
                    runBack = true;
                }
                
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0f;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }

            // Middle band, from -45 to -20 or from 20 to 40: this needs 1.5 times the cooldown,
            // for example 3 s for a 2 s roll. It then picks attack_1 on 1 or 2 and attack_2 on 3
            // to 5 of a 1 to 5 roll. Between 20 and 24 units the archer stands idle while it waits
            // for this.
            if (((rangeToHero >= -45f && rangeToHero < -20f) || (rangeToHero <= 40f && rangeToHero > 20f)) && cooldownTimer >= cooldownDuration * 1.5f && heightToHero > -2f && heightToHero < 4f && OnGround)
            {
            int r = Random.Range(1, 6);

                if (r == 1 || r == 2) 
                {
                    attack_1 = true;
                }

                if (r >= 3) 
                {
                    attack_2 = true;
                }
                
                rot();
                cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
                cooldown = false;
                cooldownTimer = 0f;
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
            }
        }
    }

    /// <summary>
    /// Moves the transform directly rather than through the Rigidbody2D. It uses the offsets last
    /// stored by Update, so it uses the same distance rules as the cooldown animations.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead && cooldown && !stun && !dmgTaken) 
        {
            if (rangeToHero < -24f || rangeToHero > 24f)
            {
               // A yaw of 180 flips transform.right to point at negative x, so positive speed
               // always moves toward the facing side.
               transform.position += transform.right * speed * Time.fixedDeltaTime;
            }

            if (rangeToHero >= -24f && rangeToHero <= 24f) 
            {
                if (heightToHero < -1f || heightToHero > 4f) 
                {
                    transform.position += transform.right * speed * Time.fixedDeltaTime;
                }
            }
        }  
        
        if (!oneDead && runBack && !stun && !dmgTaken) 
        {
            // Negative speed moves away from the facing side, and during a run-back the archer
            // faces the hero.
            transform.position += transform.right * -speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Runs once on death. It saves the enemy's key, notifies the fight zone, plays sounds, clears
    /// the animator, credits the hero with a kill and experience, unlocks the bestiary entry and
    /// may drop loot.
    /// </summary>
    void dead() 
    {
        // Stores 1 under this enemy's key in PlayerPrefs, so other code can read that this enemy
        // has been killed.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);

        if (fightZone != null) 
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }

        agr = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetFloat("RunType", 0f);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("BackJump", false);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        
        enStats.hero.GetComponent<HeroStats>().kills++;

        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        
        // Russian, Ukrainian and Belarusian system languages get stateText, and every other
        // language gets EngStateText.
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
        
        // r is in 0 to 100, so a chanceToDrop of 30 drops on 31 of 101 outcomes. A value of 100 or
        // more always drops, and a negative value never does.
        int r = Random.Range(0, 101);
        if (chanceToDrop >= r) 
        {
            // The integer overload excludes the upper bound, so l is 0 or 1, with an even chance
            // of either trophy.
            int l = Random.Range(0, 2);

                if (l == 0) 
                {
                    // Spawns the trophy 4 units above the archer and under the room's parent, then
                    // links its item script and marks its trophy line as known.
                    GameObject loot = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);

                    loot.GetComponent<GetEquip>().itemScript = trophyScript_1;
                    loot.GetComponent<GetEquip>().Number = 2;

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

                if (l == 1) 
                {  
                    GameObject loot = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);

                    loot.GetComponent<GetEquip>().itemScript = trophyScript_2;
                    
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

        GetComponent<Animator>().SetBool("Dead", true);
        // Set last, so all the work above happens before any other branch sees the archer as dead.
        oneDead = true;
    }

    /// <summary>
    /// Has an effect only on the first call. It starts combat in cooldown and turns the archer to
    /// face the hero at once.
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
    /// Turns the archer immediately to face the hero, without the delay that rotateReady uses. With
    /// a zero offset the facing is left unchanged.
    /// </summary>
    void rot() 
    {
        if (!oneDead) 
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (rangeToHero > 0f) 
            {
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                rotateLeft = false;
            }

            if (rangeToHero < 0f) 
            {
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                rotateLeft = true;
            }
        }
    }

    /// <summary>
    /// Jumps away from the hero. After rot, facing right means the hero is to the right, so the
    /// velocity of -57 by 24 carries the archer left, and the mirror case goes right.
    /// </summary>
    void BackJump() 
    {   
        rot();
        if (!rotateLeft) 
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-57f, 24f);
        }

        if (rotateLeft) 
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(57f, 24f);
        }
        
        backJump = true;
        enStats.hero.GetComponent<HeroController>().play(jumpSound);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("BackJump", true);
        cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
    }

    /// <summary>
    /// On a 45 percent roll, this cancels any attack, run-back or cooldown and starts a back-jump
    /// if the hero is within 14 units horizontally and grounded. Only the horizontal offset is
    /// refreshed here, and the height test uses the last stored heightToHero.
    /// </summary>
    public void BACKJUMPAFT() 
    {
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

        if (rangeToHero >= -14f && rangeToHero <= 14f && heightToHero > -8f && heightToHero < 20f && OnGround) 
        {
            int r = Random.Range(1, 101);
            if (r <= 45)
            {
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Jump", false);
                attack_1 = false;
                attack_2 = false;
                attackTimer = 0f;
                runBack = false;
                cooldown = false;
                BackJump();
            }
        }
    }

    /// <summary>
    /// Both rolls come from the integer overload, so they fall in 0 to 99. A percent of 100 always
    /// passes the first roll, and a dmgChance of 0 passes the second only on a roll of 0. A hit
    /// that passes both pushes the archer away from the hero and starts the hit reaction that
    /// Update times.
    /// </summary>
    public void DMG(int percent) 
    {
        float r = Random.Range(0, 100);
        float r2 = Random.Range(0, 100);

        if (percent >= r && dmgChance >= r2 && enStats.health > 0f && !enStats.stun) 
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            // If the offset is exactly zero, neither push applies and the velocity is left as it
            // was.
            if (rangeToHero > 0f) 
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0f);
            }

            if (rangeToHero < 0f) 
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0f);
            }

            enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetFloat("RunType", 0f);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("BackJump", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            GetComponent<Animator>().SetFloat("dType", 0f);

            attack_1 = false;
            attack_2 = false;
            backJump = false;
            attackTimer = 0f;
            runBack = false;
            cooldown = false;
            // Gives the next cooldown a head start of 40 percent. For example, a 2 s duration
            // starts the timer at 0.8 s.
            cooldownTimer = cooldownDuration / 2.5f;

            dmgTaken = true;
        }
    }

    /// <summary>
    /// Plays the string sound through the hero's HeroController.
    /// </summary>
    public void STRINGSOUND() 
    {
        enStats.hero.GetComponent<HeroController>().play(stringSound);
    }

    /// <summary>
    /// Spawns arrow_1 at the spawn point with the archer's rotation, so it inherits the facing, and
    /// tells its damage component which hero to hit.
    /// </summary>
    public void ATTACK_1_SHOT() 
    {
        GameObject arrow = Instantiate(arrow_1, arrow_1_Spawn.position, transform.rotation, room.transform.parent);

        arrow.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(ShotSound);
    }
    /// <summary>
    /// arrow_2 also uses arrow_1_Spawn. Its rotation is replaced with a 50 degree tilt, mirrored by
    /// a 180 yaw when the archer faces left.
    /// </summary>
    public void ATTACK_2_SHOT() 
    {
        GameObject arrow = Instantiate(arrow_2, arrow_1_Spawn.position, transform.rotation, room.transform.parent);

        if (!rotateLeft) 
        {
            arrow.transform.rotation = Quaternion.Euler(0f, 0f, 50f);
        }
        else
        {
            arrow.transform.rotation = Quaternion.Euler(0f, 180f, 50f);
        }

        // The second projectile holds three linked objects, each with its own damage component,
        // and each needs the hero reference.
        arrow.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = enStats.hero;
        arrow.GetComponent<LinkToObjects>().Obj_2.GetComponent<EnemyDamage>().hero = enStats.hero;
        arrow.GetComponent<LinkToObjects>().Obj_3.GetComponent<EnemyDamage>().hero = enStats.hero;
        enStats.hero.GetComponent<HeroController>().play(ShotSound);
    }

    /// <summary>
    /// Re-reads the room object from the hero's current nextRoomObjects, so later spawns go under
    /// the new room's parent.
    /// </summary>
    public void roomUpdate() 
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
