/*
 * Rebuilds the PlayerPrefs save for the next cycle by wiping it and writing back only what is
 * captured beforehand or held by scene objects. The one public method first reads difficulty,
 * sound, music and the cycle counter into locals, then calls loadBedstiary on every bestiary and
 * trophy component, then calls PlayerPrefs.DeleteAll. After the wipe it writes the captured
 * settings back and records each empty hero gear slot. It then has every equipment, rune and item
 * component save itself, re-flags each open bestiary or trophy entry, saves hero stats, stores the
 * raised counter and flushes to disk. The order of these steps is what keeps data: a read placed
 * after DeleteAll sees an empty store, and a key not rewritten after it is gone.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Scene component whose inspector arrays must meet fixed minimum lengths, because inNG_Plus
/// indexes them with literal positions. EnemyButtons needs at least 40 entries, trophy_1 and
/// trophy_2 at least 60 each, Equipment at least 84, Runes at least 16 and items at least 24. A
/// shorter array throws IndexOutOfRangeException at the first missing index; if that index is
/// reached after DeleteAll, the store is left with only what had been written back so far. Elements
/// beyond those counts are never touched.
/// </summary>
public class NewGamePlus : MonoBehaviour
{
    /// <summary>
    /// Only read in Start, to find the HeroStats component cached in HS.
    /// </summary>
    public GameObject hero;
    /// <summary>
    /// Each element from 0 to 83 must carry an Equipment component; all of them save, in index
    /// order, after the wipe.
    /// </summary>
    public GameObject[] Equipment;
    /// <summary>
    /// Elements 0 to 15 each need both an Equipment component and a runeScript component, because
    /// inNG_Plus calls a save method on each of the two for the same object.
    /// </summary>
    public GameObject[] Runes;
    /// <summary>
    /// Elements 0 to 23 must each carry an ItemScript; their saveItem calls run after DeleteAll, so
    /// what they write becomes part of the rebuilt save.
    /// </summary>
    public GameObject[] items;
    /// <summary>
    /// Each of entries 0 to 39 needs an EnemyBestiary component; inNG_Plus uses them twice, once to
    /// call loadBedstiary before the wipe and once to write a flag for the open ones after it.
    /// </summary>
    public GameObject[] EnemyButtons;
    /// <summary>
    /// Uses the same EnemyBestiary component type as EnemyButtons and goes through the same
    /// load-before, flag-after sequence, over indices 0 to 59.
    /// </summary>
    public GameObject[] trophy_1;
    /// <summary>
    /// Handled exactly like trophy_1, also over indices 0 to 59, and processed after it in both
    /// passes.
    /// </summary>
    public GameObject[] trophy_2;
    /// <summary>
    /// Cached once in Start; inNG_Plus reads its ten gear slots and isEquip_1 and calls saveStats
    /// on it, so it has to be set before that method runs.
    /// </summary>
    HeroStats HS;
    /// <summary>
    /// Unity calls Start once, before the first frame update of an enabled component, so HS is set
    /// by the time a later event calls inNG_Plus; a call made before Start has run would find HS
    /// still null.
    /// </summary>
    void Start()
    {
        HS = hero.GetComponent<HeroStats>();
    }
    /// <summary>
    /// Runs in four phases that must keep this order: capture settings and load every bestiary and
    /// trophy component while the old save still exists, wipe everything, let settings and every
    /// gear, rune, item and bestiary object write themselves back, then store scene, stats, recipe
    /// and the new cycle number and flush. Moving a read of an old key below DeleteAll makes it see
    /// the default value instead of the player's data. Each call raises the stored cycle by one, so
    /// two calls in a row advance it by two.
    /// </summary>
    public void inNG_Plus()
    {
        // Both flags start as on and only a stored 0 turns them off; they are locals because
        // DeleteAll below removes the keys they come from.
        bool tempSound = true;
        bool tempMusic = true;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a save without Diff ends up with Diff
        // written as 0 after the wipe; otherwise the value is carried across unchanged.
        int diff= PlayerPrefs.GetInt("Diff");
        // Any stored value other than 0 counts as on: a stored 2 leaves tempSound true and is
        // written back as 1. A missing Sound key reads as 0, so it is carried over as off and
        // becomes an explicit 0.
        if (PlayerPrefs.GetInt("Sound") == 0)
            tempSound = false;
        // Music uses the same mapping as Sound: 0 or missing becomes 0, any other value becomes 1.
        if (PlayerPrefs.GetInt("Music") == 0)
            tempMusic = false;
        // Holds the cycle number that is stored under NG+ near the end, after every other save
        // step has run.
        int NG;
        // HasKey tells a first pass from later ones: with no key the counter starts at 2, and with
        // a stored value it is one higher, so a stored 2 becomes 3 and a stored 5 becomes 6. It
        // has to be computed here because the key no longer exists after DeleteAll.
        if (PlayerPrefs.HasKey("NG+"))
            NG = PlayerPrefs.GetInt("NG+") + 1;
        else
            NG = 2;
        // loadBedstiary runs on all 40 bestiary components while the old save is still present;
        // these calls and the reads above are the only steps in this method that run before the
        // wipe, whereas the IsOpen checks further down run after it.
        EnemyButtons[0].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[1].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[2].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[3].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[4].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[5].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[6].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[7].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[8].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[9].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[10].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[11].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[12].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[13].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[14].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[15].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[16].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[17].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[18].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[19].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[20].GetComponent<EnemyBestiary>().loadBedstiary(); 
        // Continues the same pre-wipe pass for indices 21 to 39; every index up to 39 must exist
        // and carry an EnemyBestiary.
        EnemyButtons[21].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[22].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[23].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[24].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[25].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[26].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[27].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[28].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[29].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[30].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[31].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[32].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[33].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[34].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[35].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[36].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[37].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[38].GetComponent<EnemyBestiary>().loadBedstiary(); EnemyButtons[39].GetComponent<EnemyBestiary>().loadBedstiary();
        // The 60 trophy_1 entries get the same pre-wipe loadBedstiary call as the bestiary, five
        // per line, indices 0 to 59.
        trophy_1[0].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[1].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[2].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[3].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[4].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[5].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[6].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[7].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[8].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[9].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[10].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[11].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[12].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[13].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[14].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[15].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[16].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[17].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[18].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[19].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[20].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[21].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[22].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[23].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[24].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[25].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[26].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[27].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[28].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[29].GetComponent<EnemyBestiary>().loadBedstiary(); 
        // Indices 30 to 59 follow on the next lines; the pass has to reach 59 before the wipe,
        // matching the range flagged after it.
        trophy_1[30].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[31].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[32].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[33].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[34].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[35].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[36].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[37].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[38].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[39].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[40].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[41].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[42].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[43].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[44].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[45].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[46].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[47].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[48].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[49].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[50].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[51].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[52].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[53].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[54].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_1[55].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[56].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[57].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[58].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_1[59].GetComponent<EnemyBestiary>().loadBedstiary();
        // trophy_2 gets the identical pre-wipe load for its 60 entries; all three groups are
        // loaded before the DeleteAll call that follows.
        trophy_2[0].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[1].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[2].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[3].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[4].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[5].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[6].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[7].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[8].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[9].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[10].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[11].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[12].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[13].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[14].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[15].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[16].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[17].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[18].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[19].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[20].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[21].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[22].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[23].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[24].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[25].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[26].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[27].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[28].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[29].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[30].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[31].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[32].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[33].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[34].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[35].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[36].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[37].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[38].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[39].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[40].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[41].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[42].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[43].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[44].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[45].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[46].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[47].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[48].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[49].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[50].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[51].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[52].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[53].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[54].GetComponent<EnemyBestiary>().loadBedstiary(); 
        trophy_2[55].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[56].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[57].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[58].GetComponent<EnemyBestiary>().loadBedstiary(); trophy_2[59].GetComponent<EnemyBestiary>().loadBedstiary(); 
        // From here on every key is gone, including the ones read above, so a GetInt or HasKey
        // from this point sees only what has been written since. Everything the next cycle keeps
        // has to be written after this line.
        PlayerPrefs.DeleteAll();
        // Sound is written back as 0 or 1 from the captured local, not as the raw number that was
        // stored before.
        if (!tempSound)
            PlayerPrefs.SetInt("Sound", 0);
        else
            PlayerPrefs.SetInt("Sound", 1);
        // Same 0-or-1 rewrite for Music, decided by the local captured before the wipe.
        if (!tempMusic)
            PlayerPrefs.SetInt("Music", 0);
        else
            PlayerPrefs.SetInt("Music", 1);
        // Restores the captured difficulty unchanged, including 0 when the key had been missing.
        PlayerPrefs.SetInt("Diff", diff);
        // BossRush had no value carried across the wipe and is set to 1 on every call, so it is
        // always present in the rebuilt save.
        PlayerPrefs.SetInt("BossRush", 1);
        // The key is built left to right, so "Equip" + 1 + 1 becomes "Equip11", not "Equip2": the
        // string takes each number as text. The first digit picks the slot kind and the second
        // picks slot 1 or 2, so weapons use Equip11 and Equip12. Only empty slots are written
        // here, as 0; a filled slot gets no key from this block.
        if(HS.Weapon_1==null)
            PlayerPrefs.SetInt("Equip" + 1 + 1, 0);
        // Second weapon slot, key Equip12, written as 0 only when Weapon_2 is null.
        if (HS.Weapon_2 == null)
            PlayerPrefs.SetInt("Equip" + 1 + 2, 0);
        // Rune slots use first digit 2, giving Equip21 here and Equip22 for Runes_2 on the next
        // check.
        if (HS.Runes_1 == null)
            PlayerPrefs.SetInt("Equip" + 2 + 1, 0);
        if (HS.Runes_2== null)
            PlayerPrefs.SetInt("Equip" + 2 + 2, 0);
        // Helmet slots use first digit 3, so the keys are Equip31 and Equip32.
        if (HS.Helmet_1 == null)
            PlayerPrefs.SetInt("Equip" + 3 + 1, 0);
        if (HS.Helmet_2 == null)
            PlayerPrefs.SetInt("Equip" + 3 + 2, 0);
        // Armor slots use first digit 4, keys Equip41 and Equip42, with the same null-only rule.
        if (HS.Armor_1 == null)
            PlayerPrefs.SetInt("Equip" + 4 + 1, 0);
        if (HS.Armor_2 == null)
            PlayerPrefs.SetInt("Equip" + 4 + 2, 0);
        // Boots use first digit 5, keys Equip51 and Equip52; after these ten checks each empty
        // slot among the five pairs has an explicit 0 entry.
        if (HS.Boots_1 == null)
            PlayerPrefs.SetInt("Equip" + 5 + 1, 0);
        if (HS.Boots_2 == null)
            PlayerPrefs.SetInt("Equip" + 5 + 2, 0);
        // The stored value is the reverse of the flag: isEquip_1 true stores 0 and false stores 1,
        // so any reader of IsEquip has to apply the same mapping to tell which set is active.
        if (HS.isEquip_1)
            PlayerPrefs.SetInt("IsEquip", 0);
        else
            PlayerPrefs.SetInt("IsEquip", 1);
        // Each of the 84 Equipment components saves itself into the wiped store, index 0 through
        // 83 in order; PlayerPrefs keeps the last value set for a key, so if two components write
        // the same key, the higher index wins.
        Equipment[0].GetComponent<Equipment>().saveEquip();
        Equipment[1].GetComponent<Equipment>().saveEquip();
        Equipment[2].GetComponent<Equipment>().saveEquip();
        Equipment[3].GetComponent<Equipment>().saveEquip();
        Equipment[4].GetComponent<Equipment>().saveEquip();
        Equipment[5].GetComponent<Equipment>().saveEquip();
        Equipment[6].GetComponent<Equipment>().saveEquip();
        Equipment[7].GetComponent<Equipment>().saveEquip();
        Equipment[8].GetComponent<Equipment>().saveEquip();
        Equipment[9].GetComponent<Equipment>().saveEquip();
        Equipment[10].GetComponent<Equipment>().saveEquip();
        Equipment[11].GetComponent<Equipment>().saveEquip();
        Equipment[12].GetComponent<Equipment>().saveEquip();
        Equipment[13].GetComponent<Equipment>().saveEquip();
        Equipment[14].GetComponent<Equipment>().saveEquip();
        Equipment[15].GetComponent<Equipment>().saveEquip();
        Equipment[16].GetComponent<Equipment>().saveEquip();
        Equipment[17].GetComponent<Equipment>().saveEquip();
        Equipment[18].GetComponent<Equipment>().saveEquip();
        Equipment[19].GetComponent<Equipment>().saveEquip();
        Equipment[20].GetComponent<Equipment>().saveEquip();
        Equipment[21].GetComponent<Equipment>().saveEquip();
        Equipment[22].GetComponent<Equipment>().saveEquip();
        Equipment[23].GetComponent<Equipment>().saveEquip();
        Equipment[24].GetComponent<Equipment>().saveEquip();
        Equipment[25].GetComponent<Equipment>().saveEquip();
        Equipment[26].GetComponent<Equipment>().saveEquip();
        Equipment[27].GetComponent<Equipment>().saveEquip();
        Equipment[28].GetComponent<Equipment>().saveEquip();
        Equipment[29].GetComponent<Equipment>().saveEquip();
        Equipment[30].GetComponent<Equipment>().saveEquip();
        Equipment[31].GetComponent<Equipment>().saveEquip();
        Equipment[32].GetComponent<Equipment>().saveEquip();
        Equipment[33].GetComponent<Equipment>().saveEquip();
        Equipment[34].GetComponent<Equipment>().saveEquip();
        Equipment[35].GetComponent<Equipment>().saveEquip();
        Equipment[36].GetComponent<Equipment>().saveEquip();
        Equipment[37].GetComponent<Equipment>().saveEquip();
        Equipment[38].GetComponent<Equipment>().saveEquip();
        Equipment[39].GetComponent<Equipment>().saveEquip();
        Equipment[40].GetComponent<Equipment>().saveEquip();
        Equipment[41].GetComponent<Equipment>().saveEquip();
        Equipment[42].GetComponent<Equipment>().saveEquip();
        // The pass continues without gaps through index 83; every element in that range must exist
        // and carry an Equipment component.
        Equipment[43].GetComponent<Equipment>().saveEquip();
        Equipment[44].GetComponent<Equipment>().saveEquip();
        Equipment[45].GetComponent<Equipment>().saveEquip();
        Equipment[46].GetComponent<Equipment>().saveEquip();
        Equipment[47].GetComponent<Equipment>().saveEquip();
        Equipment[48].GetComponent<Equipment>().saveEquip();
        Equipment[49].GetComponent<Equipment>().saveEquip();
        Equipment[50].GetComponent<Equipment>().saveEquip();
        Equipment[51].GetComponent<Equipment>().saveEquip();
        Equipment[52].GetComponent<Equipment>().saveEquip();
        Equipment[53].GetComponent<Equipment>().saveEquip();
        Equipment[54].GetComponent<Equipment>().saveEquip();
        Equipment[55].GetComponent<Equipment>().saveEquip();
        Equipment[56].GetComponent<Equipment>().saveEquip();
        Equipment[57].GetComponent<Equipment>().saveEquip();
        Equipment[58].GetComponent<Equipment>().saveEquip();
        Equipment[59].GetComponent<Equipment>().saveEquip();
        Equipment[60].GetComponent<Equipment>().saveEquip();
        Equipment[61].GetComponent<Equipment>().saveEquip();
        Equipment[62].GetComponent<Equipment>().saveEquip();
        Equipment[63].GetComponent<Equipment>().saveEquip();
        Equipment[64].GetComponent<Equipment>().saveEquip();
        Equipment[65].GetComponent<Equipment>().saveEquip();
        Equipment[66].GetComponent<Equipment>().saveEquip();
        Equipment[67].GetComponent<Equipment>().saveEquip();
        Equipment[68].GetComponent<Equipment>().saveEquip();
        Equipment[69].GetComponent<Equipment>().saveEquip();
        Equipment[70].GetComponent<Equipment>().saveEquip();
        Equipment[71].GetComponent<Equipment>().saveEquip();
        Equipment[72].GetComponent<Equipment>().saveEquip();
        Equipment[73].GetComponent<Equipment>().saveEquip();
        Equipment[74].GetComponent<Equipment>().saveEquip();
        Equipment[75].GetComponent<Equipment>().saveEquip();
        Equipment[76].GetComponent<Equipment>().saveEquip();
        Equipment[77].GetComponent<Equipment>().saveEquip();
        Equipment[78].GetComponent<Equipment>().saveEquip();
        Equipment[79].GetComponent<Equipment>().saveEquip();
        Equipment[80].GetComponent<Equipment>().saveEquip();
        Equipment[81].GetComponent<Equipment>().saveEquip();
        Equipment[82].GetComponent<Equipment>().saveEquip();
        Equipment[83].GetComponent<Equipment>().saveEquip();
        // The 16 rune objects save twice, first through their Equipment component here and then
        // through runeScript below, so each rune object must carry both.
        Runes[0].GetComponent<Equipment>().saveEquip();
        Runes[1].GetComponent<Equipment>().saveEquip();
        Runes[2].GetComponent<Equipment>().saveEquip();
        Runes[3].GetComponent<Equipment>().saveEquip();
        Runes[4].GetComponent<Equipment>().saveEquip();
        Runes[5].GetComponent<Equipment>().saveEquip();
        Runes[6].GetComponent<Equipment>().saveEquip();
        Runes[7].GetComponent<Equipment>().saveEquip();
        Runes[8].GetComponent<Equipment>().saveEquip();
        Runes[9].GetComponent<Equipment>().saveEquip();
        Runes[10].GetComponent<Equipment>().saveEquip();
        Runes[11].GetComponent<Equipment>().saveEquip();
        Runes[12].GetComponent<Equipment>().saveEquip();
        Runes[13].GetComponent<Equipment>().saveEquip();
        Runes[14].GetComponent<Equipment>().saveEquip();
        Runes[15].GetComponent<Equipment>().saveEquip();
        // The runeScript pass runs after all Equipment saves for the runes, so where both write
        // the same key, the runeScript value is the one that remains.
        Runes[0].GetComponent<runeScript>().saveRune();
        Runes[1].GetComponent<runeScript>().saveRune();
        Runes[2].GetComponent<runeScript>().saveRune();
        Runes[3].GetComponent<runeScript>().saveRune();
        Runes[4].GetComponent<runeScript>().saveRune();
        Runes[5].GetComponent<runeScript>().saveRune();
        Runes[6].GetComponent<runeScript>().saveRune();
        Runes[7].GetComponent<runeScript>().saveRune();
        Runes[8].GetComponent<runeScript>().saveRune();
        Runes[9].GetComponent<runeScript>().saveRune();
        Runes[10].GetComponent<runeScript>().saveRune();
        Runes[11].GetComponent<runeScript>().saveRune();
        Runes[12].GetComponent<runeScript>().saveRune();
        Runes[13].GetComponent<runeScript>().saveRune();
        Runes[14].GetComponent<runeScript>().saveRune();
        Runes[15].GetComponent<runeScript>().saveRune();
        // Items 0 to 23 save through ItemScript; an item key exists in the rebuilt save only if a
        // call after DeleteAll writes it.
        items[0].GetComponent<ItemScript>().saveItem();
        items[1].GetComponent<ItemScript>().saveItem();
        items[2].GetComponent<ItemScript>().saveItem();
        items[3].GetComponent<ItemScript>().saveItem();
        items[4].GetComponent<ItemScript>().saveItem();
        items[5].GetComponent<ItemScript>().saveItem();
        items[6].GetComponent<ItemScript>().saveItem();
        items[7].GetComponent<ItemScript>().saveItem();
        items[8].GetComponent<ItemScript>().saveItem();
        items[9].GetComponent<ItemScript>().saveItem();
        items[10].GetComponent<ItemScript>().saveItem();
        items[11].GetComponent<ItemScript>().saveItem();
        items[12].GetComponent<ItemScript>().saveItem();
        items[13].GetComponent<ItemScript>().saveItem();
        items[14].GetComponent<ItemScript>().saveItem();
        items[15].GetComponent<ItemScript>().saveItem();
        items[16].GetComponent<ItemScript>().saveItem();
        items[17].GetComponent<ItemScript>().saveItem();
        items[18].GetComponent<ItemScript>().saveItem();
        items[19].GetComponent<ItemScript>().saveItem();
        items[20].GetComponent<ItemScript>().saveItem();
        items[21].GetComponent<ItemScript>().saveItem();
        items[22].GetComponent<ItemScript>().saveItem();
        items[23].GetComponent<ItemScript>().saveItem();

        // Each open bestiary entry writes 1 under its own stateName key; a closed one writes
        // nothing, so its key is absent after the wipe and GetInt on it returns 0. IsOpen is read
        // from the component here, after the wipe. If two entries share a stateName, one open
        // entry is enough to leave it at 1.
        if (EnemyButtons[0].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[0].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[1].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[1].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[2].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[2].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[3].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[3].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[4].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[4].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[5].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[5].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[6].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[6].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[7].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[7].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[8].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[8].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[9].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[9].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[10].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[10].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[11].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[11].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[12].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[12].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[13].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[13].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[14].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[14].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[15].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[15].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[16].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[16].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[17].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[17].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[18].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[18].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[19].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[19].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[20].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[20].GetComponent<EnemyBestiary>().stateName, 1);
        // Indices 21 to 39 follow the same open-only rule; the range ends at 39, matching the 40
        // entries loaded before the wipe.
        if (EnemyButtons[21].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[21].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[22].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[22].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[23].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[23].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[24].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[24].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[25].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[25].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[26].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[26].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[27].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[27].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[28].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[28].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[29].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[29].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[30].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[30].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[31].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[31].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[32].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[32].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[33].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[33].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[34].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[34].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[35].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[35].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[36].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[36].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[37].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[37].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[38].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[38].GetComponent<EnemyBestiary>().stateName, 1);
        if (EnemyButtons[39].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(EnemyButtons[39].GetComponent<EnemyBestiary>().stateName, 1);


        // trophy_1 entries 0 to 59 get the same open-only flagging as the bestiary, each keyed by
        // its own stateName.
        if (trophy_1[0].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[0].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[1].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[1].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[2].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[2].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[3].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[3].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[4].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[4].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[5].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[5].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[6].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[6].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[7].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[7].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[8].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[8].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[9].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[9].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[10].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[10].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[11].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[11].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[12].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[12].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[13].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[13].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[14].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[14].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[15].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[15].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[16].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[16].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[17].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[17].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[18].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[18].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[19].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[19].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[20].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[20].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[21].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[21].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[22].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[22].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[23].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[23].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[24].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[24].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[25].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[25].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[26].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[26].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[27].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[27].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[28].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[28].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[29].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[29].GetComponent<EnemyBestiary>().stateName, 1);
        // The same rule continues; a trophy that is not open is left without a key rather than
        // written as 0.
        if (trophy_1[30].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[30].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[31].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[31].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[32].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[32].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[33].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[33].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[34].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[34].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[35].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[35].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[36].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[36].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[37].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[37].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[38].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[38].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[39].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[39].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[40].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[40].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[41].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[41].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[42].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[42].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[43].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[43].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[44].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[44].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[45].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[45].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[46].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[46].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[47].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[47].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[48].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[48].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[49].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[49].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[50].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[50].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[51].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[51].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[52].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[52].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[53].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[53].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[54].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[54].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[55].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[55].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[56].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[56].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[57].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[57].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[58].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[58].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_1[59].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_1[59].GetComponent<EnemyBestiary>().stateName, 1);
        // trophy_2 repeats the rule for its 60 entries; because every write here is 1, a stateName
        // shared with a trophy_1 or bestiary entry ends at 1 if any of them is open.
        if (trophy_2[0].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[0].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[1].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[1].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[2].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[2].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[3].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[3].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[4].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[4].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[5].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[5].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[6].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[6].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[7].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[7].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[8].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[8].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[9].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[9].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[10].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[10].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[11].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[11].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[12].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[12].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[13].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[13].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[14].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[14].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[15].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[15].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[16].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[16].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[17].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[17].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[18].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[18].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[19].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[19].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[20].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[20].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[21].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[21].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[22].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[22].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[23].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[23].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[24].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[24].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[25].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[25].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[26].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[26].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[27].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[27].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[28].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[28].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[29].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[29].GetComponent<EnemyBestiary>().stateName, 1);
        // Indices 30 to 59 finish the trophy_2 pass; all flag writes are done before sceneNumber,
        // stats and the counter are stored.
        if (trophy_2[30].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[30].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[31].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[31].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[32].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[32].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[33].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[33].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[34].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[34].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[35].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[35].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[36].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[36].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[37].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[37].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[38].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[38].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[39].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[39].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[40].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[40].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[41].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[41].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[42].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[42].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[43].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[43].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[44].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[44].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[45].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[45].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[46].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[46].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[47].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[47].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[48].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[48].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[49].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[49].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[50].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[50].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[51].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[51].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[52].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[52].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[53].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[53].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[54].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[54].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[55].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[55].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[56].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[56].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[57].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[57].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[58].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[58].GetComponent<EnemyBestiary>().stateName, 1);
        if (trophy_2[59].GetComponent<EnemyBestiary>().IsOpen == true)
            PlayerPrefs.SetInt(trophy_2[59].GetComponent<EnemyBestiary>().stateName, 1);

        // sceneNumber is set to 1 on every call, whatever value the old save held before the wipe.
        PlayerPrefs.SetInt("sceneNumber", 1);
        // HeroStats writes its own data after gear, runes, items and flags, so if it sets any key
        // also set above, its value is the one kept.
        HS.saveStats();
        // recipe is set to 1 on every call; no earlier value is carried over.
        PlayerPrefs.SetInt("recipe", 1);
        // Stores the counter computed before the wipe, so a later call finds it with HasKey and
        // adds one: after the first call NG+ is 2, after the second it is 3.
        PlayerPrefs.SetInt("NG+", NG);
        // Without this, PlayerPrefs changes are written to disk when the application quits
        // normally; Save writes the rebuilt store now, so a later crash does not lose the new
        // cycle.
        PlayerPrefs.Save();
    }
}
