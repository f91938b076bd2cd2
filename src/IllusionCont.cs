/*
 * Runs a three-phase boss fight (fire, ice, lightning) that starts when AGR or BR_AGR is called
 * after Start has read EnemyStats. Each phase change is driven by a pending flag: Update counts
 * attackTimer to one second, then swaps the active objects and spawners, recolors Decor, refills
 * health to one third of max and reopens the cast. When health reaches zero, Update queues the
 * next phase flag; in stage 3 it ends the fight through dead() or BRdead(), chosen by BossRush.
 * Between phases, stagger counts hits during an open cast to interrupt it, and dmgAnimStop reopens
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class IllusionCont : MonoBehaviour
{
    /// <summary>
    /// Set by AGR or BR_AGR and cleared on death; phase transitions and CAST polling in Update run
    /// only while it is true.
    /// </summary>
    public bool agr;

    public float rangeToHero;

    /// <summary>
    /// One third of max health, read once in Start; every phase starts from this value for both
    /// health and maxHealth.
    /// </summary>
    private float healthForStage;

    /// <summary>
    /// 0 until the fire phase lands, then 1, 2 or 3; it picks which defeat branch runs in Update
    /// and which spawner stagger resets.
    /// </summary>
    public int stage;

    /// <summary>
    /// Pending-transition flags: while one is set, Update counts attackTimer toward one second
    /// before starting that phase, and stagger is ignored.
    /// </summary>
    public bool fireIllusion;
    public bool iceIllusion;
    public bool lightningIllusion;
    /// <summary>
    /// Set on the final defeat; handled outside the agr check because dead and BRdead clear agr
    /// first.
    /// </summary>
    public bool end;
    /// <summary>
    /// One-second countdown shared by every pending flag and by end; each handler resets it to 0
    /// when it fires.
    /// </summary>
    public float attackTimer;

    public Transform centerArea;

    public GameObject Lattice;
    public GameObject WhiteBack;

    public GameObject FireObj;
    public GameObject IceObj;
    public GameObject LightningObj;

    public GameObject fireMissileSpawner;
    public GameObject iceMissileSpawner;
    public GameObject LightningMissileSpawner;

    public GameObject castObj;
    public GameObject deadZ;
    public GameObject WhiteBlack_2;
    /// <summary>
    /// True while a cast is open; CAST consumes it, and stagger only counts damage while it is
    /// true.
    /// </summary>
    public bool cast;

    /// <summary>
    /// Accumulated stagger damage, cleared when it reaches 239 and on every phase loss.
    /// </summary>
    private int stg;

    public AudioClip latticeCycle;
    /// <summary>
    /// With these defaults the lattice sound plays four times, about every 0.12 s, then stops.
    /// </summary>
    public float lattSoundCycle = 0.12f;
    public int lattNumberSounds = 4;
    public GameObject trans_1;
    public GameObject trans_2;

    private bool lattOpen;
    private float lattTimer;
    private int lattNumber;

    public GameObject healthBarObj;

    private EnemyStats enStats;

    public GameObject plotObject;
    public GameObject bossRoom;
    public GameObject bossRoomParent;

    private bool oneDead;

    public GameObject[] Decor;      //Декор в том порядке, как он идёт в объекте
    /// <summary>
    /// Decor needs at least 17 entries: indexes 0–10, 15 and 16 take color 1, 11 takes color 2, 12
    /// and 13 take color 3, and 14 is a UI Image taking color 4.
    /// </summary>
    public Color FireColor_1;
    public Color FireColor_2;
    public Color FireColor_3;
    public Color FireColor_4;
    public Color IceColor_1;
    public Color IceColor_2;
    public Color IceColor_3;
    public Color IceColor_4;
    public Color LightningColor_1;
    public Color LightningColor_2;
    public Color LightningColor_3;
    public Color LightningColor_4;
    public Color defaultColor_1;
    public Color defaultColor_2;
    public Color defaultColor_3;
    [Header("ЗВУКИ")]
    public AudioClip tpSound;
    public AudioClip switchSound;
    public AudioClip deadSound;

    public GameObject afterBossMusicTrigger;
    public AudioClip BossMusic;
    /// <summary>
    /// When true, the stage-3 defeat goes to BRdead instead of dead.
    /// </summary>
    public bool BossRush;
    public GameObject BossRushScript;
    

    private void Start()
    {
        enStats = GetComponent<EnemyStats>();
        // ngPlusHealth is called before dividing, so each third reflects the adjusted max health;
        // a max of 900 gives 300 per phase.
        enStats.ngPlusHealth();
        healthForStage = enStats.maxHealth / 3;
    }

    private void Update()
    {
        #region lattice cycle sound

        // Plays latticeCycle lattNumberSounds times, one per lattSoundCycle seconds, after AGR or
        // dead opens it.
        if (lattOpen)
        {
            lattTimer += Time.deltaTime;

            if (lattTimer >= lattSoundCycle)
            {
                enStats.hero.GetComponent<HeroController>().play(latticeCycle);

                lattTimer = 0;

                lattNumber++;

                if (lattNumber >= lattNumberSounds)
                {
                    lattTimer = 0;
                    lattNumber = 0;
                    lattOpen = false;
                }
            }
        }
        #endregion

        #region PHASE STAGE LOGIC
        // Stage 1 lost: queues the ice phase. Physics, health bar and cast are shut off and stg is
        // cleared, so no stagger fires during the wait. The !iceIllusion check stops this from
        // rerunning every frame while health stays at or below zero until the ice block refills
        // it.
        if (enStats.health <= 0 && !oneDead && stage == 1 && !iceIllusion)
        {
            iceIllusion = true;
            GetComponent<Rigidbody2D>().simulated = false;
            WhiteBack.GetComponent<Animator>().SetBool("On", true);
            enStats.hero.GetComponent<HeroController>().play(switchSound);
            fireMissileSpawner.SetActive(false);
            healthBarObj.SetActive(false);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            castObj.GetComponent<Animator>().SetBool("On", false);
            stg = 0;
            cast = false;
        }

        // Same as the stage-1 loss, queuing the lightning phase; !lightningIllusion keeps it from
        // repeating during the one-second wait.
        if (enStats.health <= 0 && !oneDead && stage == 2 && !lightningIllusion)
        {
            lightningIllusion = true;
            GetComponent<Rigidbody2D>().simulated = false;
            WhiteBack.GetComponent<Animator>().SetBool("On", true);
            enStats.hero.GetComponent<HeroController>().play(switchSound);
            iceMissileSpawner.SetActive(false);
            healthBarObj.SetActive(false);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("DmgTaken", true);
            castObj.GetComponent<Animator>().SetBool("On", false);
            stg = 0;
            cast = false;
        }

        // Stage 3 has no pending flag; it runs once because dead and BRdead set oneDead.
        if (enStats.health <= 0 && !oneDead && stage == 3)
        {
            LightningMissileSpawner.SetActive(false);
            end = true;
            WhiteBack.GetComponent<Animator>().SetBool("On", true);
            castObj.GetComponent<Animator>().SetBool("On", false);
            cast = false;
            if (!BossRush)
            {
                dead();
            }
            else
            {
                BRdead();
            }
        }
        #endregion

        if (agr && !oneDead)
        {
            // CAST is requested whenever castObj's PlotObject reports EnabledFalseIfTrue, but CAST
            // itself does nothing unless cast is open.
            if (castObj.GetComponent<PlotObject>().EnabledFalseIfTrue)
            {
                CAST();
            }

            // Fire phase start: the boss appears 8 units above centerArea. Health is not refilled
            // here because AGR or BR_AGR already set it.
            if (fireIllusion)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 1)
                {
                    WhiteBack.GetComponent<Animator>().SetBool("On", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    transform.position = new Vector2(centerArea.position.x, centerArea.position.y + 8);
                    FireObj.SetActive(true);
                    fireMissileSpawner.SetActive(true);
                    healthBarObj.SetActive(true);
                    GetComponent<Rigidbody2D>().simulated = true;
                    stage = 1;
                    // The camera's AudioSource is switched off and back on around the clip change
                    // so BossMusic replaces the current clip.
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = BossMusic;
                    enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
                    attackTimer = 0;
                    enStats.hero.GetComponent<HeroController>().play(tpSound);
                    #region fire decor color
                    Decor[0].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[1].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[2].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[3].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[4].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[5].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[6].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[7].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[8].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[9].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[10].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[15].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[16].GetComponent<SpriteRenderer>().color = FireColor_1;
                    Decor[11].GetComponent<SpriteRenderer>().color = FireColor_2;
                    Decor[12].GetComponent<SpriteRenderer>().color = FireColor_3;
                    Decor[13].GetComponent<SpriteRenderer>().color = FireColor_3;
                    Decor[14].GetComponent<Image>().color = FireColor_4;
                    #endregion
                    castObj.GetComponent<Animator>().SetBool("On", true);
                    cast = true;
                    fireIllusion = false;
                    // instHealthBar is called after health is set, so the bar shows the current
                    // phase's third.
                    enStats.instHealthBar();
                }
            }

            // Ice phase start: position is kept, and health is refilled only here, one second
            // after the loss.
            if (iceIllusion)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 1)
                {
                    WhiteBack.GetComponent<Animator>().SetBool("On", false);
                    FireObj.SetActive(false);
                    iceMissileSpawner.SetActive(true);
                    IceObj.SetActive(true);
                    stage = 2;
                    attackTimer = 0;
                    // Speed is set back to 1 before the cast reopens.
                    castObj.GetComponent<Animator>().SetFloat("Speed", 1);
                    #region ice decor color
                    Decor[0].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[1].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[2].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[3].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[4].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[5].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[6].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[7].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[8].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[9].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[10].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[15].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[16].GetComponent<SpriteRenderer>().color = IceColor_1;
                    Decor[11].GetComponent<SpriteRenderer>().color = IceColor_2;
                    Decor[12].GetComponent<SpriteRenderer>().color = IceColor_3;
                    Decor[13].GetComponent<SpriteRenderer>().color = IceColor_3;
                    Decor[14].GetComponent<Image>().color = IceColor_4;
                    #endregion
                    GetComponent<Rigidbody2D>().simulated = true;
                    // maxHealth is reset too, so the health bar scales to this phase's third, not
                    // the original total.
                    enStats.maxHealth = healthForStage;
                    enStats.health = healthForStage;
                    castObj.GetComponent<Animator>().SetBool("On", true);
                    cast = true;
                    iceIllusion = false;
                    enStats.instHealthBar();
                    healthBarObj.SetActive(true);
                }
            }

            // Lightning phase start, mirroring the ice block with the lightning objects and
            // colors.
            if (lightningIllusion)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 1)
                {
                    WhiteBack.GetComponent<Animator>().SetBool("On", false);
                    IceObj.SetActive(false);
                    LightningMissileSpawner.SetActive(true);
                    LightningObj.SetActive(true);
                    stage = 3;
                    attackTimer = 0;
                    castObj.GetComponent<Animator>().SetFloat("Speed", 1);
                    #region lightning decor color
                    Decor[0].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[1].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[2].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[3].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[4].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[5].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[6].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[7].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[8].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[9].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[10].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[15].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[16].GetComponent<SpriteRenderer>().color = LightningColor_1;
                    Decor[11].GetComponent<SpriteRenderer>().color = LightningColor_2;
                    Decor[12].GetComponent<SpriteRenderer>().color = LightningColor_3;
                    Decor[13].GetComponent<SpriteRenderer>().color = LightningColor_3;
                    Decor[14].GetComponent<Image>().color = LightningColor_4;
                    #endregion
                    GetComponent<Rigidbody2D>().simulated = true;
                    enStats.maxHealth = healthForStage;
                    enStats.health = healthForStage;
                    castObj.GetComponent<Animator>().SetBool("On", true);
                    cast = true;
                    lightningIllusion = false;
                    enStats.instHealthBar();
                    healthBarObj.SetActive(true);
                }
            }
        }

        // One second after the final defeat, this restores the arena's default colors once.
        if (end)
        {
            attackTimer += Time.deltaTime;
            if (attackTimer >= 1)
            {
                WhiteBack.GetComponent<Animator>().SetBool("On", false);
                LightningObj.SetActive(false);
                #region default decor color
                Decor[0].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[1].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[2].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[3].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[4].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[5].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[6].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[7].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[8].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[9].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[10].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[15].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[16].GetComponent<SpriteRenderer>().color = defaultColor_1;
                Decor[11].GetComponent<SpriteRenderer>().color = defaultColor_2;
                Decor[12].GetComponent<SpriteRenderer>().color = defaultColor_3;
                Decor[13].GetComponent<SpriteRenderer>().color = defaultColor_3;
                // There is no fourth default color, so the Image takes defaultColor_1.
                Decor[14].GetComponent<Image>().color = defaultColor_1;
                #endregion
                end = false;
            }
        }
    }

    /// <summary>
    /// Normal ending. It marks plotObject, hides the boss room, restarts the lattice sound cycle,
    /// re-shows trans_1 and trans_2, unlocks the bestiary entry and awards experience. oneDead is
    /// set last and then blocks all further health checks, transitions and rot.
    /// </summary>
    private void dead()
    {
        agr = false;
        healthBarObj.SetActive(false);
        plotObject.GetComponent<PlotObject>().isTrue = true;
        bossRoom.SetActive(false);
        castObj.GetComponent<Animator>().SetBool("On", false);

        lattOpen = true;
        lattTimer = 0;
        lattNumber = 0;

        cast = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        // The integer Random.Range excludes its upper bound, so i is 1, 2 or 3 and exactly one
        // DamageTaken clip plays.
        int i = Random.Range(1, 4);
        if (i == 1)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
        }
        if (i == 2)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
        }
        if (i == 3)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
        }

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        afterBossMusicTrigger.SetActive(true);

        Lattice.GetComponent<Animator>().SetBool("Open", true);
        trans_1.SetActive(true);
        trans_2.SetActive(true);
        GetComponent<Animator>().SetBool("Idle", false);

        enStats.hero.GetComponent<HeroStats>().kills++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian systems get stateText; any other language gets
        // EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        // damageOnBoss is cleared by AGR at fight start; if it is still false at the end,
        // experience is doubled, so 100 becomes 200.
        if (enStats.hero.GetComponent<HeroController>().damageOnBoss)
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
        }
        else
        {
            enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp * 2);
        }

        GetComponent<Animator>().SetBool("Dead", true);

        oneDead = true;
    }

    /// <summary>
    /// Boss-rush ending: the same sounds and death animation as dead, but no plot flag, lattice,
    /// bestiary or experience. Control passes to the script stored by BR_AGR through TRANS(6).
    /// </summary>
    private void BRdead()
    {
        agr = false;
        healthBarObj.SetActive(false);
        bossRoom.SetActive(false);
        castObj.GetComponent<Animator>().SetBool("On", false);

        cast = false;
        enStats.hero.GetComponent<HeroController>().play(deadSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        int i = Random.Range(1, 4);
        if (i == 1)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
        }
        if (i == 2)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
        }
        if (i == 3)
        {
            enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
        }

        enStats.hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
        GetComponent<Animator>().SetBool("Idle", false);

        BossRushScript.GetComponent<BossRushScr>().TRANS(6);

        GetComponent<Animator>().SetBool("Dead", true);

        oneDead = true;
    }

    /// <summary>
    /// Starts the normal fight once; the !agr guard ignores repeat calls. It queues the fire phase,
    /// sets the first third of health, clears damageOnBoss, starts the lattice animation and sound
    /// cycle, and hides trans_1 and trans_2 until dead shows them again.
    /// </summary>
    public void AGR()
    {
        if (!agr)
        {
            agr = true;
            fireIllusion = true;
            enStats.hero.GetComponent<HeroController>().damageOnBoss = false;
            Lattice.GetComponent<Animator>().enabled = true;
            WhiteBack.GetComponent<Animator>().SetBool("On", true);
            enStats.hero.GetComponent<HeroController>().play(switchSound);
            enStats.maxHealth = healthForStage;
            enStats.health = healthForStage;
            lattOpen = true;
            lattTimer = 0;
            lattNumber = 0;
            trans_1.SetActive(false);
            trans_2.SetActive(false);
        }
    }

    /// <summary>
    /// Boss-rush start: no guard against repeat calls. It stores brScr for BRdead, queues the fire
    /// phase and sets the first third of health, without touching the lattice or damageOnBoss.
    /// </summary>
    public void BR_AGR(GameObject brScr)
    {
        BossRushScript = brScr;
        agr = true;
        fireIllusion = true;
        WhiteBack.GetComponent<Animator>().SetBool("On", true);
        enStats.hero.GetComponent<HeroController>().play(switchSound);
        enStats.maxHealth = healthForStage;
        enStats.health = healthForStage;
    }

    /// <summary>
    /// Faces the hero along x: a positive difference gives rotation 0, a negative one a 180° Y
    /// flip, and exactly 0 leaves the rotation unchanged. It does nothing after death.
    /// </summary>
    private void rot()
    {
        if (!oneDead)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            if (rangeToHero > 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (rangeToHero < 0)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
            }
        }
    }

    public void TP()
    {
        // x is drawn within ±70 of centerArea and y between 0.25 and 7 above it; for a center at
        // (0, 0) the boss lands somewhere in x −70..70, y 0.25..7.
        transform.position = new Vector2(Random.Range(centerArea.position.x - 70, centerArea.position.x + 70), Random.Range(centerArea.position.y + 0.25f, centerArea.position.y + 7));
        enStats.hero.GetComponent<HeroController>().play(tpSound);
        rot();
    }

    /// <summary>
    /// Plays only the teleport sound, with no move.
    /// </summary>
    public void TPSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(tpSound);
    }

    /// <summary>
    /// Counts damage only while a cast is open and no phase change is pending. Once the total
    /// reaches 239, it interrupts the cast, resets the current stage's spawner through res, plays a
    /// hurt clip and closes the cast. With hits of 100, the third hit gives 300 and triggers it.
    /// dmgAnimStop reopens the cast.
    /// </summary>
    public void stagger(int dm)
    {
        if (cast && !fireIllusion && !iceIllusion && !lightningIllusion)
        {
            stg += dm;
            if (stg >= 239)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("DmgTaken", true);
                castObj.GetComponent<Animator>().SetBool("On", false);
                if (stage == 1)
                {
                    fireMissileSpawner.GetComponent<DamageDecor>().res();
                }
                if (stage == 2)
                {
                    iceMissileSpawner.GetComponent<DamageDecor>().res();
                }
                if (stage == 3)
                {
                    LightningMissileSpawner.GetComponent<DamageDecor>().res();
                }
                stg = 0;
                int i = Random.Range(1, 4);
                if (i == 1)
                {
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_1);
                }
                if (i == 2)
                {
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_2);
                }
                if (i == 3)
                {
                    enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().DamageTaken_3);
                }
                cast = false;
            }
        }
    }

    /// <summary>
    /// Undoes stagger's animator state and reopens the cast so stagger and CAST can act again.
    /// </summary>
    public void dmgAnimStop()
    {
        castObj.GetComponent<Animator>().SetBool("On", true);
        GetComponent<Animator>().SetBool("Idle", true);
        GetComponent<Animator>().SetBool("DmgTaken", false);
        cast = true;
    }

    /// <summary>
    /// Acts once per open cast: it closes the cast, starts the cast animation and enables deadZ and
    /// WhiteBlack_2. The cast reopens through dmgAnimStop or the next phase start.
    /// </summary>
    public void CAST()
    {
        if (cast)
        {
            cast = false;
            GetComponent<Animator>().SetBool("Cast", true);
            enStats.hero.GetComponent<HeroController>().play(deadSound);
            deadZ.SetActive(true);
            WhiteBlack_2.SetActive(true);
        }
    }
}
