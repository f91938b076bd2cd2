/*
 * A three-attack enemy runs its fight from Update using flags and timers. AGR starts it by setting
 * agr and cooldown. The cooldown block waits a random time, then picks an attack while the hero is
 * in range. Each attack block drives its animator bools on attackTimer and then hands control back
 * to cooldown. When EnemyStats health reaches zero, dead runs once: it records the kill, opens
 * bestiary entries, grants experience and may drop a trophy. The other public methods play sounds,
 * scatter lightning and spawn missiles, placing spawned objects under the parent of room.
 */
using UnityEngine;

public class LghtTotemCont : MonoBehaviour
{
	#region Parameters
	/// <summary>
	/// Set by AGR and cleared in dead; the attack phases only advance while it is true.
	/// </summary>
	public bool agr;
    public float rangeToHero;
	public float heightToHero;

	/// <summary>
	/// Shared by the three attack phases and reset to zero whenever a phase ends.
	/// </summary>
	float attackTimer;
	public bool attack_1;
	public bool attack_2;
	public GameObject[] lightning_2;
	public bool attack_3;
	public GameObject missile;
	public Transform missileSpawn;
	public Transform missileLookAt;
	public GameObject totemSprite;
	bool dmg;
	float dmgAnim;
	float cooldownTimer;
	float cooldownDuration;
	/// <summary>
	/// Scaled once in Start by difficulty, then used as the range for every new cooldownDuration.
	/// </summary>
	public float MinCooldownDuration;
	public float MaxCooldownDuration;
	/// <summary>
	/// True while waiting to choose the next attack; AGR sets it, and so does the end of each
	/// attack.
	/// </summary>
	public bool cooldown;
	public GameObject trophyObject_1, trophyObject_2, trophyScript_1, trophyScript_2;
	/// <summary>
	/// Percent chance, checked in dead against a roll of 0 to 100.
	/// </summary>
	public int chanceToDrop;

	private EnemyStats enStats;
	/// <summary>
	/// Objects spawned by this totem are parented to this object's parent, not to it.
	/// </summary>
	private GameObject room;
	/// <summary>
	/// Latches in dead, so death handling and all later attack and cooldown logic are skipped.
	/// </summary>
	private bool oneDead;

	public GameObject fightZone;

	[Header("ЗВУКИ")]
	public AudioClip lghtDelay;
	public AudioClip lghtExp;
	public AudioClip lghtExp_2;
	public AudioClip dmgTakenSound;
	public AudioClip deadSound;
    #endregion

    #region Get Component
    void Start()
    {
		enStats = GetComponent<EnemyStats>();
		// Needs the hero reference on EnemyStats and its nextRoomObjects link to be set when Start
		// runs.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

		// Diff 1 lengthens cooldowns to 130 percent, so 2 seconds becomes 2.6. Diff 3 halves them,
		// and other values leave them unchanged.
		if (PlayerPrefs.GetInt("Diff") == 1)
		{
			MinCooldownDuration = (MinCooldownDuration / 100) * 130;
			MaxCooldownDuration = (MaxCooldownDuration / 100) * 130;
		}
		if (PlayerPrefs.GetInt("Diff") == 3)
		{
			MinCooldownDuration = (MinCooldownDuration / 100) * 50;
			MaxCooldownDuration = (MaxCooldownDuration / 100) * 50;
		}

		// Float Random.Range, so any value between the two bounds.
		cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
	}
	#endregion

