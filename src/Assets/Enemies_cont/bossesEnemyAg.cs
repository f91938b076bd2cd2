/*
 * Aggroes up to two linked enemies on demand. The public animAgr method checks each of the two
 * enemy slots and passes every assigned one to AGR. AGR tests the object against a fixed list of
 * enemy controller types. For each type it finds, it calls that controller's AGR and then its
 * roomUpdate. Nothing is stored between calls, so repeated calls aggro the same enemies again.
 */
using UnityEngine;

public class bossesEnemyAg : MonoBehaviour {

	/// <summary>
	/// The first enemy to aggro. It may be left unassigned, because animAgr skips an empty slot.
	/// </summary>
	public GameObject enemy_1;
	public GameObject enemy_2;

	/// <summary>
	/// Handles enemy_1 and then enemy_2 independently. If both slots are empty, nothing happens.
	/// </summary>
	public void animAgr(){
		// Unity's overloaded null comparison is also true for a destroyed object, so an enemy
		// destroyed before this call is skipped instead of throwing.
		if (enemy_1 != null) {
			AGR (enemy_1);
		}

		if(enemy_2!=null){
			AGR(enemy_2);
		}
	}

	/// <summary>
	/// Checks every listed controller type in turn with no early exit. An object carrying two
	/// listed controllers has both aggroed, and an object carrying none is left untouched.
	/// </summary>
	private void AGR(GameObject en){
		// GetComponent yields a missing component when the type is absent, and Unity's implicit
		// bool conversion treats that as false. So each block runs only for a controller that is
		// actually attached.
		if (en.GetComponent<GhoulCont> ()) {
			en.GetComponent<GhoulCont>().AGR();
			// Each block calls AGR before roomUpdate. A new enemy type needs its own block in this
			// form, or animAgr will not affect it.
			en.GetComponent<GhoulCont>().roomUpdate();
		}
		if (en.GetComponent<ToxicCont>()) {
			en.GetComponent<ToxicCont>().AGR();
			en.GetComponent<ToxicCont>().roomUpdate();
		}
		if (en.GetComponent<BerserkCont>()) {
			en.GetComponent<BerserkCont>().AGR();
			en.GetComponent<BerserkCont>().roomUpdate();
		}
		if (en.GetComponent<CitizenCont>()) {
			en.GetComponent<CitizenCont>().AGR();
			en.GetComponent<CitizenCont>().roomUpdate();
		}
		if (en.GetComponent<FireMageCont>()) {
			en.GetComponent<FireMageCont>().AGR();
			en.GetComponent<FireMageCont>().roomUpdate();
		}
		if (en.GetComponent<iceDogCont>()) {
			en.GetComponent<iceDogCont>().AGR();
			en.GetComponent<iceDogCont>().roomUpdate();
		}
		if (en.GetComponent<SmasherCont>()) {
			en.GetComponent<SmasherCont>().AGR();
			en.GetComponent<SmasherCont>().roomUpdate();
		}
		if (en.GetComponent<SlugCont>()) {
			en.GetComponent<SlugCont>().AGR();
			en.GetComponent<SlugCont>().roomUpdate();
		}
		if (en.GetComponent<HornetCon>()) {
			en.GetComponent<HornetCon>().AGR();
			en.GetComponent<HornetCon>().roomUpdate();
		}
		if (en.GetComponent<SwampGuardCont>()) {
			en.GetComponent<SwampGuardCont>().AGR();
			en.GetComponent<SwampGuardCont>().roomUpdate();
		}
		if (en.GetComponent<FireGolemCont>()) {
			en.GetComponent<FireGolemCont>().AGR();
			en.GetComponent<FireGolemCont>().roomUpdate();
		}
		if (en.GetComponent<lghSpiritCont>()) {
			en.GetComponent<lghSpiritCont>().AGR();
			en.GetComponent<lghSpiritCont>().roomUpdate();
		}
		if (en.GetComponent<GiantCont>()) {
			en.GetComponent<GiantCont>().AGR();
			en.GetComponent<GiantCont>().roomUpdate();
		}
		if (en.GetComponent<WarGolemCont>()) {
			en.GetComponent<WarGolemCont>().AGR();
			en.GetComponent<WarGolemCont>().roomUpdate();
		}
		if (en.GetComponent<FencerCont>()) {
			en.GetComponent<FencerCont>().AGR();
			en.GetComponent<FencerCont>().roomUpdate();
		}
		if (en.GetComponent<ArcherCont>()) {
			en.GetComponent<ArcherCont>().AGR();
			en.GetComponent<ArcherCont>().roomUpdate();
		}
		if (en.GetComponent<ArachnidCont>()) {
			en.GetComponent<ArachnidCont>().AGR();
			en.GetComponent<ArachnidCont>().roomUpdate();
		}
		if (en.GetComponent<ReaperCont>()) {
			en.GetComponent<ReaperCont>().AGR();
			en.GetComponent<ReaperCont>().roomUpdate();
		}
		if (en.GetComponent<iceFearCont>()) {
			en.GetComponent<iceFearCont>().AGR();
			en.GetComponent<iceFearCont>().roomUpdate();
		}
		if (en.GetComponent<DissectedCont>()) {
			en.GetComponent<DissectedCont>().AGR();
			en.GetComponent<DissectedCont>().roomUpdate();
		}
		if (en.GetComponent<FrostbittenCont>()) {
			en.GetComponent<FrostbittenCont>().AGR();
			en.GetComponent<FrostbittenCont>().roomUpdate();
		}
		if (en.GetComponent<IceSpiritCont>()) {
			en.GetComponent<IceSpiritCont>().AGR();
			en.GetComponent<IceSpiritCont>().roomUpdate();
		}
		if (en.GetComponent<IceCreatureCont>()) {
			en.GetComponent<IceCreatureCont>().AGR();
			en.GetComponent<IceCreatureCont>().roomUpdate();
		}
		if (en.GetComponent<ExperCont>()) {
			en.GetComponent<ExperCont>().AGR();
			en.GetComponent<ExperCont>().roomUpdate();
		}
		if (en.GetComponent<LghtTotemCont>()) {
			en.GetComponent<LghtTotemCont>().AGR();
			en.GetComponent<LghtTotemCont>().roomUpdate();
		}
		if (en.GetComponent<EliteWarCont>()) {
			en.GetComponent<EliteWarCont>().AGR();
			en.GetComponent<EliteWarCont>().roomUpdate();
		}
		if (en.GetComponent<EliteMageCont>()) {
			en.GetComponent<EliteMageCont>().AGR();
			en.GetComponent<EliteMageCont>().roomUpdate();
		}
		if (en.GetComponent<EliteExecCont>()) {
			en.GetComponent<EliteExecCont>().AGR();
			en.GetComponent<EliteExecCont>().roomUpdate();
		}
		// This is the last type in the list. The order of the blocks matters only for an object
		// with several listed controllers, which are then aggroed top to bottom.
		if (en.GetComponent<WerewolfCont>()) {
			en.GetComponent<WerewolfCont>().AGR();
			en.GetComponent<WerewolfCont>().roomUpdate();
		}
	}
}
