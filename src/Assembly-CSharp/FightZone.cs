/*
 * Locks the hero in an arena until its listed enemies are dead. Start counts the filled enemy
 * slots, and if a PlayerPrefs key named zoneName already exists, it marks the zone cleared and
 * deactivates it. The hero's first entry into the trigger closes the zone, hides both transition
 * objects and aggroes every assigned enemy, giving each one a reference to this object. Each
 * enemyDead call counts one death. When the count reaches the slot total, the zone opens, the
 * transitions return and isTrue is set; saveZone can then persist the key. Update plays a short
 * burst of lattice sounds after each close or open.
 */
using UnityEngine;

public class FightZone : MonoBehaviour {
    /// <summary>
    /// Its HeroController plays the lattice sounds.
    /// </summary>
    public GameObject hero;
    /// <summary>
    /// PlayerPrefs key. If it is present at Start the zone is skipped, and saveZone writes it.
    /// </summary>
    public string zoneName;
    /// <summary>
    /// Up to six enemy slots. Empty slots are skipped both when counting and when aggroing.
    /// </summary>
    public GameObject enemy_1;
    public GameObject enemy_2;
    public GameObject enemy_3;
    public GameObject enemy_4;
    public GameObject enemy_5;
    public GameObject enemy_6;
    /// <summary>
    /// Count of non-null slots, fixed in Start; enemyDeads must reach this value for the zone to
    /// open.
    /// </summary>
    private int enemyNumber;
    /// <summary>
    /// Deaths reported through enemyDead. It is never reset, so the count only grows for the life
    /// of this component.
    /// </summary>
    private int enemyDeads;
    /// <summary>
    /// Seconds between sound plays in one burst.
    /// </summary>
    public float lattSoundCycle = 0.12f;
    public AudioClip latticeCycle;
    /// <summary>
    /// Number of plays that make up one burst.
    /// </summary>
    public int lattNumberSounds = 4;
    /// <summary>
    /// True while a sound burst is running. Set by the hero's entry and by the death that clears
    /// the zone.
    /// </summary>
    private bool lattOpen;
    private float lattTimer;
    private int lattNumber;
    public GameObject trans_1;
    public GameObject trans_2;
    /// <summary>
    /// Cleared flag read by saveZone. Set either by an existing saved key or by the final enemy
    /// death.
    /// </summary>
    public bool isTrue;
    /// <summary>
    /// Set after the first hero entry so the trigger acts only once.
    /// </summary>
    private bool agr;

    /// <summary>
    /// Counting here fixes the target before any death is reported. If the same object is assigned
    /// to two slots, it is counted twice.
    /// </summary>
    void Start () {
	    if (enemy_1 != null) {
            enemyNumber++;
        }
        if (enemy_2 != null) {
            enemyNumber++;
        }
        if (enemy_3 != null) {
            enemyNumber++;
        }
        if (enemy_4 != null) {
            enemyNumber++;
        }
        if (enemy_5 != null) {
            enemyNumber++;
        }
        if (enemy_6 != null) {
            enemyNumber++;
        }
        // An existing key means the zone was already cleared, so it is disabled before any enemy
        // is aggroed.
        if (PlayerPrefs.HasKey(zoneName)) {
            isTrue = true;
            this.gameObject.SetActive(false);
        }
    }
	
	/// <summary>
	/// With the default 0.12 s cycle and 4 sounds, plays fall at about 0.12, 0.24, 0.36 and 0.48 s,
	/// after which lattOpen clears. The first play waits one full cycle rather than sounding at
	/// once.
	/// </summary>
	void Update () {
        if (lattOpen) {
            lattTimer += Time.deltaTime;
            if (lattTimer >= lattSoundCycle) {
                hero.GetComponent<HeroController>().play(latticeCycle);
                // Resetting to zero after each play drops any frame overshoot instead of carrying
                // it into the next cycle.
                lattTimer = 0;
                lattNumber++;
                if (lattNumber >= lattNumberSounds) {
                    lattTimer = 0;
                    lattNumber = 0;
                    lattOpen = false;
                }
            }
        }
	}

