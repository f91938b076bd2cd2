/*
 * Records a game checkpoint and restores the hero to it. When a scene starts, Start can have the
 * wired enemies load their state and then clears the numbered "enem_" keys. If the checkpoint
 * stored in PlayerPrefs is this point's number, Start moves the hero and camera here. save() goes
 * through every wired object: fixed-size equipment, rune and item arrays, a counted slice of maps,
 * and optional enemies, boxes, levers, stones, platforms, walls, zones, plot objects and the pool.
 * Each object writes its own state. save() then stores hero flags and this point's numbers,
 * refills the hero, clears the enemy keys again and flushes PlayerPrefs to disk. Start must run
 * before save(), because save() uses the hero components that Start caches.
 */
using UnityEngine;

/// <summary>
/// The many numbered single-object fields are filled in by hand in the Inspector; each group is
/// handled by an unrolled block in save(), and some also in loadEn(). Adding a slot means adding
/// both a field and a matching null-checked call.
/// </summary>
public class SavePoint : MonoBehaviour
{
	/// <summary>
	/// Start reads HeroController and HeroStats from this object, so it must carry both components.
	/// Without them, the first use of HC or HS fails with a null reference.
	/// </summary>
	public GameObject hero;

	/// <summary>
	/// Only activated, never deactivated, here: save(true) shows it and save(false) leaves it
	/// untouched, so whatever hides it again lives elsewhere.
	/// </summary>
	public GameObject confirmSave;
	/// <summary>
	/// save() indexes this array directly from 0 through 83, so it needs at least 84 entries, each
	/// carrying an Equipment component. Entries past index 83 are never saved, and a short array
	/// stops save() part-way with an index error before anything is flushed.
	/// </summary>
	public GameObject[] Equipment;

	/// <summary>
	/// save() uses indexes 0 through 15, and each entry needs both an Equipment and a runeScript
	/// component, because both are called on every rune.
	/// </summary>
	public GameObject[] Runes;

	/// <summary>
	/// save() calls saveItem on indexes 0 through 27, so at least 28 entries with an ItemScript are
	/// required; any beyond that are ignored.
	/// </summary>
	public GameObject[] items;

	[Header("КАРТА")]
	public GameObject[] maps;
	/// <summary>
	/// Decides how many map entries save() visits. For example, 3 saves maps[0], maps[1] and
	/// maps[2]. Zero or a negative value saves none, and values above 140 behave like 140 because
	/// the checks stop there.
	/// </summary>
	public int numberOfMaps;

	[Header("ВРАГИ")]
	public bool loadEnemies;
	/// <summary>
	/// Optional slots. A null entry is skipped by both save() and loadEn(). Unity's null check also
	/// treats a destroyed object as null, so an enemy destroyed during play is skipped too.
	/// </summary>
	public GameObject enemy_1;
	public GameObject enemy_2;
	public GameObject enemy_3;
	public GameObject enemy_4;
	public GameObject enemy_5;
	public GameObject enemy_6;
	public GameObject enemy_7;
	public GameObject enemy_8;
	public GameObject enemy_9;
	public GameObject enemy_10;

	[Header("СУНДУКИ")]
	public GameObject box_1;
	public GameObject box_2;
	public GameObject box_3;
	public GameObject box_4;
	public GameObject box_5;
	public GameObject box_6;
	public GameObject box_7;
	public GameObject box_8;
	public GameObject box_9;
	public GameObject box_10;
	public GameObject box_11;
	public GameObject box_12;
	public GameObject box_13;
	public GameObject box_14;
	public GameObject box_15;
	public GameObject box_16;
	public GameObject box_17;
	public GameObject box_18;
	public GameObject box_19;
	public GameObject box_20;
	public GameObject box_21;
	public GameObject box_22;
	public GameObject box_23;
	public GameObject box_24;
	public GameObject box_25;
	public GameObject box_26;
	public GameObject box_27;
	public GameObject box_28;
	public GameObject box_29;
	public GameObject box_30;
	public GameObject box_31;
	public GameObject box_32;
	public GameObject box_33;
	public GameObject box_34;
	public GameObject box_35;
	public GameObject box_36;
	public GameObject box_37;
	public GameObject box_38;
	public GameObject box_39;
	public GameObject box_40;

	[Header("РЫЧАГИ")]
	public GameObject lever_1;
	public GameObject lever_2;
	public GameObject lever_3;
	public GameObject lever_4;
	public GameObject lever_5;

