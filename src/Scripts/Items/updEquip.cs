/*
 * Refreshes the whole inventory UI in one pass by calling upd on every configured entry.
 * updateEquipment covers 84 Equipment objects and 28 ItemScript objects, UpgRunesUpd covers 16
 * UpgRune objects, and UpdCreateRunes covers 10 createScript objects. The indices are written out
 * one by one, so each array must hold at least that many elements, each carrying the matching
 * component. A shorter array throws IndexOutOfRangeException at the first missing index and stops
 * the remaining calls, and elements past the written indices are never refreshed.
 */
using UnityEngine;

public class updEquip : MonoBehaviour 
{
	/// <summary>
	/// Needs at least 84 elements, indices 0 to 83, each with an Equipment component.
	/// </summary>
	public GameObject[] Equip;
	/// <summary>
	/// Needs at least 28 elements, indices 0 to 27, each with an ItemScript component.
	/// </summary>
	public GameObject[] Items;
	/// <summary>
	/// Needs at least 16 elements, each with an UpgRune component.
	/// </summary>
	public GameObject[] UpgRunes;
	/// <summary>
	/// Needs at least 10 elements, each with a createScript component.
	/// </summary>
	public GameObject[] CreateRunes;
	/// <summary>
	/// Refreshes every equipment entry first and then every item entry, in index order. Adding a
	/// slot to either array in the Inspector also needs a matching call here.
	/// </summary>
	public void updateEquipment()
	{

// Each call looks the component up again with GetComponent, so nothing is cached between
// refreshes.
Equip[0].GetComponent<Equipment>().upd();

Equip[1].GetComponent<Equipment>().upd();

Equip[2].GetComponent<Equipment>().upd();

Equip[3].GetComponent<Equipment>().upd();

Equip[4].GetComponent<Equipment>().upd();

Equip[5].GetComponent<Equipment>().upd();

Equip[6].GetComponent<Equipment>().upd();

Equip[7].GetComponent<Equipment>().upd();

Equip[8].GetComponent<Equipment>().upd();

Equip[9].GetComponent<Equipment>().upd();

Equip[10].GetComponent<Equipment>().upd();

Equip[11].GetComponent<Equipment>().upd();

Equip[12].GetComponent<Equipment>().upd();

Equip[13].GetComponent<Equipment>().upd();

Equip[14].GetComponent<Equipment>().upd();

Equip[15].GetComponent<Equipment>().upd();

Equip[16].GetComponent<Equipment>().upd();

Equip[17].GetComponent<Equipment>().upd();

Equip[18].GetComponent<Equipment>().upd();

Equip[19].GetComponent<Equipment>().upd();

Equip[20].GetComponent<Equipment>().upd();

Equip[21].GetComponent<Equipment>().upd();

Equip[22].GetComponent<Equipment>().upd();

Equip[23].GetComponent<Equipment>().upd();

Equip[24].GetComponent<Equipment>().upd();

// Any call that throws stops the rest of the pass, including the item refreshes below.
Equip[25].GetComponent<Equipment>().upd();

Equip[26].GetComponent<Equipment>().upd();

Equip[27].GetComponent<Equipment>().upd();

Equip[28].GetComponent<Equipment>().upd();

Equip[29].GetComponent<Equipment>().upd();

Equip[30].GetComponent<Equipment>().upd();

Equip[31].GetComponent<Equipment>().upd();

Equip[32].GetComponent<Equipment>().upd();

Equip[33].GetComponent<Equipment>().upd();

Equip[34].GetComponent<Equipment>().upd();

Equip[35].GetComponent<Equipment>().upd();

Equip[36].GetComponent<Equipment>().upd();

Equip[37].GetComponent<Equipment>().upd();

Equip[38].GetComponent<Equipment>().upd();

Equip[39].GetComponent<Equipment>().upd();

Equip[40].GetComponent<Equipment>().upd();

Equip[41].GetComponent<Equipment>().upd();

Equip[42].GetComponent<Equipment>().upd();

Equip[43].GetComponent<Equipment>().upd();

Equip[44].GetComponent<Equipment>().upd();

Equip[45].GetComponent<Equipment>().upd();

Equip[46].GetComponent<Equipment>().upd();

Equip[47].GetComponent<Equipment>().upd();

Equip[48].GetComponent<Equipment>().upd();

Equip[49].GetComponent<Equipment>().upd();

Equip[50].GetComponent<Equipment>().upd();

Equip[51].GetComponent<Equipment>().upd();

Equip[52].GetComponent<Equipment>().upd();

Equip[53].GetComponent<Equipment>().upd();

Equip[54].GetComponent<Equipment>().upd();

Equip[55].GetComponent<Equipment>().upd();

Equip[56].GetComponent<Equipment>().upd();

Equip[57].GetComponent<Equipment>().upd();

Equip[58].GetComponent<Equipment>().upd();

Equip[59].GetComponent<Equipment>().upd();

Equip[60].GetComponent<Equipment>().upd();

Equip[61].GetComponent<Equipment>().upd();

Equip[62].GetComponent<Equipment>().upd();

Equip[63].GetComponent<Equipment>().upd();

Equip[64].GetComponent<Equipment>().upd();

Equip[65].GetComponent<Equipment>().upd();

Equip[66].GetComponent<Equipment>().upd();

Equip[67].GetComponent<Equipment>().upd();

Equip[68].GetComponent<Equipment>().upd();

Equip[69].GetComponent<Equipment>().upd();

Equip[70].GetComponent<Equipment>().upd();

Equip[71].GetComponent<Equipment>().upd();

Equip[72].GetComponent<Equipment>().upd();

Equip[73].GetComponent<Equipment>().upd();

Equip[74].GetComponent<Equipment>().upd();

Equip[75].GetComponent<Equipment>().upd();

Equip[76].GetComponent<Equipment>().upd();

Equip[77].GetComponent<Equipment>().upd();

Equip[78].GetComponent<Equipment>().upd();

Equip[79].GetComponent<Equipment>().upd();

Equip[80].GetComponent<Equipment>().upd();

Equip[81].GetComponent<Equipment>().upd();

Equip[82].GetComponent<Equipment>().upd();

// Index 83 is the last equipment entry refreshed.
Equip[83].GetComponent<Equipment>().upd();

		// Item refreshes start here. ItemScript.upd rewrites each slot's count text and, for
		// usable items, sets the use button state from the hero's current stats.
		Items[0].GetComponent<ItemScript>().upd();
		Items[1].GetComponent<ItemScript>().upd();
		Items[2].GetComponent<ItemScript>().upd();
		Items[3].GetComponent<ItemScript>().upd();
		Items[4].GetComponent<ItemScript>().upd();
		Items[5].GetComponent<ItemScript>().upd();
		Items[6].GetComponent<ItemScript>().upd();
		Items[7].GetComponent<ItemScript>().upd();
		Items[8].GetComponent<ItemScript>().upd();
		Items[9].GetComponent<ItemScript>().upd();
		Items[10].GetComponent<ItemScript>().upd();
		Items[11].GetComponent<ItemScript>().upd();
		Items[12].GetComponent<ItemScript>().upd();
		Items[13].GetComponent<ItemScript>().upd();
		Items[14].GetComponent<ItemScript>().upd();
		Items[15].GetComponent<ItemScript>().upd();
		Items[16].GetComponent<ItemScript>().upd();
		Items[17].GetComponent<ItemScript>().upd();
		Items[18].GetComponent<ItemScript>().upd();
		Items[19].GetComponent<ItemScript>().upd();
		Items[20].GetComponent<ItemScript>().upd();
		Items[21].GetComponent<ItemScript>().upd();
		Items[22].GetComponent<ItemScript>().upd();
		Items[23].GetComponent<ItemScript>().upd();
		Items[24].GetComponent<ItemScript>().upd();
		Items[25].GetComponent<ItemScript>().upd();
		Items[26].GetComponent<ItemScript>().upd();
		// Index 27 is the last item refreshed.
		Items[27].GetComponent<ItemScript>().upd();
	}
	
