/*
 * Runs a timed boss-rush run. A trigger starts the run, and the public TRANS method moves the hero
 * through stages 1 to 12 behind a fade. Update does three separate jobs each frame: it advances
 * the run clock, refills consumables once after half a second, and steps through a transition
 * timeline while trans is set. TRANS and Update share number, timer, o and trans: TRANS resets
 * them, and Update swaps the stage, clears the fade and activates the boss. When TRANS is called
 * with 12 or more, it stops the clock and saves the last and best times to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossRushScr : MonoBehaviour {
    public GameObject hero;
    /// <summary>
    /// Read from the camera's AudioSource during the one-time item refill and put back on that
    /// source at stage 12.
    /// </summary>
    AudioClip startMusic;
    public GameObject blackBack;

    private float timer;
    /// <summary>
    /// loadItems stays true until the item refill runs; o keeps the stage swap to one run per
    /// transition; trans marks a transition in progress.
    /// </summary>
    private bool loadItems = true, o, trans;

    private Transform currentPos;

    public GameObject StartObj;
    public GameObject boss_1, boss_2, boss_3, boss_4, boss_5, boss_6, boss_7,
    boss_8, boss_9, boss_10, boss_11;

    public GameObject EndObj;

    public GameObject sky_1_5, sky_2, sky_3, sky_4, sky_10, sky_11;
    public Color color_7, color_8, defoultColor;

    public GameObject[] consumables;

    /// <summary>
    /// Stage chosen by TRANS: 1 to 11 select a boss and 12 selects the end area.
    /// </summary>
    int number;
    float loadTimer;

    public int seconds, minutes;
    float time;

    public Text timeText;

    public Text recordText;

    /// <summary>
    /// Turns the run clock on at stage 1 and off when TRANS gets 12 or more.
    /// </summary>
    private bool TIMER;
    int recSec, recMin;
    /// <summary>
    /// Zero-padded record seconds and minutes text, built in TRANS.
    /// </summary>
    string rs, rm;

    /// <summary>
    /// Set after the first hero contact so the start trigger fires only once.
    /// </summary>
    private bool O;

    /// <summary>
    /// Unlocks skills 1 to 4 on the hero's canvas so every skill is usable in the rush.
    /// </summary>
    void Start() {
        hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(1);
        hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(2);
        hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(3);
        hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(4);
    }

    void Update() {
        // time is set back to 0 rather than reduced by 1, so any overshoot is lost. For example,
        // 1.03 s counts as one second and the extra 0.03 s is dropped.
        if (TIMER) {
            time += Time.deltaTime;
            if (time >= 1) {
                seconds += 1;
                time = 0;
            }
            if (seconds >= 60) {
                minutes += 1;
                seconds = 0;
            }
        }
        // Runs once, 0.5 s after the scene starts. The indices are fixed, so consumables must hold
        // at least ten entries.
        if (loadItems) {
            loadTimer += Time.deltaTime;
            if (loadTimer >= 0.5f) {
                consumables[0].GetComponent<ItemScript>().open();
                consumables[1].GetComponent<ItemScript>().open();
                consumables[2].GetComponent<ItemScript>().open();
                consumables[3].GetComponent<ItemScript>().open();
                consumables[4].GetComponent<ItemScript>().open();
                consumables[5].GetComponent<ItemScript>().open();
                consumables[6].GetComponent<ItemScript>().open();
                consumables[7].GetComponent<ItemScript>().open();
                consumables[8].GetComponent<ItemScript>().open();
                consumables[9].GetComponent<ItemScript>().open();

                consumables[0].GetComponent<ItemScript>().number = consumables[0].GetComponent<ItemScript>().maxNumber;
                consumables[1].GetComponent<ItemScript>().number = consumables[1].GetComponent<ItemScript>().maxNumber;
                consumables[2].GetComponent<ItemScript>().number = consumables[2].GetComponent<ItemScript>().maxNumber;
                consumables[3].GetComponent<ItemScript>().number = consumables[3].GetComponent<ItemScript>().maxNumber;
                consumables[4].GetComponent<ItemScript>().number = consumables[4].GetComponent<ItemScript>().maxNumber;
                consumables[5].GetComponent<ItemScript>().number = consumables[5].GetComponent<ItemScript>().maxNumber;
                consumables[6].GetComponent<ItemScript>().number = consumables[6].GetComponent<ItemScript>().maxNumber;
                consumables[7].GetComponent<ItemScript>().number = consumables[7].GetComponent<ItemScript>().maxNumber;
                // Items 8 and 9 start at half their maximum, using integer division, so a
                // maxNumber of 5 gives 2.
                consumables[8].GetComponent<ItemScript>().number = consumables[8].GetComponent<ItemScript>().maxNumber / 2;
                consumables[9].GetComponent<ItemScript>().number = consumables[9].GetComponent<ItemScript>().maxNumber / 2;

                startMusic = hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip;
                loadItems = false;
            }
        }
        // The transition timeline measured from TRANS: at 0.4 s the stage is swapped while the
        // screen is dark, from 0.6 s the fade is cleared, and at 1 s the boss is activated.
        if (trans) {
            timer += Time.deltaTime;
            if (timer >= 0.4f) {
                // timer keeps passing 0.4 on every later frame, so o stops the teleport and
                // activation from repeating.
                if (!o) {
                    // Stage 1 hides the start area and starts the run clock.
                    if (number == 1) {
                        hero.transform.position = boss_1.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        StartObj.SetActive(false);
                        boss_1.SetActive(true);
                        TIMER = true;
                    }
                    if (number == 2) {
                        hero.transform.position = boss_2.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_1.SetActive(false);
                        boss_2.SetActive(true);
                        sky_1_5.SetActive(false);
                        sky_2.SetActive(true);
                    }
                    // Stages 3 and 4 put the hero at the boss object's own position, not at its
                    // linked Obj_2.
                    if (number == 3) {
                        hero.transform.position = boss_3.transform.position;
                        boss_2.SetActive(false);
                        boss_3.SetActive(true);

                        sky_2.SetActive(false);
                        sky_3.SetActive(true);
                    }
                    if (number == 4) {
                        hero.transform.position = boss_4.transform.position;
                        boss_3.SetActive(false);
                        boss_4.SetActive(true);

                        sky_3.SetActive(false);
                        sky_4.SetActive(true);
                    }
                    if (number == 5) {
                        hero.transform.position = boss_5.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_4.SetActive(false);
                        boss_5.SetActive(true);

                        sky_4.SetActive(false);
                        sky_1_5.SetActive(true);
                    }
                    // Stage 6 turns off sky_1_5 without turning on another sky. Stages 7 and 8
                    // change the camera background colour instead.
                    if (number == 6) {
                        hero.transform.position = boss_6.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_5.SetActive(false);
                        boss_6.SetActive(true);

                        sky_1_5.SetActive(false);
                    }
                    if (number == 7) {
                        hero.transform.position = boss_7.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_6.SetActive(false);
                        boss_7.SetActive(true);

                        hero.GetComponent<HeroController>().cam.GetComponent<Camera>().backgroundColor = color_7;
                    }
                    if (number == 8) {
                        hero.transform.position = boss_8.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_7.SetActive(false);
                        boss_8.SetActive(true);

                        hero.GetComponent<HeroController>().cam.GetComponent<Camera>().backgroundColor = color_8;
                    }
                    if (number == 9) {
                        hero.transform.position = boss_9.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_8.SetActive(false);
                        boss_9.SetActive(true);
                    }
                    // In sequence, no sky is still active after stage 6, so this stage only needs
                    // to turn on sky_10.
                    if (number == 10) {
                        hero.transform.position = boss_10.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_10.SetActive(true);
                        boss_9.SetActive(false);

                        sky_10.SetActive(true);
                    }
                    if (number == 11) {
                        hero.transform.position = boss_11.GetComponent<LinkToObjects>().Obj_2.transform.position;
                        boss_10.SetActive(false);
                        boss_11.SetActive(true);

                        sky_10.SetActive(false);
                        sky_11.SetActive(true);
                    }
                    // The end stage uses Obj_1 as the hero's spawn point. It brings sky_1_5 back
                    // with defoultColor, replacing whatever colour that Image had.
                    if (number == 12) {
                        boss_11.SetActive(false);
                        EndObj.SetActive(true);
                        hero.transform.position = EndObj.GetComponent<LinkToObjects>().Obj_1.transform.position;

                        sky_11.SetActive(false);
                        sky_1_5.SetActive(true);
                        sky_1_5.GetComponent<Image>().color = defoultColor;
                    }
                    // The camera snaps straight to the hero at z = -42, so the teleport does not
                    // show as a pan.
                    hero.GetComponent<HeroController>().camFollowX = true;
                    hero.GetComponent<HeroController>().camFollowY = true;
                    hero.GetComponent<HeroController>().cam.transform.position = new Vector3(hero.transform.position.x, hero.transform.position.y, -42);
                    o = true;
                }
            }
            // "On" is set to false on every frame from 0.6 s until the timeline ends, which lets
            // the fade clear.
            if (timer >= 0.6f) {
                blackBack.GetComponent<Animator>().SetBool("On", false);
            }
            // This block runs once, because trans is cleared at its end. The current boss's
            // controller gets this GameObject through BR_AGR. A number outside 1 to 12 just ends
            // the timeline.
            if (timer >= 1f) {
                if (number == 1) boss_1.GetComponent<LinkToObjects>().Obj_1.GetComponent<ManeaterCont>().BR_AGR(gameObject);
                if (number == 2) boss_2.GetComponent<LinkToObjects>().Obj_1.GetComponent<ChampCont>().BR_AGR(gameObject);
                if (number == 3) boss_3.GetComponent<LinkToObjects>().Obj_1.GetComponent<SwampMonCont>().BR_AGR(gameObject);
                if (number == 4) boss_4.GetComponent<LinkToObjects>().Obj_1.GetComponent<StoneGuardsCont>().BR_AGR(gameObject);
                if (number == 5) boss_5.GetComponent<LinkToObjects>().Obj_1.GetComponent<IllusionCont>().BR_AGR(gameObject);
                if (number == 6) boss_6.GetComponent<LinkToObjects>().Obj_1.GetComponent<GeldarCont>().BR_AGR(gameObject);
                if (number == 7) boss_7.GetComponent<LinkToObjects>().Obj_1.GetComponent<IceMonsterCont>().BR_AGR(gameObject);
                if (number == 8) boss_8.GetComponent<LinkToObjects>().Obj_1.GetComponent<CrazyCont>().BR_AGR(gameObject);
                if (number == 9) boss_9.GetComponent<LinkToObjects>().Obj_1.GetComponent<ArtugisCont>().BR_AGR(gameObject);
                if (number == 10) boss_10.GetComponent<LinkToObjects>().Obj_1.GetComponent<WildHungerCont>().BR_AGR(gameObject);
                if (number == 11) boss_11.GetComponent<LinkToObjects>().Obj_1.GetComponent<MoriatRuneCont>().BR_AGR(gameObject);
                // Puts back the clip captured at load and turns the camera's AudioSource on.
                if (number == 12) {
                    hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().clip = startMusic;
                    hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = true;
                }

                trans = false;
            }
        }
    }

    /// <summary>
    /// The first hero contact starts stage 1. Turning off the collider and setting O both stop it
    /// from firing again.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Hero" && !O) {
            TRANS(1);
            GetComponent<BoxCollider2D>().enabled = false;
            O = true;
        }
    }

    /// <summary>
    /// Starts the fade and restarts the timeline from 0. A call made during an unfinished
    /// transition replaces its stage and restarts its timing.
    /// </summary>
    public void TRANS(int bossNumb) {
        blackBack.GetComponent<Animator>().SetBool("On", true);
        o = false;
        timer = 0;
        number = bossNumb;
        trans = true;
        // Pads each part to two digits, so 3 min 7 s shows as "03 : 07". Minutes of 100 or more
        // show all their digits.
        if (bossNumb >= 12) {
            TIMER = false;
            string sec, min;

            if (seconds <= 9) sec = "0" + seconds;
            else sec = string.Empty + seconds;

            if (minutes <= 9) min = "0" + minutes;
            else min = string.Empty + minutes;

            timeText.text = min + " : " + sec;
            bool t = false;

            // The first completion ever saves the time as both the last time and the record. t
            // stops the next block from running in the same call.
            if (!PlayerPrefs.HasKey("BRmin") && !t) {
                PlayerPrefs.SetInt("BRmin", minutes);
                PlayerPrefs.SetInt("BRsec", seconds);

                PlayerPrefs.SetInt("BRminRec", minutes);
                PlayerPrefs.SetInt("BRsecRec", seconds);
                recordText.text = min + " : " + sec;
                t = true;
            }

            // On a later completion, the last time is always overwritten and the record is only
            // lowered.
            if (PlayerPrefs.HasKey("BRmin") && !t) {
                PlayerPrefs.SetInt("BRmin", minutes);
                PlayerPrefs.SetInt("BRsec", seconds);

                // Seconds are compared only when the minutes match. With a record of 2:40, a run
                // of 2:35 updates only the seconds, while 2:50 changes nothing.
                if (seconds < PlayerPrefs.GetInt("BRsecRec") && minutes == PlayerPrefs.GetInt("BRminRec")) {
                    PlayerPrefs.SetInt("BRsecRec", seconds);
                }
                // Fewer minutes replace the whole record, so 1:55 beats 2:10.
                if (minutes < PlayerPrefs.GetInt("BRminRec")) {
                    PlayerPrefs.SetInt("BRminRec", minutes);
                    PlayerPrefs.SetInt("BRsecRec", seconds);
                }

                // The saved record is padded the same way as the run time.
                if (PlayerPrefs.GetInt("BRsecRec") <= 9) rs = "0" + PlayerPrefs.GetInt("BRsecRec");
                else rs = string.Empty + PlayerPrefs.GetInt("BRsecRec");

                if (PlayerPrefs.GetInt("BRminRec") <= 9) rm = "0" + PlayerPrefs.GetInt("BRminRec");
                else rm = string.Empty + PlayerPrefs.GetInt("BRminRec");

                recordText.text = rm + " : " + rs;
            }
        }
    }
}