	[Header("КАМНИ")]
	public GameObject stone_1;
	public GameObject stone_2;
	public GameObject stone_3;

	[Header("KICK DOWN PLATFORMS")]
	public GameObject kickDown_1;
	public GameObject kickDown_2;
	public GameObject kickDown_3;
	public GameObject kickDown_4;
	public GameObject kickDown_5;

	[Header("РАЗРУШАЕМЫЕ СТЕНЫ")]
	public GameObject DestrWall_1;
	public GameObject DestrWall_2;
	public GameObject DestrWall_3;
	public GameObject DestrWall_4;
	public GameObject DestrWall_5;

	[Header("ЭЛЕМЕНТАЛЬНЫЕ СТЕНЫ")]
	public GameObject ElementalWall_1;
	public GameObject ElementalWall_2;
	public GameObject ElementalWall_3;
	public GameObject ElementalWall_4;
	public GameObject ElementalWall_5;
	public GameObject ElementalWall_6;
	public GameObject ElementalWall_7;

	[Header("ФАЙТ ЗОНЫ")]
	public GameObject FightZone_1;
	public GameObject FightZone_2;
	public GameObject FightZone_3;
	public GameObject FightZone_4;
	public GameObject FightZone_5;
	public GameObject FightZone_6;
	public GameObject FightZone_7;
	public GameObject FightZone_8;
	public GameObject FightZone_9;
	public GameObject FightZone_10;

	[Header("PLOT OBJECT")]
	public GameObject plot_1;
	public GameObject plot_2;
	public GameObject plot_3;
	public GameObject plot_4;
	public GameObject plot_5;
	public GameObject plot_6;
	public GameObject plot_7;
	public GameObject plot_8;
	public GameObject plot_9;
	public GameObject plot_10;

	[Header("КРОВАВЫЙ БАССЕЙН")]
	public GameObject bloodPool;

	[Header("ПРОЧЕЕ")]
	public int pointNumber;
	/// <summary>
	/// Written to PlayerPrefs by save(); this class never reads it back.
	/// </summary>
	public int sceneNumber;
	/// <summary>
	/// Target position for the hero on load. It must be assigned on any point whose number can
	/// match, or Start fails when it reads the position.
	/// </summary>
	public Transform savePosition;
	/// <summary>
	/// Optional object switched on only when this point is the restored checkpoint; null is allowed
	/// and skipped.
	/// </summary>
	public GameObject loadBackground;
	/// <summary>
	/// When set, a restored hero is turned 180 degrees about Y to face the other way.
	/// </summary>
	public bool rotateLeft;
    /// <summary>
    /// Runs once per scene load. It caches the hero components first, because both the restore code
    /// below and any later save() depend on HC and HS.
    /// </summary>
    void Start()
    {
		HC = hero.GetComponent<HeroController>();
		HS = hero.GetComponent<HeroStats>();
		// Enemies load before the keys are cleared, so anything they read from "enem_" keys is
		// read before removal. Here n is still 0, so the sweep removes "enem_0" through
		// "enem_100".
		if (loadEnemies)
        {
			loadEn();
			deleteEnemies();
		}
		// Only the point whose number matches the last save restores the hero. All other save
		// points in the scene leave the hero where it is.
		if (PlayerPrefs.GetInt("pointNumber") == pointNumber)
        {
			hero.transform.position = savePosition.position;
			// centerHero is read after the hero has moved, so if it moves with the hero it gives
			// the new spot. The follow object and camera then start there, not at the old
			// position.
			HC.camFollowObject.transform.position = HS.centerHero.position;
			// Only x and y follow the hero. The camera keeps its own z so its depth from the scene
			// stays the same.
			HC.cam.transform.position = new Vector3(HS.centerHero.position.x, HS.centerHero.position.y, HC.cam.transform.position.z);
            if (rotateLeft)
            {
				// Sets an absolute rotation rather than adding to the current one, so the hero
				// faces the same way however it was turned before.
				hero.transform.rotation = Quaternion.Euler(0, 180f, 0);
			}
			if (loadBackground != null)
            {
				loadBackground.SetActive(true);
			}
        }
    }

