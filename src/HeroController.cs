/*
 * Runs a 2D player character in Unity. Update reads the input axes and keys and turns them into
 * calls such as Jump, Roll and Attack. It then advances a set of timer-driven flags (jump boost,
 * roll, attack cycle, hurt stun, freeze, death), and these flags gate one another and the Animator
 * parameters. FixedUpdate moves the transform sideways from the rightM/leftM flags and eases the
 * camera toward a follow object. Health, stamina, armour and debuffs live on the sibling HeroStats
 * component: most actions require stamina above zero before starting and charge it through
 * staminaChange. The damage method chooses between knockback, freezing and death, and an ad
 * cooldown is persisted in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Expects HeroStats, Rigidbody2D, Animator, StatusBarScript and HeroMagic on the same GameObject,
/// because they are fetched with GetComponent in Awake, Start and AttackStop and are never
/// null-checked.
/// </summary>
public class HeroController : MonoBehaviour {
    /// <summary>
    /// cam needs an Animator with a "Shake" bool and an "STR" float for CameraShake, and an
    /// AudioSource is not looked up here; camFollowObject is the point the camera eases toward in
    /// FixedUpdate.
    /// </summary>
    public GameObject cam, camFollowObject;
    private bool camShake;
    /// <summary>
    /// camShakeTimer counts up to camShakeDuration, which CameraShake sets; Update then clears the
    /// Shake bool.
    /// </summary>
    private float camShakeTimer, camShakeDuration;
    public Transform camFollowTransform;
    public bool camFollow, camFollowX, camFollowY;
    /// <summary>
    /// OnG marks a 0.1 s grace window opened by OnGrounding; if the window is not renewed before it
    /// runs out, Update clears OnGround.
    /// </summary>
    public bool OnGround, OnG;
    float OnGroundTimer;
    public float speed;
    /// <summary>
    /// rightM and leftM are held-direction flags; RightMove and LeftMove refuse to set one while
    /// the other is set, so the first direction pressed wins until it is released.
    /// </summary>
    public bool rightM, leftM, RotateLeft;
    public bool JumpAcceleration;
    /// <summary>
    /// JumpAccelerationTime counts how long the upward jump velocity has been held, up to the
    /// inspector limit JumpAccelerationTimer; the high-jump branch of Update reuses the same
    /// counter for its 0.3 s window.
    /// </summary>
    float JumpAccelerationTime;
    public float JumpAccelerationTimer;
    /// <summary>
    /// Set by the double jump and cleared every frame the hero is on the ground, so only one extra
    /// jump is allowed per airtime.
    /// </summary>
    bool Jump_1;
    public bool highJump;
    bool jumpTypeChange;
    /// <summary>
    /// Shared blend value: it drives the "JumpType" float while jumping or high-jumping and the
    /// "DamageTakenFly" float while dead.
    /// </summary>
    float jt;
    public bool kickDown;
    public GameObject kickDownSplash;
    /// <summary>
    /// Grows with fall time during a kick-down, so a longer dive hits harder.
    /// </summary>
    public float kickDownDamage;
    float kickDownTimer;
    public bool UseMagic;
    [Header("АТАКА")]
    public bool attack;
    /// <summary>
    /// attackAnim runs from 0 to 2 at attackSpeed per second; the hit sound and stamina charge fire
    /// once when it crosses 0.7 (0.6 for Spear).
    /// </summary>
    public float attackAnim, attackSpeed, cooldownAttack;
    /// <summary>
    /// Raised together with attack, so the cooldown is measured from the press, not from the end of
    /// the swing.
    /// </summary>
    public bool cooldownAttackBool;
    float cooldownAttackTimer;
    public AttackType type;
    bool attackOneSound;
    public GameObject PistolBullet, PistolBulletEffect;
    public Transform PistolBulletSpawn;
    /// <summary>
    /// Each value maps to an "AttackType" animator float in Update: 1 to 5 in order, and 8 for
    /// Pistol; 0 means no attack.
    /// </summary>
    public enum AttackType {
        Punch,
        Sword,
        Hammer,
        Dagger,
        Spear,
        Pistol
    }
    [Header("СПОСОБНОСТИ")]
    public bool kickDownSkill;
    public bool DoubleJumpSkill, FrostResistanceSkill, HighJumpSkill;
    /// <summary>
    /// High-jump cooldown. While it is set, jump, kick-down, a second high jump and attacks are all
    /// refused; Update clears it after 0.65 s.
    /// </summary>
    public bool HJcd;
    float HJtimer;
    bool HJChange;
    public bool sneak;
    /// <summary>
    /// Short forced crouch after landing from a kick-down or a long hurt stun; Update clears it
    /// after 0.43 s and it blocks jumping and ground walking meanwhile.
    /// </summary>
    bool sneakLock;
    float sneakLockTimer;
    [Header("ПЕРЕКАТ")]
    public bool roll;
    float rollTimer, rollCDTimer, rollCooldown;
    bool rollCD;
    /// <summary>
    /// Signed horizontal speed chosen in Roll and reapplied each frame for the first 0.2 s of the
    /// roll.
    /// </summary>
    float rollVel;
    [Header("ТЕКСТЫ")]
    public Text DamageText;
    public Text PoisonText, BurningText, IceText, LightningText, LaserText, EarthText, PlusDamageText, PlusRuneText, PlusPhysArmText, PlusMagArmText;
    public GameObject worldCanvas;
    [Header("ПРОЧЕЕ")]
    public GameObject coll;
    public bool damageTaken;
    /// <summary>
    /// dmgFly blends "DamageTakenFly" between 0 (grounded hurt pose) and 1 (airborne hurt pose).
    /// </summary>
    float dmgTakenTimer, dmgFly;
    /// <summary>
    /// After a hurt stun ends, damageTakenCD stays set for damageTakenCooldownDuration seconds.
    /// </summary>
    public bool damageTakenCD;
    public float damageTakenCooldownDuration;
    float dmgTakenCdTimer;
    public bool ice;
    public int iceStage;
    private bool iceShake;
    /// <summary>
    /// iceType and iceFor drive a short 0 to 1 to 0 wobble of "DamageTakenType" each time a frozen
    /// hero struggles.
    /// </summary>
    float iceType;
    bool iceFor;
    public bool Dead;
    float deadTimer;
    /// <summary>
    /// Makes sure Time.timeScale is set to zero only once after death.
    /// </summary>
    bool oneD;
    /// <summary>
    /// When set, dead() does nothing, so health can reach zero without ending the game.
    /// </summary>
    public bool UnDead;
    public bool ControlOn;
    public bool damageOnBoss;
    public bool stepCd;
    float stepCdTimer;
    [Header("ЗВУКИ")]
    public AudioClip levelUp;
    public AudioClip helpSound, rollSound, JumpSound, kickDownSound, kickDownLanding, HighJumpSound, landing, waterSplash, equipTake, lootFullItem, plusStats;
    public AudioClip DamageTaken_1, DamageTaken_2, DamageTaken_3, Blood, TINKLE, Bleeding, minusArmor, iceBoulderDestroy, iceShakeSound, PunchSlash, PunchDamage, SwordSlash, SwordDamage, HammerSlash, HammerDamage, DaggerSlash, DaggerDamage, SpearSlash, SpearDamage, PistolShot, FireDamage, IceDamage, LightningDamage, EarthDamage, BloodDamage, LaserDamage, CyclePoison, CycleBleeding, CycleBurning;
    public AudioClip runeExtractorShot;
    public AudioClip tpSound;
    public GameObject runeExtractorMissile;
    public Transform runeExtractorMissileSpawn;
    public GameObject moriatAgr;
    float hor;
    float vert;
    /// <summary>
    /// Edge latches for the axes, so each Off method is called once when the stick or key leaves
    /// full deflection rather than every frame.
    /// </summary>
    bool rST, lST, sST;
    Rigidbody2D rb;
    Animator hAnim;
    HeroStats HS;
    StatusBarScript BAR;

    /// <summary>
    /// Becomes true 0.1 s after the scene starts, so that water-splash effects are not triggered by
    /// the initial placement.
    /// </summary>
    public bool startWatSplash;
    float wtimer;
    /// <summary>
    /// Seconds accumulated toward the 120 s ad cooldown; it is mirrored to PlayerPrefs "adtimer" so
    /// it survives restarts.
    /// </summary>
    public float adTimer;
    public bool adIsReady;
    void Awake() {
        // HeroStats is fetched in Awake rather than Start so that the fields read from it are
        // available early.
        HS = GetComponent<HeroStats>();
        camFollowObject.transform.position = camFollowTransform.position;
        // Snaps both the follow object and the camera onto the target at load, keeping the
        // camera's own z so its depth is unchanged.
        cam.transform.position = new Vector3(camFollowTransform.position.x, camFollowTransform.position.y, cam.transform.position.z);
    }
    // Use this for initialization
    void Start() {
		// Restores normal time, because death freezes the game by setting timeScale to 0.
		Time.timeScale = 1;
        rb = gameObject.GetComponent<Rigidbody2D>();
        hAnim = GetComponent<Animator>();
        BAR = GetComponent<StatusBarScript>();

        if (Advertisement.isSupported) {
            Advertisement.Initialize("YOUR_GAME_ID");
            Debug.Log("INIT");
        }
        if (!Advertisement.isSupported) {
            Debug.Log("NOTSUP"); 
        }
        // The saved ad state is restored only once PlayerPrefs "Prolog" equals 1; otherwise
        // adTimer starts from its inspector value.
        if (PlayerPrefs.HasKey("adtimer") && PlayerPrefs.GetInt("Prolog") == 1) {
            adTimer = PlayerPrefs.GetFloat("adtimer");
            if (PlayerPrefs.GetInt("adrdy") == 0) {
                adIsReady = false;
            }
            // A cooldown that had already elapsed in an earlier session triggers an immediate
            // attempt to show the ad.
            if (PlayerPrefs.GetInt("adrdy") == 1) {
                adIsReady = true;
                adv();
            }
        }
    }
    // Update is called once per frame
    void Update() {
        //реклама
        if (!adIsReady) {
            // The timer is written to PlayerPrefs every frame, but it is only flushed with Save
            // when the cooldown completes.
            adTimer += Time.deltaTime;
            PlayerPrefs.SetFloat("adtimer", adTimer);
            // After 120 s the ad is marked ready and persisted; the ad itself is only shown when
            // adv() runs.
            if (adTimer >= 120f) {
                adIsReady = true;
                adTimer = 0f;             
                PlayerPrefs.SetFloat("adtimer", 0);
                PlayerPrefs.SetInt("adrdy", 1);
                PlayerPrefs.Save();
            }
        }
        //flagwater
        if (!startWatSplash) {
            wtimer += Time.deltaTime;
            if (wtimer >= 0.1) {
                startWatSplash = true;
            }
        }
        // Death animation: on the ground jt falls at 12 per second toward 0, so a landing from jt
        // 1 settles in about 0.08 s; in the air it rises at 10 per second toward 1.
        if (Dead) {
            hAnim.SetFloat("DamageTakenFly", jt);
            if (OnGround) {
                jt -= Time.deltaTime * 12f;
                if(jt <= 0f) {
                    jt = 0f;
                    hAnim.SetFloat("DamageTakenFly", 0f);
                }
                deadTimer += Time.deltaTime;
                // deadTimer only advances while grounded, so a hero dying in mid-air shows the
                // game-over panel 0.5 s after landing and freezes time at 2.25 s.
                if (deadTimer >= 0.5) {
                    HS.canvas.GetComponent<CanvScript>().gameOverObj.SetActive(true);
                }
                if(deadTimer >= 2.25 && !oneD) {
                    Time.timeScale = 0;
                    oneD = true;
                }
            }
            if(!OnGround) {
                jt += Time.deltaTime * 10f;
                if (jt >= 1f) {
                    jt = 1f;
                    hAnim.SetFloat("DamageTakenFly", 1f);
                }
            }
        }
        // stepCd is raised outside this method and clears itself after 0.18 s.
        if (stepCd) {
            stepCdTimer += Time.deltaTime;
            if(stepCdTimer >= 0.18) {
                stepCdTimer = 0f;
                stepCd = false;
            }
        }
        if (OnG) {
            // A jump boost cancels the grace window, so leaving the ground on a jump drops
            // OnGround without waiting.
            if (JumpAcceleration) {
                OnGOff();
            }
            OnGroundTimer += Time.deltaTime;
            
            // With no further OnGrounding call for 0.1 s the hero counts as airborne and the jump
            // blend is reset.
            if (OnGroundTimer >= 0.1) {
                hAnim.SetFloat("JumpType", 0f);
                OnGround = false;
                OnG = false;
                OnGroundTimer = 0f;
            }
        }
        if (camShake) {
            camShakeTimer += Time.deltaTime;
            if (camShakeTimer >= camShakeDuration) {
                cam.GetComponent<Animator>().SetBool("Shake", false);
                camShakeTimer = 0f;
                camShake = false;
            }
        }
        // Grounded idle and sneak poses. Run is chosen further below, so these checks only turn it
        // off; they also clear the double-jump flag.
        if (OnGround && !roll && !damageTaken && !ice && !Dead) {
            if (!sneak && !sneakLock && !rightM && !leftM) {
                hAnim.SetBool("Run", false);
                hAnim.SetBool("Sneak", false);
                hAnim.SetBool("Idle", true);
            }
            if(sneak || sneakLock) {
                hAnim.SetBool("Run", false);
                hAnim.SetBool("Sneak", true);
                hAnim.SetBool("Idle", false);
            }
            hAnim.SetBool("Jump", false);
            Jump_1 = false;
        }
        if(sneakLock && !damageTaken && !ice && !Dead) {
            sneakLockTimer += Time.deltaTime;
            if (sneakLockTimer >= 0.43) {
                sneakLockTimer = 0f;
                sneakLock = false;
            }
        }
        // Airborne pose is forced each frame unless a roll, kick-down, stun, freeze or death owns
        // the animation.
        if (!OnGround && !roll && !kickDown && !damageTaken && !ice && !Dead) {
            hAnim.SetBool("Run", false);
            hAnim.SetBool("Idle", false);
            hAnim.SetBool("Sneak", false);
            hAnim.SetBool("DoubleJump", false);
            hAnim.SetBool("Jump", true);
        }
        //RUNNING
        if (OnGround && !sneakLock && !sneak && !roll && !damageTaken && !ice && !Dead) {
            if (rightM || leftM) {
                hAnim.SetBool("Run", true);
                hAnim.SetBool("Idle", false);
                hAnim.SetBool("Sneak", false);
            }
        }
        //ROLLING
        if (roll) {
            rollTimer += Time.deltaTime;
            if(rollTimer <= 0.2) {
                rb.velocity = new Vector2(rollVel, 0f);
            }
            // At 0.5 s the collider is restored and a 0.1 s cooldown begins, so a new roll is
            // possible about 0.6 s after the last one started.
            if (rollTimer >= 0.5) {
                rollTimer = 0f;
                coll.SetActive(true);
                hAnim.SetBool("Roll", false);
                roll = false;
                rollCD = true;
            }
        }
        if (rollCD) {
            rollCDTimer += Time.deltaTime;
            if(rollCDTimer >= 0.1) {
                rollCD = false;
                rollCDTimer = 0f;
                // A grounded hero is stopped dead when the cooldown ends, removing any leftover
                // roll momentum.
                if (OnGround) {
                    rb.velocity = new Vector2(0f, 0f);
                }
            }
        }
        //lookback
        if (!roll && !kickDown && !damageTaken && !ice && !Dead && !attack && !UseMagic) {
            if (rightM) {
                transform.rotation = Quaternion.Euler(0, 0f, 0);
                RotateLeft = false;
            }
            if (leftM) {
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                RotateLeft = true;
            }
        }
        //JUMP
        if (JumpAcceleration && !kickDown && !sneakLock && !ice && !Dead) {
            if (!HS.bleeding) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 48f);
            } else {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 37f);
            }
            OnGround = false;
            JumpAccelerationTime += Time.deltaTime;
            if (JumpAccelerationTime >= JumpAccelerationTimer) {
                JumpAcceleration = false;
                JumpAccelerationTime = 0;
                jumpTypeChange = true;
            }
        }
        // After the boost, jt fades from 1 to 0 at 5.5 per second (about 0.18 s), and it cuts
        // straight to 0 if an attack or spell starts.
        if(jumpTypeChange && !kickDown) {
            jt -= Time.deltaTime * 5.5f;
            hAnim.SetFloat("JumpType", jt);
            if(jt <= 0f || attack || UseMagic) {
                jumpTypeChange = false;
                hAnim.SetFloat("JumpType", 0f);
            }
        }
        //highjump
        if (highJump) {
            JumpAccelerationTime += Time.deltaTime;
            if(JumpAccelerationTime >= 0.3) {
                JumpAccelerationTime = 0;
                HJChange = true;
                coll.SetActive(true);
                jt = -1f;
                highJump = false;
            }
        }
        // jt climbs from -1 to 0 at 5.5 per second, which takes about 0.18 s.
        if (HJChange) {
            hAnim.SetFloat("JumpType", jt);
            jt += Time.deltaTime * 5.5f;
            if(jt >= 0f) {
                HJChange = false;
                hAnim.SetFloat("JumpType", 0f);
            }
        }
        if(HJcd) {
            HJtimer += Time.deltaTime;
            if(HJtimer >= 0.65) {
                HJtimer = 0;
                HJcd = false;
            }
        }
        //kickDOWN
        if (kickDown) {
            if (!HS.bleeding) {
                rb.velocity = new Vector2(0f, -100f);
            } else {
                rb.velocity = new Vector2(0f, -75f);
            }
            if(OnGround) {
                kickDown = false;
                hAnim.SetBool("KickDown", false);
            }
            kickDownTimer += Time.deltaTime;
            kickDownDamage = (kickDownTimer * 2f) * (HS.MainDamage * 3.5f);
        }
        //Attack
        hAnim.SetFloat("Attack", attackAnim);
        if(attack) {
            hAnim.SetFloat("JumpType", 0f);
            // Bleeding slows the swing by a factor of 1.5: with attackSpeed 4, the hit point 0.7
            // is reached after 0.175 s normally and after about 0.26 s while bleeding.
            if (!HS.bleeding) {
                attackAnim += Time.deltaTime * attackSpeed;
            } else {
                attackAnim += Time.deltaTime * (attackSpeed / 1.5f);
            }

            //punch
            if (type == AttackType.Punch) {
                hAnim.SetFloat("AttackType", 1f);
                if (attackAnim >= 0.7f && !attackOneSound) {
                    play(PunchSlash);
                    attackOneSound = true;
                    HS.staminaChange(-5f, true, 0f);
                }

            }
            //sword
            if (type == AttackType.Sword) {
                hAnim.SetFloat("AttackType", 2f);
                if (attackAnim >= 0.7f && !attackOneSound) {
                    play(SwordSlash);
                    attackOneSound = true;
                    // isEquip_1 selects which weapon slot is active, and the cost is read from
                    // Weapon_1 or Weapon_2 accordingly.
                    if(HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_1.GetComponent<Equipment>().staminaCost, true, 0f);
                    }
                    if(!HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_2.GetComponent<Equipment>().staminaCost, true, 0f);
                    }
                }

            }
            //Hammer
            if (type == AttackType.Hammer) {
                hAnim.SetFloat("AttackType", 3f);
                if (attackAnim >= 0.7f && !attackOneSound) {
                    play(HammerSlash);
                    attackOneSound = true;
                    if (HS.isEquip_1) {
                        // Hammer swings pass -0.15 as the third staminaChange argument, where the
                        // other weapons pass 0.
                        HS.staminaChange(-HS.Weapon_1.GetComponent<Equipment>().staminaCost, true, -0.15f);
                    }
                    if (!HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_2.GetComponent<Equipment>().staminaCost, true, -0.15f);
                    }
                }
            }
            //Dagger
            if (type == AttackType.Dagger) {
                hAnim.SetFloat("AttackType", 4f);
                if (attackAnim >= 0.7f && !attackOneSound) {
                    play(DaggerSlash);
                    attackOneSound = true;
                    if (HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_1.GetComponent<Equipment>().staminaCost, true, 0);
                    }
                    if (!HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_2.GetComponent<Equipment>().staminaCost, true, 0);
                    }
                }
            }
            //Spear
            if (type == AttackType.Spear) {
                hAnim.SetFloat("AttackType", 5f);
                if (attackAnim >= 0.6f && !attackOneSound) {
                    play(SpearSlash);
                    attackOneSound = true;
                    if (HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_1.GetComponent<Equipment>().staminaCost, true, 0);
                    }
                    if (!HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_2.GetComponent<Equipment>().staminaCost, true, 0);
                    }
                }
            }
            //Pistol
            if (type == AttackType.Pistol) {
                hAnim.SetFloat("AttackType", 8f);
                if (attackAnim >= 0.7 && !attackOneSound) {
                    play(PistolShot);
                    // The bullet and its muzzle effect are parented under the parent of Obj_1 on
                    // the next-room LinkToObjects; the bullet gets the hero reference and
                    // HS.damage as it is at the moment of firing.
                    GameObject pistolShot = Instantiate(PistolBullet, PistolBulletSpawn.position, transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    Instantiate(PistolBulletEffect, PistolBulletSpawn.position, transform.rotation, HS.nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    pistolShot.GetComponent<SpellDamage>().hero = gameObject;
                    pistolShot.GetComponent<SpellDamage>().damage = HS.damage;
                    attackOneSound = true;
                    if (HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_1.GetComponent<Equipment>().staminaCost, true, 0);
                    }
                    if (!HS.isEquip_1) {
                        HS.staminaChange(-HS.Weapon_2.GetComponent<Equipment>().staminaCost, true, 0);
                    }
                }
            }
            // The cycle ends at 2, which resets the animator type to 0 and frees the flag; the
            // separate cooldown below may still be running.
            if (attackAnim >= 2f) {
                attackAnim = 0f;
                hAnim.SetFloat("AttackType", 0f);
                attack = false;
            }
        }
        //cooldownAttack
        if (cooldownAttackBool) {
            if (!HS.bleeding) {
                cooldownAttackTimer += Time.deltaTime;
            } else {
                cooldownAttackTimer += Time.deltaTime / 1.5f;
            }
            if (cooldownAttackTimer >= cooldownAttack) {
                cooldownAttackTimer = 0;
                cooldownAttackBool = false;
            }
        }
        //damageTaken
        if (damageTaken && !Dead) {
            hAnim.SetBool("KickDown", false);
            hAnim.SetBool("Roll", false);
            hAnim.SetBool("Run", false);
            hAnim.SetBool("Idle", false);
            hAnim.SetBool("Sneak", false);
            hAnim.SetBool("DoubleJump", false);
            hAnim.SetBool("Jump", false);
            hAnim.SetBool("DamageTaken", true);

            // dmgFly moves at 15 per second toward 0 on the ground or 1 in the air, so the pose
            // switches within about 0.07 s of landing or leaving the ground.
            if (OnGround && dmgFly > 0f) {
                dmgFly -= Time.deltaTime * 15f;
                if (dmgFly < 0f) {
                    dmgFly = 0f;
                }
            }
            if (!OnGround && dmgFly < 1f) {
                dmgFly += Time.deltaTime * 15f;
                if (dmgFly > 1f) {
                    dmgFly = 1f;
                }
            }
            hAnim.SetFloat("DamageTakenFly", dmgFly);



            coll.SetActive(true);
            rollTimer = 0f;
            roll = false;
            rollCD = false;
            rollCDTimer = 0f;
            highJump = false;
            AttackStop();
            kickDown = false;
            JumpOff();
            dmgTakenTimer += Time.deltaTime;
            // The stun ends only once the hero is grounded and at least 0.5 s have passed; a stun
            // that lasted 0.75 s or more also forces a 0.43 s crouch lock.
            if (dmgTakenTimer >= 0.5 && OnGround) {
                if(dmgTakenTimer >= 0.75) {
                    SneakLock();
                }
                damageTakenCD = true;
                hAnim.SetBool("DamageTaken", false);
                damageTaken = false;
                dmgTakenTimer = 0;
            }
        }
        if (damageTakenCD) {
            dmgTakenCdTimer += Time.deltaTime;
            // Ice() starts this timer at -0.75, so a cooldown that follows a freeze lasts 0.75 s
            // longer than the configured duration.
            if (dmgTakenCdTimer >= damageTakenCooldownDuration) {
                dmgTakenCdTimer = 0f;
                damageTakenCD = false;
            }
        }
        //Ice
        if (ice) {
            hAnim.SetBool("KickDown", false);
            hAnim.SetBool("Roll", false);
            hAnim.SetBool("Run", false);
            hAnim.SetBool("Idle", false);
            hAnim.SetBool("Sneak", false);
            hAnim.SetBool("DoubleJump", false);
            hAnim.SetBool("Jump", false);
            hAnim.SetFloat("JumpType", 0f);
            hAnim.SetBool("DamageTaken", true);
            hAnim.SetFloat("DamageTakenFly", 2f);
            sneakLockTimer = 0f;
            sneakLock = false;
            rollTimer = 0f;
            roll = false;
            rollCD = false;
            rollCDTimer = 0f;
            highJump = false;
            AttackStop();
            kickDown = false;
            JumpOff();
        }
        // iceFor first ramps iceType up to 1 at 15 per second, then back down to 0, giving a
        // wobble of roughly 0.13 s per struggle.
        if (iceShake && ice) {
            
            if(iceFor) {
                iceType += Time.deltaTime * 15f;
                if(iceType >= 1f) {
                    iceType = 1f;
                    iceFor = false;
                }
            }
            if(!iceFor) {
                iceType -= Time.deltaTime * 15f;
                if (iceType <= 0f) {
                    iceType = 0f;
                    iceFor = false;
                    iceShake = false;
                }
            }
            hAnim.SetFloat("DamageTakenType", iceType);
        }

        //CONTROL
        if (ControlOn && !Dead) {
            //axises

            // RIGHTMOV
            hor = Input.GetAxis("Horizontal");
            vert = Input.GetAxis("Vertical");
            // While frozen, any fresh direction or face-button press counts as a struggle, in
            // addition to the normal meaning of that button.
            if (Input.GetButtonDown("Horizontal") || Input.GetButtonDown("Vertical") || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton1) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton3)) {
                if (ice) {
                    IceShake();
                }
            }
            // Movement starts only at full deflection (±1), so partial stick tilt does nothing;
            // rST makes sure RightMoveOff is called once when the input drops below 1.
            if(hor >= 1f) {
                rST = true;
                RightMove();
            }
            if(rST && hor < 1f) {
                rST = false;
                RightMoveOff();
            }

            //LEFTMOV
            if (hor <= -1f) {
                lST = true;
                LeftMove();
            }
            if (lST && hor > -1f) {
                lST = false;
                LeftMoveOff();
            }

            //SNEAK
            if (vert <= -1f) {
                sST = true;
                SneakOn();
            }
            if (sST && vert > -1f) {
                sST = false;
                SneakOff();
            }

            //JUMP
            if(Input.GetKeyDown(KeyCode.Keypad1) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space)) {
                Jump();
            }
            // Releasing the jump key ends the boost early, which gives a shorter jump for a tap
            // than for a hold.
            if (Input.GetKeyUp(KeyCode.Keypad1) || Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetKeyUp(KeyCode.Space)) {
                JumpOff();
            }
            //ROLLING
            if(Input.GetKeyDown(KeyCode.Keypad5) || Input.GetKeyDown(KeyCode.JoystickButton3) || Input.GetKeyDown(KeyCode.LeftShift)) {
                Roll();
            }

            //ATTACK
            if (Input.GetKeyDown(KeyCode.Keypad4) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.G)) {
                Attack();
            }
        }
    }
    void FixedUpdate() {

        // Ground walking is suppressed during attacks, spells, sneaking and the crouch lock; the
        // transform is moved directly along the camera's right vector, not through the Rigidbody2D
        // velocity.
        if (!attack && OnGround && !sneak && !sneakLock && ControlOn && !roll && !kickDown && !damageTaken && !ice && !UseMagic) {
            if (rightM) {
                if (!HS.bleeding) {
                    transform.position += cam.transform.right * speed * Time.fixedDeltaTime;
                } else {
                    transform.position += cam.transform.right * (speed / 1.5f) * Time.fixedDeltaTime;
                }
            }
            if (leftM) {
                if (!HS.bleeding) {
                    transform.position -= cam.transform.right * speed * Time.fixedDeltaTime;
                } else {
                    transform.position -= cam.transform.right * (speed / 1.5f) * Time.fixedDeltaTime;
                }
            }
        }
        // Air control is allowed during attacks and spells, unlike on the ground; bleeding divides
        // the speed by 1.5 in both cases.
        if (!OnGround && ControlOn && !roll && !kickDown && !damageTaken && !ice) {
            if (rightM) {
                if (!HS.bleeding) {
                    transform.position += cam.transform.right * speed * Time.fixedDeltaTime;
                } else {
                    transform.position += cam.transform.right * (speed / 1.5f) * Time.fixedDeltaTime;
                }
            }
            if (leftM) {
                if (!HS.bleeding) {
                    transform.position -= cam.transform.right * speed * Time.fixedDeltaTime;
                } else {
                    transform.position -= cam.transform.right * (speed / 1.5f) * Time.fixedDeltaTime;
                }
            }
        }
        //CAMERA
        if (camFollow) {
            camFollowObject.transform.position = camFollowTransform.position;
        }
        // The camera closes 8 × offset per second once it is more than 0.5 away from the target on
        // that axis; with an offset of 2 and a 0.02 s fixed step it moves 0.32 units, and inside
        // the 0.5 dead zone it stays still.
        if (camFollowX) {
            float bufX;
            bufX = cam.transform.position.x - camFollowObject.transform.position.x;
            if (bufX > 0.5f) {
                // The negative sign moves the camera toward the follow object: a positive offset
                // means the camera is ahead on that axis.
                cam.transform.position += cam.transform.right * (-bufX * 8f) * Time.fixedDeltaTime;
            }
            if (bufX < -0.5f) {
                cam.transform.position += cam.transform.right * (-bufX * 8f) * Time.fixedDeltaTime;
            }
        }
        if (camFollowY) {
            float bufY;
            bufY = cam.transform.position.y - camFollowObject.transform.position.y;
            if (bufY > 0.5f) {
                cam.transform.position += cam.transform.up * (-bufY * 8f) * Time.fixedDeltaTime;
            }
            if (bufY < -0.5f) {
                cam.transform.position += cam.transform.up * (-bufY * 8f) * Time.fixedDeltaTime;
            }
        }
    }
    public void RightMove() {
        // Ignored while the opposite direction is held, so pressing both keys keeps the first one.
        if (!leftM) {
            rightM = true;
        }
    }
    public void RightMoveOff() {
        rightM = false;
    }
    public void LeftMove() {
        if (!rightM) {
            leftM = true;
        }
    }
    public void LeftMoveOff() {
        leftM = false;
    }
    //SNEAK
    public void SneakOn() {
        sneak = true;
    }
    public void SneakOff() {
        sneak = false;
    }
    public void SneakLock() {
        // Restarts the 0.43 s lock even if one is already running.
        sneakLock = true;
        sneakLockTimer = 0f;
    }
    /// <summary>
    /// Clears all held-input flags at once; the axis latches in Update remain set until the input
    /// changes.
    /// </summary>
    public void cancelMoveSneak() {
        RightMoveOff();
        LeftMoveOff();
        SneakOff();
    }
    //JUMP
    public void Jump() {
        //kickDown
        if (!OnGround && sneak && kickDownSkill && !roll && !kickDown && !HJcd && !damageTaken && !ice && !Dead) {
            if (HS.stamina > 0f) {
                coll.SetActive(false);
                AttackStop();
                kickDownTimer = 0f;
                kickDownDamage = 0f;
                kickDown = true;
                JumpAcceleration = false;
                JumpAccelerationTime = 0f;
                jumpTypeChange = false;
                jt = 0f;
                hAnim.SetBool("Jump", false);
                hAnim.SetBool("DoubleJump", false);
                hAnim.SetBool("KickDown", true);
                if (!HS.bleeding) {
                    rb.velocity = new Vector2(0f, -100f);
                } else {
                    rb.velocity = new Vector2(0f, -75f);
                }
                // Jumps, kick-downs, rolls and high jumps all cost maxStamina/15 + 12; for
                // maxStamina 150 that is 22. The only check is that stamina is above zero before
                // the charge.
                HS.staminaChange(-((HS.maxStamina / 15) + 12f), true, 0f);

                play(kickDownSound);
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
        //doubleJump
        if (!OnGround && DoubleJumpSkill && !sneakLock && !kickDown && !sneak && !HJcd && !damageTaken && !ice && !Dead) {
            if (HS.stamina > 0f) {
                if (!Jump_1 && !roll) {
                    JumpAcceleration = true;
                    hAnim.SetBool("Sneak", false);
                    // During an attack the double-jump pose and jump blend are left alone, so the
                    // attack animation is not interrupted.
                    if (!attack) {
                        hAnim.SetBool("DoubleJump", true);
                    }
                    hAnim.SetBool("Idle", false);
                    hAnim.SetBool("Jump", true);

                    if (!attack) {
                        hAnim.SetFloat("JumpType", 1f);
                        jt = 1f;
                    }
                    jumpTypeChange = false;
                    Jump_1 = true;
                    if (!HS.bleeding) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 48f);
                    } else {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 37f);
                    }
                    HS.staminaChange(-((HS.maxStamina / 15) + 12f), true, 0f);
                    play(JumpSound);
                }
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
        //normal jump
        if (OnGround && !sneakLock && !roll && !kickDown && !HJcd && !damageTaken && !ice && !Dead) {
            if (HS.stamina > 0f) {
                JumpAcceleration = true;
                jumpTypeChange = false;
                hAnim.SetBool("Idle", false);
                hAnim.SetBool("Jump", true);
                if (!attack) {
                    hAnim.SetFloat("JumpType", 1f);
                    jt = 1f;
                }
                if (!HS.bleeding) {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 48f);
                } else {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 37f);
                }
                HS.staminaChange(-((HS.maxStamina/15) + 12f), true, 0f);
                hAnim.SetBool("Sneak", false);
                play(JumpSound);
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
    }
    /// <summary>
    /// onG reports a landing on solid ground, which spawns the splash and plays the landing sound;
    /// the crouch lock applies whenever OnGround is already set.
    /// </summary>
    public void kickDownOff(bool onG) {
        if (OnGround) {
            SneakLock();
        }
        if (onG) {
            Instantiate(kickDownSplash, transform.position, Quaternion.identity);
            play(kickDownLanding);
        }
        coll.SetActive(true);
        hAnim.SetBool("KickDown", false);
        kickDown = false;
    }
    public void JumpOff() {
        // Only an active boost is ended, so a late key release after the boost has expired does
        // not restart the fade.
        if (JumpAcceleration) {
            JumpAcceleration = false;
            JumpAccelerationTime = 0;
            jumpTypeChange = true;
        }
    }
    //ROLLING
    public void Roll() {
        // Ground dodge roll; it is refused during the post-roll cooldown and while a jump boost is
        // active.
        if (OnGround && !rollCD && !roll && !kickDown && !damageTaken && !ice && !Dead && !JumpAcceleration) {
            if (HS.stamina > 0f) {
                roll = true;
                coll.SetActive(false);
                AttackStop();
                hAnim.SetBool("Idle", false);
                hAnim.SetBool("Jump", false);
                hAnim.SetBool("Sneak", false);
                hAnim.SetBool("Run", false);
                hAnim.SetBool("Roll", true);

                // The roll passes 0.3 as the third staminaChange argument, where jumps pass 0.
                HS.staminaChange(-((HS.maxStamina / 15) + 12f), true, 0.3f);

                if (rightM) {
                    transform.rotation = Quaternion.Euler(0, 0f, 0);
                    RotateLeft = false;
                    if (!HS.bleeding) {
                        rollVel = 55f;
                    } else {
                        rollVel = 44f;
                    }
                }
                if (leftM) {
                    transform.rotation = Quaternion.Euler(0, 180f, 0);
                    RotateLeft = true;
                    if (!HS.bleeding) {
                        rollVel = -55f;
                    } else {
                        rollVel = -44f;
                    }
                }
                // With no direction held, the roll goes the way the hero faces, using RotateLeft.
                if (!leftM && !rightM) {
                    if (!RotateLeft) {
                        if (!HS.bleeding) {
                            rollVel = 55f;
                        } else {
                            rollVel = 44f;
                        }
                    }
                    if (RotateLeft) {
                        if (!HS.bleeding) {
                            rollVel = -55f;
                        } else {
                            rollVel = -44f;
                        }
                    }
                }
                rb.velocity = new Vector2(rollVel, 0f);
                play(rollSound);
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
        // The second branch of Roll is the high jump: airborne, down held and the skill owned. It
        // cancels any jump boost and launches upward at 125 (80 while bleeding).
        if (!OnGround && sneak && HighJumpSkill && !roll && !kickDown && !HJcd && !damageTaken && !ice && !Dead) {
            if (HS.stamina > 0f) {
                AttackStop();
                highJump = true;
                coll.SetActive(false);
                JumpAcceleration = false;
                JumpAccelerationTime = 0f;
                jumpTypeChange = false;
                jt = 0f;
                hAnim.SetFloat("JumpType", -1f);
                hAnim.SetBool("Jump", true);
                hAnim.SetBool("DoubleJump", false);
                HS.staminaChange(-((HS.maxStamina / 15) + 12f), true, 0f);
                // The cooldown starts at launch, so its 0.65 s overlaps the 0.3 s no-collider
                // window handled in Update.
                HJcd = true;
                if (!HS.bleeding) {
                    rb.velocity = new Vector2(0f, 125f);
                } else {
                    rb.velocity = new Vector2(0f, 80f);
                }
                play(HighJumpSound);
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
    }
    /// <summary>
    /// Cancels a roll from outside without the end-of-roll path in Update, so the collider switched
    /// off in Roll is not restored here.
    /// </summary>
    public void RollOff() {
        rollTimer = 0f;
        roll = false;
        rollCD = false;
        rollCDTimer = 0;
        hAnim.SetBool("Roll", false);
        if (OnGround) {
            rb.velocity = new Vector2(0f, 0f);
        }

    }
    //highJump
    public void HighJumpCdReset() {
        HJcd = false;
        HJtimer = 0f;
    }
    //PUNCH
    public void Attack() {
        // Attacks are refused during the cooldown, rolls, kick-downs, the high-jump cooldown,
        // stuns, freezes, death and spellcasting.
        if (!cooldownAttackBool && !roll && !kickDown && !HJcd && !damageTaken && !ice && !Dead && !UseMagic) {
            if (HS.stamina > 0f) {
                attack = true;
                cooldownAttackBool = true;
                attackAnim = 0f;
                attackOneSound = false;
                if (rightM) {
                    transform.rotation = Quaternion.Euler(0, 0f, 0);
                    RotateLeft = false;
                }
                if (leftM) {
                    transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                    RotateLeft = true;
                }
                 if(HS.isEquip_1) {
                    // A dagger paired with a unique dagger rune in the active slot makes each
                    // swing cost percentBloodPunch percent of maxHealth.
                    if(HS.Runes_1 != null && HS.Weapon_1 != null && HS.Weapon_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger && HS.Runes_1.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && HS.Runes_1.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                        float bloodDmg = (HS.maxHealth / 100f) * HS.percentBloodPunch;
                        // The blood cost cannot kill: with maxHealth 200 and percentBloodPunch 5
                        // the cost is 10, so health 8 is set to 1 while health 50 drops to 40; at
                        // 1 or below nothing is taken.
                        if (HS.health - bloodDmg < 1f && HS.health > 1f) {
                            HS.health = 1f;
                            HS.healthChange(0f);
                            Text infT = Instantiate(DamageText, HS.centerHero.position, Quaternion.identity, worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                            infT.text = "-" + Mathf.RoundToInt(bloodDmg);
                            HS.instBlood(0.35f);
                            play(CycleBleeding);
                        }
                        if (HS.health - bloodDmg > 1f) {
                            HS.healthChange(-bloodDmg);
                            Text infT = Instantiate(DamageText, HS.centerHero.position, Quaternion.identity, worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                            infT.text = "-" + Mathf.RoundToInt(bloodDmg);
                            HS.instBlood(0.35f);
                            play(CycleBleeding);
                        }
                        
                    }
                } else {
                     if (HS.Runes_2 != null && HS.Weapon_2 != null && HS.Weapon_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.Dagger && HS.Runes_2.GetComponent<Equipment>().WeaponType == Equipment.weapType.DaggerRune && HS.Runes_2.GetComponent<Equipment>().RuneType == Equipment.runeType.UniqueRune) {
                         float bloodDmg = (HS.maxHealth / 100f) * HS.percentBloodPunch;
                         if (HS.health - bloodDmg < 1f && HS.health > 1f) {
                             HS.health = 1f;
                             HS.healthChange(0f);
                             Text infT = Instantiate(DamageText, HS.centerHero.position, Quaternion.identity, worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                             infT.text = "-" + Mathf.RoundToInt(bloodDmg);
                             HS.instBlood(0.35f);
                             play(CycleBleeding);
                         }
                         if (HS.health - bloodDmg > 1f) {
                             HS.healthChange(-bloodDmg);
                             Text infT = Instantiate(DamageText, HS.centerHero.position, Quaternion.identity, worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                             infT.text = "-" + Mathf.RoundToInt(bloodDmg);
                             HS.instBlood(0.35f);
                             play(CycleBleeding);
                         }
                     }
                 }
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
    }
    /// <summary>
    /// Every action that cancels an attack also turns off magic through HeroMagic.OffMagic.
    /// </summary>
    public void AttackStop() {
        attackOneSound = false;
        attackAnim = 0f;
        hAnim.SetFloat("AttackType", 0f);
        attack = false;
        GetComponent<HeroMagic>().OffMagic();
    }
    /// <summary>
    /// Lets outside code end the attack cooldown early.
    /// </summary>
    public void AttackCooldownReset() {
        cooldownAttackTimer = 0;
        cooldownAttackBool = false;
    }
    public void OnGrounding() {
        // Must be called repeatedly while in contact with the ground, because each call only
        // renews the 0.1 s window checked in Update.
        OnGroundTimer = 0;
        OnG = true;
    }
    public void OnGOff() {
        OnGroundTimer = 0f;
        OnG = false;
    }
    public void contOn(bool t) {
        ControlOn = t;
    }
    public void Ice() {
        // Freezing clears active debuffs first, then starts the ice bar that IceShake wears down.
        HS.DebuffOff(false);
        hAnim.SetFloat("DamageTakenType", 0f);
        ice = true;
        
        // These negative starts lengthen the next stun by 0.6 s and the next post-hit cooldown by
        // 0.75 s.
        dmgTakenTimer = -0.6f;
        dmgTakenCdTimer = -0.75f;
        BAR.iceBarActive();
    }
    public void IceShake() {
        // The timeScale check keeps button presses from counting while time is frozen.
        if (ice && Time.timeScale > 0) {
            if (HS.stamina > 0f) {
                // Each struggle removes 0.125 of the bar, so eight struggles break a full bar;
                // each costs maxStamina/80 + 2 stamina, which is 3.875 for maxStamina 150.
                BAR.barDuration.fillAmount -= 0.125f;
                iceType = 0f;
                iceFor = true;
                iceShake = true;
                HS.staminaChange(-((HS.maxStamina / 80) + 2f), true, 0f);
                play(iceShakeSound);
                if (BAR.barDuration.fillAmount <= 0f) {
                    IceDestroy();
                }
            } else {
                HS.canvas.GetComponent<CanvScript>().StaminaLow();
            }
        }
    }
    public void IceDestroy() {
        // Does nothing unless the hero is frozen, so it can be called on every hit.
        if (ice) {
            hAnim.SetBool("DamageTaken", false);
            BAR.barObject.SetActive(false);
            Instantiate(BAR.iceDestroyEffect, BAR.iceDestroySpawn.position, BAR.iceDestroyEffect.transform.rotation);
            ice = false;
            iceStage = 0;
            iceType = 0f;
            iceFor = true;
            iceShake = false;
            play(iceBoulderDestroy);
        }
    }
    public void damage(float dmg, bool physical, float pX, float pY, bool right, int dmgType, int debuffNumber, float debuffTIME, float debuffDamage) {
        // Resistance is a percentage of the incoming hit: dmg 40 with armorResistance 75 deals 30.
        // The magical branch below mirrors this one, using magResistance.
        if (physical && !Dead && HS.health > 0) {
            float damage = (dmg / 100f) * HS.armorResistance;
            HS.healthChange(-damage);
            Text infT = Instantiate(DamageText, HS.centerHero.position, Quaternion.identity, worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            infT.text = "-" + Mathf.RoundToInt(damage);


            // Any hit cancels a roll, kick-down or jump boost, even when it neither stuns nor
            // freezes.
            rollTimer = 0;
            roll = false;
            rollCD = false;
            rollCDTimer = 0;
            kickDown = false;
            JumpOff();
            damageOnBoss = true;
            // Any debuff other than 1 (freeze), or a hero who is already frozen or
            // frost-resistant, gets knockback and the debuff; an existing freeze is broken by the
            // hit.
            if (debuffNumber != 1 || ice || FrostResistanceSkill) {
                if (ice) {
                    IceDestroy();
                }
                if (OnGround) {
                    dmgFly = 0f;
                } else {
                    dmgFly = 1f;
                }
                hAnim.SetFloat("DamageTakenFly", dmgFly);
                // Knockback tiers depend on maxHealth: below 5% the push is pX and pY divided by
                // 1.5, from 5% to 25% it is the full push with a blood effect, and from 25% up it
                // is 1.5 times the push. With maxHealth 200, a 30-damage hit falls in the middle
                // tier.
                if (damage < (HS.maxHealth / 100f) * 5f) {
                    // right picks the sign of pX, so the hero is pushed to the right when it is
                    // true and to the left otherwise.
                    if (right) {
                        rb.velocity = new Vector2(pX / 1.5f, pY / 1.5f);
                    }
                    if (!right) {
                        rb.velocity = new Vector2(-pX / 1.5f, pY / 1.5f);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 5f && damage < (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(pX, pY);
                    }
                    if (!right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(-pX, pY);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(pX * 1.5f, pY * 1.5f);
                    }
                    if (!right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(-pX * 1.5f, pY * 1.5f);
                    }
                }
                HS.debuff(debuffNumber, debuffTIME, debuffDamage);
                damageTaken = true;
                hAnim.SetBool("DamageTaken", true);
                hAnim.SetFloat("DamageTakenType", dmgType);
            }
            // A freeze hit on a hero not already stunned, without Immunity or frost resistance,
            // freezes instead of knocking back; no damage animation or debuff call happens in this
            // case.
            if (debuffNumber == 1 && !ice && !damageTaken && !HS.Immunity && !FrostResistanceSkill) {
                damageTakenCD = true;
                Ice();
            }
            // With Immunity, a freeze hit gives knockback and the stun but no debuff; if the hero
            // is already stunned, only health is lost.
            if (debuffNumber == 1 && !ice && !damageTaken && HS.Immunity && !FrostResistanceSkill) {
                if (OnGround) {
                    dmgFly = 0f;
                } else {
                    dmgFly = 1f;
                }
                hAnim.SetFloat("DamageTakenFly", dmgFly);
                if (damage < (HS.maxHealth / 100f) * 5f) {
                    if (right) {
                        rb.velocity = new Vector2(pX / 1.5f, pY / 1.5f);
                    }
                    if (!right) {
                        rb.velocity = new Vector2(-pX / 1.5f, pY / 1.5f);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 5f && damage < (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(pX, pY);
                    }
                    if (!right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(-pX, pY);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(pX * 1.5f, pY * 1.5f);
                    }
                    if (!right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(-pX * 1.5f, pY * 1.5f);
                    }
                }
                damageTaken = true;
                hAnim.SetBool("DamageTaken", true);
                hAnim.SetFloat("DamageTakenType", dmgType);
            }

            // The integer Range excludes its upper bound, so one of the three hurt clips is picked
            // with equal chance.
            int photo = Random.Range(1, 4);
            if (photo == 1) {
                play(DamageTaken_1);
            }
            if (photo == 2) {
                play(DamageTaken_2);
            }
            if (photo == 3) {
                play(DamageTaken_3);
            }
        }
        if (!physical && !Dead && HS.health > 0) {
            float damage = (dmg / 100f) * HS.magResistance;
            HS.healthChange(-damage);
            Text infT = Instantiate(DamageText, HS.centerHero.position, Quaternion.identity, worldCanvas.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            infT.text = "-" + Mathf.RoundToInt(damage);


            rollTimer = 0;
            roll = false;
            rollCD = false;
            rollCDTimer = 0f;
            kickDown = false;
            JumpOff();
            damageOnBoss = true;
            if (debuffNumber != 1 || ice || FrostResistanceSkill) {
                if (ice) {
                    IceDestroy();
                }
                if (OnGround) {
                    dmgFly = 0f;
                } else {
                    dmgFly = 1f;
                }
                hAnim.SetFloat("DamageTakenFly", dmgFly);
                if (damage < (HS.maxHealth / 100f) * 5f) {
                    if (right) {
                        rb.velocity = new Vector2(pX / 1.5f, pY / 1.5f);
                    }
                    if (!right) {
                        rb.velocity = new Vector2(-pX / 1.5f, pY / 1.5f);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 5f && damage < (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(pX, pY);
                    }
                    if (!right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(-pX, pY);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(pX * 1.5f, pY * 1.5f);
                    }
                    if (!right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(-pX * 1.5f, pY * 1.5f);
                    }
                }
                HS.debuff(debuffNumber, debuffTIME, debuffDamage);
                damageTaken = true;
                hAnim.SetBool("DamageTaken", true);
                hAnim.SetFloat("DamageTakenType", dmgType);
            }
            if (debuffNumber == 1 && !ice && !damageTaken && !HS.Immunity && !FrostResistanceSkill) {
                damageTakenCD = true;
                Ice();
            }
            if (debuffNumber == 1 && !ice && !damageTaken && HS.Immunity && !FrostResistanceSkill) {
                if (OnGround) {
                    dmgFly = 0f;
                } else {
                    dmgFly = 1f;
                }
                hAnim.SetFloat("DamageTakenFly", dmgFly);
                if (damage < (HS.maxHealth / 100f) * 5f) {
                    if (right) {
                        rb.velocity = new Vector2(pX / 1.5f, pY / 1.5f);
                    }
                    if (!right) {
                        rb.velocity = new Vector2(-pX / 1.5f, pY / 1.5f);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 5f && damage < (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(pX, pY);
                    }
                    if (!right) {
                        HS.instBlood(0.5f);
                        rb.velocity = new Vector2(-pX, pY);
                    }
                }
                if (damage >= (HS.maxHealth / 100f) * 25f) {
                    if (right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(pX * 1.5f, pY * 1.5f);
                    }
                    if (!right) {
                        HS.instBlood(1f);
                        rb.velocity = new Vector2(-pX * 1.5f, pY * 1.5f);
                    }
                }
                damageTaken = true;
                hAnim.SetBool("DamageTaken", true);
                hAnim.SetFloat("DamageTakenType", dmgType);
            }
            int photo = Random.Range(1, 4);
            if (photo == 1) {
                play(DamageTaken_1);
            }
            if (photo == 2) {
                play(DamageTaken_2);
            }
            if (photo == 3) {
                play(DamageTaken_3);
            }
        }
        // Checked after either branch, so any hit that leaves health at or below zero calls dead.
        if (HS.health <= 0) {
            dead(dmgType);
        }
    }
    public void dead(int dmgType) {
        // Death is ignored while UnDead is set, so health can stay at or below zero.
        if (!UnDead) {
            Dead = true;
            play(DamageTaken_1);
            play(DamageTaken_2);
            play(DamageTaken_3);
            play(Bleeding);
            HS.DebuffOff(false);
            HS.instBlood(1.75f);
            hAnim.SetBool("KickDown", false);
            hAnim.SetBool("Roll", false);
            hAnim.SetBool("Run", false);
            hAnim.SetBool("Idle", false);
            hAnim.SetBool("Sneak", false);
            hAnim.SetBool("DoubleJump", false);
            hAnim.SetBool("Jump", false);
            hAnim.SetBool("DamageTaken", false);
            hAnim.SetBool("Dead", true);
            hAnim.SetFloat("DamageTakenType", dmgType);
            // jt is seeded from the current ground state so Update can blend the death pose
            // between grounded and airborne.
            if (OnGround) {
                hAnim.SetFloat("DamageTakenFly", 0f);
                jt = 0f;
            } else {
                hAnim.SetFloat("DamageTakenFly", 1f);
                jt = 1f;
            }

            coll.SetActive(true);
            rollTimer = 0f;
            roll = false;
            ice = false;
            rollCD = false;
            rollCDTimer = 0;
            highJump = false;
            AttackStop();
            kickDown = false;
            JumpOff();
            // Input is turned off and the menus are closed; the game-over panel and the time
            // freeze follow from Update once the body lands.
            HS.saveTime();
            ControlOn = false;
            HS.canvas.GetComponent<CanvScript>().offMenus();
        }
    }

    public void CameraShake(float time, float strength) {
        // Restarts the timer on every call, so a new shake replaces the duration of one already
        // running.
        camShake = true;
        camShakeTimer = 0f;
        camShakeDuration = time;
        cam.GetComponent<Animator>().SetBool("Shake", true);
        cam.GetComponent<Animator>().SetFloat("STR", strength);
    }
    public void play(AudioClip clip) {
        // Sounds play only when PlayerPrefs "Sound" is 1. PlayOneShot on the canvas AudioSource
        // lets clips overlap, as in dead().
        if (PlayerPrefs.GetInt("Sound") == 1) {
            GetComponent<HeroStats>().canvas.GetComponent<AudioSource>().PlayOneShot(clip);
        }

    }
    //runextractor
    public void runeEXTshot() {
        // The missile is spawned facing the hero's rotation and without a parent, and it is handed
        // the moriatAgr object and the hero.
        GameObject missile = Instantiate(runeExtractorMissile, runeExtractorMissileSpawn.position, transform.rotation);
        missile.GetComponent<runeExtractorMissile>().moriatAgr = moriatAgr;
        missile.GetComponent<runeExtractorMissile>().hero = gameObject;
        play(runeExtractorShot);
    }
    public void TPsound() {
        play(tpSound);
    }
    public void adv() {
        if (Advertisement.isSupported) {
            // The ad is shown only when the SDK reports ready and the 120 s cooldown has elapsed.
            // Otherwise adIsReady stays set, so a later call can try again.
            if (Advertisement.IsReady() && adIsReady) {
                Advertisement.Show();
                adIsReady = false;
                adTimer = 0f;
                PlayerPrefs.SetFloat("adtimer", 0);
                PlayerPrefs.SetInt("adrdy", 0);
                PlayerPrefs.Save();
            }
            
            Debug.Log("SUP");
        }
        if (!Advertisement.isSupported) {
            Debug.Log("NO");
        }
    }
}