	#region Update
	void Update()
    {
		#region Dead
		// oneDead stops this from running again on later frames while health stays at or below
		// zero.
		if (enStats.health <= 0 && !oneDead)
		{
			dead();
		}
		#endregion

		#region Atack
		if (agr && !oneDead)
        {
			if (attack_1)
			{
				attackTimer += Time.deltaTime;

				// Attack_1 is raised in the 0.1 to 0.5 second window. At 1.5 it is lowered and
				// Idle is raised, and at 1.75 the phase ends and control passes back to cooldown.
				if (attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_1", true);
				}
				if (attackTimer >= 1.5)
				{
					GetComponent<Animator>().SetBool("Attack_1", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				if (attackTimer >= 1.75)
				{

					attackTimer = 0;
					attack_1 = false;
					cooldown = true;
				}
			}
			// Same pattern with longer timings: lowered at 2.25, and the phase ends at 2.35.
			if (attack_2)
			{
				attackTimer += Time.deltaTime;
				if (attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_2", true);
				}
				if (attackTimer >= 2.25)
				{
					GetComponent<Animator>().SetBool("Attack_2", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				if (attackTimer >= 2.35)
				{

					attackTimer = 0;
					attack_2 = false;
					cooldown = true;
				}
			}
			// Same pattern: lowered at 1.4, and the phase ends at 2 seconds.
			if (attack_3)
			{
				attackTimer += Time.deltaTime;
				if (attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_3", true);
				}
				if (attackTimer >= 1.4)
				{
					GetComponent<Animator>().SetBool("Attack_3", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				if (attackTimer >= 2f)
				{
					attackTimer = 0;
					attack_3 = false;
					cooldown = true;
				}
			}
			if (dmg)
			{
				dmgAnim += 3 * Time.deltaTime;

				if (dmgAnim >= 1)
				{
					dmgAnim = 0;
					dmg = false;
				}

				dmgAnim -= 3 * Time.deltaTime;
				if (dmgAnim <= -1)
				{
					dmgAnim = 0;
					dmg = false;
				}
				totemSprite.GetComponent<Animator>().SetFloat("dType", dmgAnim);
			}
		}
		#endregion

		#region Cooldown
		if (cooldown && !oneDead)
		{
			// Offsets from totem to hero, positive when the hero is to the right or above.
			rangeToHero = (GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x);
			heightToHero = (GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y);

			// The timer runs even while the hero is out of range, so an attack can start on the
			// first frame the hero steps back in.
			cooldownTimer += Time.deltaTime;
			if (rangeToHero >= -23 && rangeToHero <= 23 && cooldownTimer >= cooldownDuration && heightToHero > -15 && heightToHero < 25)
			{
				int i;
				// Integer Random.Range excludes the upper bound, giving 1, 2 or 3 with equal odds.
				i = Random.Range(1, 4);
				if (i == 1)
				{
					attack_1 = true;
				}
				if (i == 2)
				{
					attack_2 = true;
				}
				if (i == 3)
				{
					attack_3 = true;
				}

				// A fresh duration is drawn each cycle, so gaps between attacks vary.
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				cooldown = false;
				cooldownTimer = 0;
				GetComponent<Animator>().SetBool("Idle", false);
			}

			// Between 23 and 55 units horizontally, only attack 3 fires, after one and a half
			// times the duration. With a 2 second duration and the hero 30 units away, it fires at
			// 3 seconds.
			if (((rangeToHero >= -55 && rangeToHero < -23) || (rangeToHero <= 55 && rangeToHero > 23)))
			{
				if (cooldownTimer >= cooldownDuration * 1.5 && heightToHero > -15 && heightToHero < 25)
				{
					attack_3 = true;
					cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
					cooldownTimer = 0;
					cooldown = false;
					GetComponent<Animator>().SetBool("Idle", false);
				}
			}
		}
		#endregion
	}
	#endregion

	#region Dead
	private void dead()
	{
		// Marks this enemy as killed in PlayerPrefs under its enemyKey.
		PlayerPrefs.SetInt(enStats.enemyKey, 1);
		if (fightZone != null)
			fightZone.GetComponent<FightZone>().enemyDead();

		agr = false;
		enStats.hero.GetComponent<HeroController>().play(deadSound);
		// Clears every attack and idle bool before Dead is set at the end.
		GetComponent<Animator>().SetBool("Idle", false);
		GetComponent<Animator>().SetBool("Attack_1", false);
		GetComponent<Animator>().SetBool("Attack_2", false);
		GetComponent<Animator>().SetBool("Attack_3", false);
		enStats.hero.GetComponent<HeroStats>().kills++;

		enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
		enStats.bestiaryButton.interactable = true;

		// Russian, Ukrainian and Belarusian systems get stateText, and all others get
		// EngStateText; the trophy text below makes the same choice.
		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		else
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;

		enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

		// Integer range 0 to 100, so chanceToDrop 30 drops on 31 of the 101 values.
		int randDrop = UnityEngine.Random.Range(0, 101);

		if (chanceToDrop >= randDrop)
		{
			// Picks trophy 1 or 2 with equal odds.
			int randTrophy = UnityEngine.Random.Range(0, 2);

			if (randTrophy == 0)
			{
				// Spawned four units above the totem, under the room's parent.
				GameObject item = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
				item.GetComponent<GetEquip>().itemScript = trophyScript_1;
				item.GetComponent<GetEquip>().Number = 2;

				enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;

				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
					enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
				else
					enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
			}

			if (randTrophy == 1)
			{
				GameObject item = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, room.transform.parent);
				item.GetComponent<GetEquip>().itemScript = trophyScript_2;

				enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;

				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
					enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
				else
					enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;


			}
		}

		// oneDead is set last, after every death step has run.
		GetComponent<Animator>().SetBool("Dead", true);
		oneDead = true;
	}
	#endregion

	#region AGR
	public void AGR()
    {
        // Repeated calls while already aggroed do nothing, so the trigger cannot restart the
        // cooldown.
        if (agr == false)
        {
            agr = true;
			cooldown = true;
        }
    }
	#endregion

	#region DMG
	public void DMG()
    {
		// The hurt sound plays only while health is above zero.
		if (enStats.health > 0)
		{
			enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
		}
	}
	#endregion

	#region Callback
	public void LGHT_2_DEL()
	{
		enStats.hero.GetComponent<HeroController>().play(lghtDelay);
	}
	public void LGHTEXP_SOUND()
	{
		enStats.hero.GetComponent<HeroController>().play(lghtExp);
	}
	public void LGHTEXP_2_SOUND()
	{
		enStats.hero.GetComponent<HeroController>().play(lghtExp_2);
	}
	/// <summary>
	/// Needs lightning_2 to hold at least five objects; each gets its own z rotation from 0 to 359
	/// degrees.
	/// </summary>
	public void lght_2_ROT()
    {
		lightning_2[0].transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
		lightning_2[1].transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
		lightning_2[2].transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
		lightning_2[3].transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
		lightning_2[4].transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
	}
	public void MISS_LOOKAT()
    {
		// Turns missileLookAt so its forward axis points at the hero's centerHero.
		missileLookAt.LookAt(enStats.hero.GetComponent<HeroStats>().centerHero);
	}
	public void MISS_SPAWN()
	{
		// The missile takes its position and rotation from missileSpawn, and its EnemyDamage gets
		// the hero and a 2.75 damage multiplier.
		GameObject miss = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, room.transform.parent);
		miss.GetComponent<EnemyDamage>().hero = enStats.hero;
		miss.GetComponent<EnemyDamage>().damage_NG_Multiplier = 2.75f;
		enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroMagic>().FireSword_1_Sound);
	}

	/// <summary>
	/// Re-reads room the same way as Start, so later spawns go under the current room's parent.
	/// </summary>
	public void roomUpdate()
    {
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
	}
	#endregion
}