	/// <summary>
	/// Null until Start runs; save() uses both, so it must not be called before this object's
	/// Start.
	/// </summary>
	private HeroController HC;
	private HeroStats HS;
    /// <summary>
    /// Writes the whole checkpoint. Component saves come first, then slot clears and hero flags,
    /// then this point's numbers. After that the hero is refilled, the enemy keys are cleared and
    /// PlayerPrefs.Save flushes. An exception anywhere, such as a short array or a missing
    /// component, aborts the rest, including the flush.
    /// </summary>
    public void save(bool withConfirm)
    {
		// Each call asks that entry's Equipment to save itself. The fixed indexes mean the array
		// length and order must match the 84 expected entries.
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

		// Every rune is saved twice over: first all 16 through Equipment, then all 16 through
		// runeScript, in that order.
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

		// Items are saved by fixed index, 0 through 27, with no null check, so every one of these
		// slots must be filled.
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
		items[24].GetComponent<ItemScript>().saveItem();
		items[25].GetComponent<ItemScript>().saveItem();
		items[26].GetComponent<ItemScript>().saveItem();
		items[27].GetComponent<ItemScript>().saveItem();

		// Each check adds one more map, so numberOfMaps works as a count. With 5, the checks for 1
		// through 5 pass and maps[0] to maps[4] save, while every later check fails.
		if (numberOfMaps >= 1)
        {
			maps[0].GetComponent<saveMaps>().save();
        }
		if (numberOfMaps >= 2)
		{
			maps[1].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 3)
		{
			maps[2].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 4)
		{
			maps[3].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 5)
		{
			maps[4].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 6)
		{
			maps[5].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 7)
		{
			maps[6].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 8)
		{
			maps[7].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 9)
		{
			maps[8].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 10)
		{
			maps[9].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 11)
		{
			maps[10].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 12)
		{
			maps[11].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 13)
		{
			maps[12].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 14)
		{
			maps[13].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 15)
		{
			maps[14].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 16)
		{
			maps[15].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 17)
		{
			maps[16].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 18)
		{
			maps[17].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 19)
		{
			maps[18].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 20)
		{
			maps[19].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 21)
		{
			maps[20].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 22)
		{
			maps[21].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 23)
		{
			maps[22].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 24)
		{
			maps[23].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 25)
		{
			maps[24].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 26)
		{
			maps[25].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 27)
		{
			maps[26].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 28)
		{
			maps[27].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 29)
		{
			maps[28].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 30)
		{
			maps[29].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 31)
		{
			maps[30].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 32)
		{
			maps[31].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 33)
		{
			maps[32].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 34)
		{
			maps[33].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 35)
		{
			maps[34].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 36)
		{
			maps[35].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 37)
		{
			maps[36].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 38)
		{
			maps[37].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 39)
		{
			maps[38].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 40)
		{
			maps[39].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 41)
		{
			maps[40].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 42)
		{
			maps[41].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 43)
		{
			maps[42].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 44)
		{
			maps[43].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 45)
		{
			maps[44].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 46)
		{
			maps[45].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 47)
		{
			maps[46].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 48)
		{
			maps[47].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 49)
		{
			maps[48].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 50)
		{
			maps[49].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 51)
		{
			maps[50].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 52)
		{
			maps[51].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 53)
		{
			maps[52].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 54)
		{
			maps[53].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 55)
		{
			maps[54].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 56)
		{
			maps[55].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 57)
		{
			maps[56].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 58)
		{
			maps[57].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 59)
		{
			maps[58].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 60)
		{
			maps[59].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 61)
		{
			maps[60].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 62)
		{
			maps[61].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 63)
		{
			maps[62].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 64)
		{
			maps[63].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 65)
		{
			maps[64].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 66)
		{
			maps[65].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 67)
		{
			maps[66].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 68)
		{
			maps[67].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 69)
		{
			maps[68].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 70)
		{
			maps[69].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 71)
		{
			maps[70].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 72)
		{
			maps[71].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 73)
		{
			maps[72].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 74)
		{
			maps[73].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 75)
		{
			maps[74].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 76)
		{
			maps[75].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 77)
		{
			maps[76].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 78)
		{
			maps[77].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 79)
		{
			maps[78].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 80)
		{
			maps[79].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 81)
		{
			maps[80].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 82)
		{
			maps[81].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 83)
		{
			maps[82].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 84)
		{
			maps[83].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 85)
		{
			maps[84].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 86)
		{
			maps[85].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 87)
		{
			maps[86].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 88)
		{
			maps[87].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 89)
		{
			maps[88].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 90)
		{
			maps[89].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 91)
		{
			maps[90].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 92)
		{
			maps[91].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 93)
		{
			maps[92].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 94)
		{
			maps[93].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 95)
		{
			maps[94].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 96)
		{
			maps[95].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 97)
		{
			maps[96].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 98)
		{
			maps[97].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 99)
		{
			maps[98].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 100)
		{
			maps[99].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 101)
		{
			maps[100].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 102)
		{
			maps[101].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 103)
		{
			maps[102].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 104)
		{
			maps[103].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 105)
		{
			maps[104].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 106)
		{
			maps[105].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 107)
		{
			maps[106].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 108)
		{
			maps[107].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 109)
		{
			maps[108].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 110)
		{
			maps[109].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 111)
		{
			maps[110].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 112)
		{
			maps[111].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 113)
		{
			maps[112].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 114)
		{
			maps[113].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 115)
		{
			maps[114].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 116)
		{
			maps[115].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 117)
		{
			maps[116].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 118)
		{
			maps[117].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 119)
		{
			maps[118].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 120)
		{
			maps[119].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 121)
		{
			maps[120].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 122)
		{
			maps[121].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 123)
		{
			maps[122].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 124)
		{
			maps[123].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 125)
		{
			maps[124].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 126)
		{
			maps[125].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 127)
		{
			maps[126].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 128)
		{
			maps[127].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 129)
		{
			maps[128].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 130)
		{
			maps[129].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 131)
		{
			maps[130].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 132)
		{
			maps[131].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 133)
		{
			maps[132].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 134)
		{
			maps[133].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 135)
		{
			maps[134].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 136)
		{
			maps[135].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 137)
		{
			maps[136].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 138)
		{
			maps[137].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 139)
		{
			maps[138].GetComponent<saveMaps>().save();
		}
		if (numberOfMaps >= 140)
		{
			maps[139].GetComponent<saveMaps>().save();
		}

		// The key is built left to right as strings: "Equip" + 1 gives "Equip1", then + 1 gives
		// "Equip11". This block writes 0 under "Equip11" when the first weapon slot is empty.
		// Nothing is written here when the slot is filled.
		if (HS.Weapon_1 == null)
        {
			PlayerPrefs.SetInt("Equip" + 1 + 1, 0);
		}

		if (HS.Weapon_2 == null)
		{
			PlayerPrefs.SetInt("Equip" + 1 + 2, 0);
		}

		// Slot keys follow the pattern of type digit then slot digit: 1 for weapon, 2 for rune, 3
		// for helmet, 4 for armor, 5 for boots. So this writes "Equip21" and the boots below write
		// "Equip51" and "Equip52".
		if (HS.Runes_1 == null)
		{
			PlayerPrefs.SetInt("Equip" + 2 + 1, 0);
		}

		if (HS.Runes_2 == null)
		{
			PlayerPrefs.SetInt("Equip" + 2 + 2, 0);
		}

		if (HS.Helmet_1 == null)
        {
			PlayerPrefs.SetInt("Equip" + 3 + 1, 0);
		}

		if (HS.Helmet_2 == null)
		{
			PlayerPrefs.SetInt("Equip" + 3 + 2, 0);
		}

		if (HS.Armor_1 == null)
		{
			PlayerPrefs.SetInt("Equip" + 4 + 1, 0);
		}

		if (HS.Armor_2 == null)
		{
			PlayerPrefs.SetInt("Equip" + 4 + 2, 0);
		}

		if (HS.Boots_1 == null)
		{
			PlayerPrefs.SetInt("Equip" + 5 + 1, 0);
		}

		if (HS.Boots_2 == null)
		{
			PlayerPrefs.SetInt("Equip" + 5 + 2, 0);
		}



		// The stored value is inverted: isEquip_1 true saves 0 and false saves 1. Code reading
		// "IsEquip" has to use the same mapping.
		if (HS.isEquip_1)
        {
			PlayerPrefs.SetInt("IsEquip", 0);
        }
        else
        {
			PlayerPrefs.SetInt("IsEquip", 1);
		}

		// Each assigned and still-existing enemy saves through its EnemyStats; missing slots are
		// skipped.
		if (enemy_1 != null)
		{
			enemy_1.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_2 != null)
		{
			enemy_2.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_3 != null)
		{
			enemy_3.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_4 != null)
		{
			enemy_4.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_5 != null)
		{
			enemy_5.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_6 != null)
		{
			enemy_6.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_7 != null)
		{
			enemy_7.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_8 != null)
		{
			enemy_8.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_9 != null)
		{
			enemy_9.GetComponent<EnemyStats>().enemySave();
		}
		if (enemy_10 != null)
		{
			enemy_10.GetComponent<EnemyStats>().enemySave();
		}

		// Boxes save through BoxScript, skipping unassigned or destroyed slots.
		if (box_1 != null)
		{
			box_1.GetComponent<BoxScript>().saveBox();
		}
		if (box_2 != null)
		{
			box_2.GetComponent<BoxScript>().saveBox();
		}
		if (box_3 != null)
		{
			box_3.GetComponent<BoxScript>().saveBox();
		}
		if (box_4 != null)
		{
			box_4.GetComponent<BoxScript>().saveBox();
		}
		if (box_5 != null)
		{
			box_5.GetComponent<BoxScript>().saveBox();
		}
		if (box_6 != null)
		{
			box_6.GetComponent<BoxScript>().saveBox();
		}
		if (box_7 != null)
		{
			box_7.GetComponent<BoxScript>().saveBox();
		}
		if (box_8 != null)
		{
			box_8.GetComponent<BoxScript>().saveBox();
		}
		if (box_9 != null)
		{
			box_9.GetComponent<BoxScript>().saveBox();
		}
		if (box_10 != null)
		{
			box_10.GetComponent<BoxScript>().saveBox();
		}
		if (box_11 != null)
		{
			box_11.GetComponent<BoxScript>().saveBox();
		}
		if (box_12 != null)
		{
			box_12.GetComponent<BoxScript>().saveBox();
		}
		if (box_13 != null)
		{
			box_13.GetComponent<BoxScript>().saveBox();
		}
		if (box_14 != null)
		{
			box_14.GetComponent<BoxScript>().saveBox();
		}
		if (box_15 != null)
		{
			box_15.GetComponent<BoxScript>().saveBox();
		}
		if (box_16 != null)
		{
			box_16.GetComponent<BoxScript>().saveBox();
		}
		if (box_17 != null)
		{
			box_17.GetComponent<BoxScript>().saveBox();
		}
		if (box_18 != null)
		{
			box_18.GetComponent<BoxScript>().saveBox();
		}
		if (box_19 != null)
		{
			box_19.GetComponent<BoxScript>().saveBox();
		}
		if (box_20 != null)
		{
			box_20.GetComponent<BoxScript>().saveBox();
		}
		if (box_21 != null)
		{
			box_21.GetComponent<BoxScript>().saveBox();
		}
		if (box_22 != null)
		{
			box_22.GetComponent<BoxScript>().saveBox();
		}
		if (box_23 != null)
		{
			box_23.GetComponent<BoxScript>().saveBox();
		}
		if (box_24 != null)
		{
			box_24.GetComponent<BoxScript>().saveBox();
		}
		if (box_25 != null)
		{
			box_25.GetComponent<BoxScript>().saveBox();
		}
		if (box_26 != null)
		{
			box_26.GetComponent<BoxScript>().saveBox();
		}
		if (box_27 != null)
		{
			box_27.GetComponent<BoxScript>().saveBox();
		}
		if (box_28 != null)
		{
			box_28.GetComponent<BoxScript>().saveBox();
		}
		if (box_29 != null)
		{
			box_29.GetComponent<BoxScript>().saveBox();
		}
		if (box_30 != null)
		{
			box_30.GetComponent<BoxScript>().saveBox();
		}
		if (box_31 != null)
		{
			box_31.GetComponent<BoxScript>().saveBox();
		}
		if (box_32 != null)
		{
			box_32.GetComponent<BoxScript>().saveBox();
		}
		if (box_33 != null)
		{
			box_33.GetComponent<BoxScript>().saveBox();
		}
		if (box_34 != null)
		{
			box_34.GetComponent<BoxScript>().saveBox();
		}
		if (box_35 != null)
		{
			box_35.GetComponent<BoxScript>().saveBox();
		}
		if (box_36 != null)
		{
			box_36.GetComponent<BoxScript>().saveBox();
		}
		if (box_37 != null)
		{
			box_37.GetComponent<BoxScript>().saveBox();
		}
		if (box_38 != null)
		{
			box_38.GetComponent<BoxScript>().saveBox();
		}
		if (box_39 != null)
		{
			box_39.GetComponent<BoxScript>().saveBox();
		}
		if (box_40 != null)
		{
			box_40.GetComponent<BoxScript>().saveBox();
		}

		// Levers, stones, platforms, walls and zones below follow the same pattern: every non-null
		// slot calls its own component's save method.
		if (lever_1 != null)
		{
			lever_1.GetComponent<LeverScript>().saveLever();
		}
		if (lever_2 != null)
		{
			lever_2.GetComponent<LeverScript>().saveLever();
		}
		if (lever_3 != null)
		{
			lever_3.GetComponent<LeverScript>().saveLever();
		}
		if (lever_4 != null)
		{
			lever_4.GetComponent<LeverScript>().saveLever();
		}
		if (lever_5 != null)
		{
			lever_5.GetComponent<LeverScript>().saveLever();
		}

		if (stone_1 != null)
		{
			stone_1.GetComponent<stonesScript>().saveStone();
		}
		if (stone_2 != null)
		{
			stone_2.GetComponent<stonesScript>().saveStone();
		}
		if (stone_3 != null)
		{
			stone_3.GetComponent<stonesScript>().saveStone();
		}
	
		if (kickDown_1 != null)
		{
			kickDown_1.GetComponent<kickDownPlatform>().saveKickDown();
		}
		if (kickDown_2 != null)
		{
			kickDown_2.GetComponent<kickDownPlatform>().saveKickDown();
		}
		if (kickDown_3 != null)
		{
			kickDown_3.GetComponent<kickDownPlatform>().saveKickDown();
		}
		if (kickDown_4 != null)
		{
			kickDown_4.GetComponent<kickDownPlatform>().saveKickDown();
		}
		if (kickDown_5 != null)
		{
			kickDown_5.GetComponent<kickDownPlatform>().saveKickDown();
		}

		if (DestrWall_1 != null)
		{
			DestrWall_1.GetComponent<destroyedWall>().saveWall();
		}
		if (DestrWall_2 != null)
		{
			DestrWall_2.GetComponent<destroyedWall>().saveWall();
		}
		if (DestrWall_3 != null)
		{
			DestrWall_3.GetComponent<destroyedWall>().saveWall();
		}
		if (DestrWall_4 != null)
		{
			DestrWall_4.GetComponent<destroyedWall>().saveWall();
		}
		if (DestrWall_5 != null)
		{
			DestrWall_5.GetComponent<destroyedWall>().saveWall();
		}

		if (ElementalWall_1 != null)
		{
			ElementalWall_1.GetComponent<ElementalWall>().saveElementalWall();
		}
		if (ElementalWall_2 != null)
		{
			ElementalWall_2.GetComponent<ElementalWall>().saveElementalWall();
		}
		if (ElementalWall_3 != null)
		{
			ElementalWall_3.GetComponent<ElementalWall>().saveElementalWall();
		}
		if (ElementalWall_4 != null)
		{
			ElementalWall_4.GetComponent<ElementalWall>().saveElementalWall();
		}
		if (ElementalWall_5 != null)
		{
			ElementalWall_5.GetComponent<ElementalWall>().saveElementalWall();
		}
		if (ElementalWall_6 != null)
		{
			ElementalWall_6.GetComponent<ElementalWall>().saveElementalWall();
		}
		if (ElementalWall_7 != null)
		{
			ElementalWall_7.GetComponent<ElementalWall>().saveElementalWall();
		}

		if (FightZone_1 != null)
		{
			FightZone_1.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_2 != null)
		{
			FightZone_2.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_3 != null)
		{
			FightZone_3.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_4 != null)
		{
			FightZone_4.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_5 != null)
		{
			FightZone_5.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_6 != null)
		{
			FightZone_6.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_7 != null)
		{
			FightZone_7.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_8 != null)
		{
			FightZone_8.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_9 != null)
		{
			FightZone_9.GetComponent<FightZone>().saveZone();
		}
		if (FightZone_10 != null)
		{
			FightZone_10.GetComponent<FightZone>().saveZone();
		}

		// The single pool saves through BloodPool only when assigned.
		if (bloodPool != null)
		{
			bloodPool.GetComponent<BloodPool>().savePool();
		}

		// A plot flag is written as 1 under the object's plotName only while isTrue holds. A false
		// value writes nothing, so this code never clears a flag that was set before.
		if (plot_1 != null)
        {
            if (plot_1.GetComponent<PlotObject>().isTrue)
            {
				PlayerPrefs.SetInt(plot_1.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_2 != null)
		{
			if (plot_2.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_2.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_3 != null)
		{
			if (plot_3.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_3.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_4 != null)
		{
			if (plot_4.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_4.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_5 != null)
		{
			if (plot_5.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_5.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_6 != null)
		{
			if (plot_6.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_6.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_7 != null)
		{
			if (plot_7.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_7.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_8 != null)
		{
			if (plot_8.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_8.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_9 != null)
		{
			if (plot_9.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_9.GetComponent<PlotObject>().plotName, 1);
			}
		}
		if (plot_10 != null)
		{
			if (plot_10.GetComponent<PlotObject>().isTrue)
			{
				PlayerPrefs.SetInt(plot_10.GetComponent<PlotObject>().plotName, 1);
			}
		}

		// Each learned skill writes 1 under its numbered key, from "HeroSkill_1" to "HeroSkill_4".
		// An unlearned skill writes nothing, so keys set earlier stay.
		if (HC.kickDownSkill)
        {
			PlayerPrefs.SetInt("HeroSkill_1", 1);
		}
		if (HC.DoubleJumpSkill)
		{
			PlayerPrefs.SetInt("HeroSkill_2", 1);
		}
		if (HC.FrostResistanceSkill)
		{
			PlayerPrefs.SetInt("HeroSkill_3", 1);
		}
		if (HC.HighJumpSkill)
		{
			PlayerPrefs.SetInt("HeroSkill_4", 1);
		}

		// Marks this point as the checkpoint that Start will match on the next load. "Prolog" is
		// set to 1 on every save.
		PlayerPrefs.SetInt("pointNumber", pointNumber);
		PlayerPrefs.SetInt("sceneNumber", sceneNumber);
		PlayerPrefs.SetInt("Prolog", 1);
		// Hero stats are saved before the refill below, so the calls that follow change the hero
		// in play only after saveStats has been called.
		HS.saveStats();
		// Refills health and stamina to their maxima and calls DebuffOff with false, so using a
		// save point also restores the hero.
		HS.healthChange(HS.maxHealth);
		HS.staminaChange(HS.maxStamina, false, 0);
		HS.DebuffOff(false);
		// Resets the counter so this sweep removes "enem_1" through "enem_100". This runs after
		// the enemies above have saved.
		n = 1;
		deleteEnemies();
		// The confirmation object appears only when requested; a save with false stores the same
		// data silently.
		if (withConfirm == true)
        {
			confirmSave.SetActive(true);
		}
		// Flushes every PlayerPrefs change made during this call, including those made by the
		// component saves, to disk.
		PlayerPrefs.Save();
		Debug.Log("SAVE");
	}

	/// <summary>
	/// Asks each assigned, existing enemy to load through EnemyStats, in slot order 1 to 10. Start
	/// calls it before the key sweep.
	/// </summary>
	void loadEn()
	{
		if (enemy_1 != null)
		{
			enemy_1.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_2 != null)
		{
			enemy_2.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_3 != null)
		{
			enemy_3.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_4 != null)
		{
			enemy_4.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_5 != null)
		{
			enemy_5.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_6 != null)
		{
			enemy_6.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_7 != null)
		{
			enemy_7.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_8 != null)
		{
			enemy_8.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_9 != null)
		{
			enemy_9.GetComponent<EnemyStats>().enemyLoad();
		}
		if (enemy_10 != null)
		{
			enemy_10.GetComponent<EnemyStats>().enemyLoad();
		}
	}

	/// <summary>
	/// Counter for the recursive key sweep. It starts at 0, so the sweep from Start begins at
	/// "enem_0". It ends at 101 after any sweep, which is why save() resets it to 1 first.
	/// </summary>
	int n;
	/// <summary>
	/// Deletes one key per call and recurses until n passes 100. Starting from 1, it removes
	/// "enem_1" through "enem_100" in 100 nested calls. Starting from 0, it also removes "enem_0".
	/// A starting value above 100 still deletes that one key once.
	/// </summary>
	void deleteEnemies()
    {
		PlayerPrefs.DeleteKey("enem_" + n);
		n++;
		// The check comes after the increment, so the call that deletes "enem_100" raises n to 101
		// and the recursion stops.
		if (n <= 100)
		{
			deleteEnemies();
		}
	}
}