	/// <summary>
	/// Refreshes all 16 UpgRune entries, indices 0 to 15; the blank lines group the calls in pairs
	/// without changing their order.
	/// </summary>
	public void UpgRunesUpd()
	{
		UpgRunes[0].GetComponent<UpgRune>().upd();
		UpgRunes[1].GetComponent<UpgRune>().upd();
		
		UpgRunes[2].GetComponent<UpgRune>().upd();
		UpgRunes[3].GetComponent<UpgRune>().upd();
		
		UpgRunes[4].GetComponent<UpgRune>().upd();
		UpgRunes[5].GetComponent<UpgRune>().upd();
		
		UpgRunes[6].GetComponent<UpgRune>().upd();
		UpgRunes[7].GetComponent<UpgRune>().upd();
		
		UpgRunes[8].GetComponent<UpgRune>().upd();
		UpgRunes[9].GetComponent<UpgRune>().upd();
		
		UpgRunes[10].GetComponent<UpgRune>().upd();
		UpgRunes[11].GetComponent<UpgRune>().upd();
		
		UpgRunes[12].GetComponent<UpgRune>().upd();
		UpgRunes[13].GetComponent<UpgRune>().upd();
		
		UpgRunes[14].GetComponent<UpgRune>().upd();
		UpgRunes[15].GetComponent<UpgRune>().upd();
	}
	
	/// <summary>
	/// Refreshes all 10 createScript entries, indices 0 to 9, written in two groups of five.
	/// </summary>
	public void UpdCreateRunes()
	{
		CreateRunes[0].GetComponent<createScript>().upd();
		CreateRunes[1].GetComponent<createScript>().upd();
		CreateRunes[2].GetComponent<createScript>().upd();
		CreateRunes[3].GetComponent<createScript>().upd();
		CreateRunes[4].GetComponent<createScript>().upd();
		
		CreateRunes[5].GetComponent<createScript>().upd();
		CreateRunes[6].GetComponent<createScript>().upd();
		CreateRunes[7].GetComponent<createScript>().upd();
		CreateRunes[8].GetComponent<createScript>().upd();
		// Index 9 is the last entry, so a longer CreateRunes array is not refreshed past it.
		CreateRunes[9].GetComponent<createScript>().upd();
	}
}