    /// <summary>
    /// Only the first hero entry counts; agr blocks every later one. The Animator is enabled only
    /// here, so it stays idle until the fight starts.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !agr)
        {
            GetComponent<Animator>().enabled = true;
            lattOpen = true;
            // Resetting the counters restarts the burst from its first play.
            lattTimer = 0;
            lattNumber = 0;
            // The transitions stay hidden until the final death restores them.
            trans_1.SetActive(false);
            trans_2.SetActive(false);
            if (enemy_1 != null) {
                AGR(enemy_1);
            }
            if (enemy_2 != null) {
                AGR(enemy_2);
            }
            if (enemy_3 != null) {
                AGR(enemy_3);
            }
            if (enemy_4 != null) {
                AGR(enemy_4);
            }
            if (enemy_5 != null) {
                AGR(enemy_5);
            }
            if (enemy_6 != null) {
                AGR(enemy_6);
            }
            // From here on the trigger is ignored.
            agr = true;
        }
    }

    /// <summary>
    /// Each call adds one death, and the zone opens once the count reaches enemyNumber. With three
    /// filled slots, the third call opens it. Because the check is &gt;=, any later call repeats
    /// the opening steps. With no filled slots, the first call opens it.
    /// </summary>
    public void enemyDead() {
        enemyDeads += 1;
        if (enemyDeads >= enemyNumber) {
            // Sets the Animator's "Open" parameter while the sound burst below plays alongside it.
            GetComponent<Animator>().SetBool("Open", true);
            lattOpen = true;
            lattTimer = 0;
            lattNumber = 0;
            trans_1.SetActive(true);
            trans_2.SetActive(true);
            // This only marks the zone cleared in memory; it persists only when saveZone is
            // called.
            isTrue = true;
        }
    }

    /// <summary>
    /// Writes zoneName to PlayerPrefs once the zone is cleared, so the next Start skips the zone.
    /// Before clearing, the call does nothing.
    /// </summary>
    public void saveZone() {
        if (isTrue) {
            PlayerPrefs.SetInt(zoneName, 1);
        }
    }

    /// <summary>
    /// Wakes one enemy. For each listed controller type the object carries, it calls AGR, stores
    /// this zone in fightZone, then calls roomUpdate, in that order. The checks are independent, so
    /// an object with several of these types has each of them woken. It then enables the capsule
    /// and polygon colliders and Rigidbody2D simulation where present. Any of these that were off
    /// beforehand stay off until this runs.
    /// </summary>
    private void AGR(GameObject en) {
        if (en.GetComponent<CitizenCont>()) {
            en.GetComponent<CitizenCont>().AGR();
            en.GetComponent<CitizenCont>().fightZone = this.gameObject;
            en.GetComponent<CitizenCont>().roomUpdate();
        }
        if (en.GetComponent<FireMageCont>()) {
            en.GetComponent<FireMageCont>().AGR();
            en.GetComponent<FireMageCont>().fightZone = this.gameObject;
            en.GetComponent<FireMageCont>().roomUpdate();
        }
        if (en.GetComponent<iceDogCont>()) {
            en.GetComponent<iceDogCont>().AGR();
            en.GetComponent<iceDogCont>().fightZone = this.gameObject;
            en.GetComponent<iceDogCont>().roomUpdate();
        }
        if (en.GetComponent<SmasherCont>()) {
            en.GetComponent<SmasherCont>().AGR();
            en.GetComponent<SmasherCont>().fightZone = this.gameObject;
            en.GetComponent<SmasherCont>().roomUpdate();
        }
        if (en.GetComponent<SlugCont>()) {
            en.GetComponent<SlugCont>().AGR();
            en.GetComponent<SlugCont>().fightZone = this.gameObject;
            en.GetComponent<SlugCont>().roomUpdate();
        }
        if (en.GetComponent<HornetCon>()) {
            en.GetComponent<HornetCon>().AGR();
            en.GetComponent<HornetCon>().fightZone = this.gameObject;
            en.GetComponent<HornetCon>().roomUpdate();
        }
        if (en.GetComponent<SwampGuardCont>()) {
            en.GetComponent<SwampGuardCont>().AGR();
            en.GetComponent<SwampGuardCont>().fightZone = this.gameObject;
            en.GetComponent<SwampGuardCont>().roomUpdate();
        }
        if (en.GetComponent<FireGolemCont>()) {
            en.GetComponent<FireGolemCont>().AGR();
            en.GetComponent<FireGolemCont>().fightZone = this.gameObject;
            en.GetComponent<FireGolemCont>().roomUpdate();
        }
        if (en.GetComponent<lghSpiritCont>()) {
            en.GetComponent<lghSpiritCont>().AGR();
            en.GetComponent<lghSpiritCont>().fightZone = this.gameObject;
            en.GetComponent<lghSpiritCont>().roomUpdate();
        }
        if (en.GetComponent<GiantCont>()) {
            en.GetComponent<GiantCont>().AGR();
            en.GetComponent<GiantCont>().fightZone = this.gameObject;
            en.GetComponent<GiantCont>().roomUpdate();
        }
        if (en.GetComponent<WarGolemCont>()) {
            en.GetComponent<WarGolemCont>().AGR();
            en.GetComponent<WarGolemCont>().fightZone = this.gameObject;
            en.GetComponent<WarGolemCont>().roomUpdate();
        }
        if (en.GetComponent<FencerCont>()) {
            en.GetComponent<FencerCont>().AGR();
            en.GetComponent<FencerCont>().fightZone = this.gameObject;
            en.GetComponent<FencerCont>().roomUpdate();
        }
        if (en.GetComponent<ArcherCont>()) {
            en.GetComponent<ArcherCont>().AGR();
            en.GetComponent<ArcherCont>().fightZone = this.gameObject;
            en.GetComponent<ArcherCont>().roomUpdate();
        }
        if (en.GetComponent<ArachnidCont>()) {
            en.GetComponent<ArachnidCont>().AGR();
            en.GetComponent<ArachnidCont>().fightZone = this.gameObject;
            en.GetComponent<ArachnidCont>().roomUpdate();
        }
        if (en.GetComponent<ReaperCont>()) {
            en.GetComponent<ReaperCont>().AGR();
            en.GetComponent<ReaperCont>().fightZone = this.gameObject;
            en.GetComponent<ReaperCont>().roomUpdate();
        }
        if (en.GetComponent<iceFearCont>()) {
            en.GetComponent<iceFearCont>().AGR();
            en.GetComponent<iceFearCont>().fightZone = this.gameObject;
            en.GetComponent<iceFearCont>().roomUpdate();
        }
        if (en.GetComponent<DissectedCont>()) {
            en.GetComponent<DissectedCont>().AGR();
            en.GetComponent<DissectedCont>().fightZone = this.gameObject;
            en.GetComponent<DissectedCont>().roomUpdate();
        }
        if (en.GetComponent<ExperCont>()) {
            en.GetComponent<ExperCont>().AGR();
            en.GetComponent<ExperCont>().fightZone = this.gameObject;
            en.GetComponent<ExperCont>().roomUpdate();
        }
        if (en.GetComponent<LghtTotemCont>()) {
            en.GetComponent<LghtTotemCont>().AGR();
            en.GetComponent<LghtTotemCont>().fightZone = this.gameObject;
            en.GetComponent<LghtTotemCont>().roomUpdate();
        }
        if (en.GetComponent<EliteWarCont>()) {
            en.GetComponent<EliteWarCont>().AGR();
            en.GetComponent<EliteWarCont>().fightZone = this.gameObject;
            en.GetComponent<EliteWarCont>().roomUpdate();
        }
        if (en.GetComponent<EliteMageCont>()) {
            en.GetComponent<EliteMageCont>().AGR();
            en.GetComponent<EliteMageCont>().fightZone = this.gameObject;
            en.GetComponent<EliteMageCont>().roomUpdate();
        }
        if (en.GetComponent<EliteExecCont>()) {
            en.GetComponent<EliteExecCont>().AGR();
            en.GetComponent<EliteExecCont>().fightZone = this.gameObject;
            en.GetComponent<EliteExecCont>().roomUpdate();
        }
        if (en.GetComponent<WerewolfCont>()) {
            en.GetComponent<WerewolfCont>().AGR();
            en.GetComponent<WerewolfCont>().fightZone = this.gameObject;
            en.GetComponent<WerewolfCont>().roomUpdate();
        }
        // These components are only switched on here; nothing in this class turns them off again.
        if (en.GetComponent<CapsuleCollider2D>()) {
            en.GetComponent<CapsuleCollider2D>().enabled = true;
        }
        if (en.GetComponent<PolygonCollider2D>()) {
            en.GetComponent<PolygonCollider2D>().enabled = true;
        }
        if (en.GetComponent<Rigidbody2D>()) {
            en.GetComponent<Rigidbody2D>().simulated = true;
        }
    }
}
