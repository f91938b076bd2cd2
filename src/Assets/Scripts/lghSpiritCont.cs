/*
 * Drives a flying enemy that, once AGR is called, alternates between a cooldown and one of three
 * timed attacks picked at random. During the cooldown it steers toward a hover point above the
 * hero. Update runs a state machine over shared flags (cooldown, attack_1..3, dmgTaken, stun,
 * oneDead) and animator bools. FixedUpdate moves the moveObject transform and copies its position
 * onto this object. DMG can cut an attack short with a knockback that decays in Update, and a stun
 * reported by EnemyStats freezes everything until it clears. When health reaches zero, dead() runs
 * once to record the kill, give experience and possibly drop a trophy.
 */
using UnityEngine;

public class lghSpiritCont : MonoBehaviour
{
	#region Parameters
	/// <summary>
	/// Set by AGR; the attack logic in Update and the chase in FixedUpdate run only while this is
	/// true.
	/// </summary>
	public bool agr;

	/// <summary>
	/// Hero minus this object's position on each axis, recomputed every frame of the cooldown;
	/// heightToHero of -15 means the spirit is 15 units above the hero.
	/// </summary>
	public float rangeToHero;
	public float heightToHero;
	/// <summary>
	/// r and h are true while the horizontal or vertical offset is outside the hover band; either
	/// one keeps FixedUpdate moving.
	/// </summary>
	bool r;
	bool h;
	/// <summary>
	/// Steering transform: it flies along its own forward, and this object snaps to its position
	/// each physics step.
	/// </summary>
	public Transform moveObject;
	public float moveObjSpeed;
	public float moveObjSpeedRotation;
	

	/// <summary>
	/// A single timer reused by whichever attack flag is active.
	/// </summary>
	float attackTimer;
	public bool attack_1;
	public bool attack_2;
	public bool attack_3;
	public GameObject at_3_lgh;
	/// <summary>
	/// Time spent in cooldown so far, and the rolled length it must reach before the next attack.
	/// </summary>
	float cooldownTimer;
	float cooldownDuration;
	/// <summary>
	/// Bounds for every cooldown roll; Start scales them by difficulty.
	/// </summary>
	public float MinCooldownDuration;
	public float MaxCooldownDuration;
	public bool cooldown;
	/// <summary>
	/// Local copy of enStats.stun, latched so the stun sound plays once per stun.
	/// </summary>
	bool stun;
	public bool dmgTaken;
	/// <summary>
	/// Percent chance that a hit passed to DMG causes knockback.
	/// </summary>
	public float dmgChance;
	public Transform dmgObj;
	/// <summary>
	/// Knockback starting speed; DMG resets dmgSpeed to it and Update decays it.
	/// </summary>
	public float startDmgPush;
	float dmgSpeed, dmgStartSpeed;
	float dmgTimer;
	public GameObject trophyObject_1, trophyObject_2, trophyScript_1, trophyScript_2;
	/// <summary>
	/// Percent compared against a 0..100 roll in dead().
	/// </summary>
	public int chanceToDrop;

	private EnemyStats enStats;
	private GameObject room;
	/// <summary>
	/// Set at the end of dead(); it keeps dead() from running twice and shuts off every Update and
	/// FixedUpdate branch.
	/// </summary>
	private bool oneDead;

	/// <summary>
	/// Optional; notified of the death when assigned.
	/// </summary>
	public GameObject fightZone;

	[Header("ЗВУКИ")]
	public AudioClip whoosh;
	public AudioClip stormSound, lghtDelaySound, lghtExpSound, lghSpawnSound;
	public AudioClip dmgTakenSound, deadSound;
	#endregion

	#region Get component
	void Start()
	{
		enStats = GetComponent<EnemyStats>();
		// Dropped trophies and lightning are parented to this object's parent; roomUpdate re-reads
		// it.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;

		dmgStartSpeed = startDmgPush;

		// Diff 1 scales cooldowns to 130% (2 s becomes 2.6 s); Diff 3 halves them and scales
		// dmgChance to 80%; any other value leaves them unchanged.
		if (PlayerPrefs.GetInt("Diff") == 1)
		{
			MinCooldownDuration = (MinCooldownDuration / 100) * 130;
			MaxCooldownDuration = (MaxCooldownDuration / 100) * 130;
		}
		if (PlayerPrefs.GetInt("Diff") == 3)
		{
			MinCooldownDuration = (MinCooldownDuration / 100) * 50;
			MaxCooldownDuration = (MaxCooldownDuration / 100) * 50;
			dmgChance = (dmgChance / 100) * 80;
		}
		cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
	}
	#endregion

	#region Update
	void Update()
	{
		#region Dead
		// dead() sets oneDead, so this fires once.
		if (enStats.health <= 0 && !oneDead)
		{
			dead();
		}
		#endregion

		#region stun
		// Reacts only on the frame stun first appears, so the hit sound is not repeated.
		if (enStats.stun && !stun && !oneDead)
		{
			enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
			stun = true;
		}
		#endregion

		#region dmgTaken
		// Knockback decay: every 0.04 s the speed drops by 2.5, so a start of 20 needs 8 steps
		// (about 0.32 s) to reach 2 or less, after which the spirit returns to cooldown.
		if (dmgTaken)
		{
			dmgTimer += Time.deltaTime;

			if (dmgTimer >= 0.04f)
			{
				dmgSpeed -= 2.5f;
				dmgTimer = 0;
			}

			if (dmgSpeed <= 2f)
			{
				GetComponent<Animator>().SetBool("DmgTaken", false);
				dmgTaken = false;
				dmgTimer = 0;
				cooldown = true;
			}
		}
		#endregion

		#region Stun
		// Each stunned frame forces the DmgTaken animation with dType 1 and clears attack,
		// cooldown and knockback state, so nothing resumes mid-stun.
		if (stun && !oneDead)
		{
			GetComponent<Animator>().SetBool("Idle", false);
			GetComponent<Animator>().SetBool("Attack_1", false);
			GetComponent<Animator>().SetBool("Attack_2", false);
			GetComponent<Animator>().SetBool("Attack_3", false);
			GetComponent<Animator>().SetBool("DmgTaken", true);
			GetComponent<Animator>().SetFloat("dType", 1);

			attack_1 = false; attack_2 = false; attack_3 = false; 
			attackTimer = 0;
			cooldown = false;
			cooldownTimer = 0;
			dmgTaken = false;
			dmgTimer = 0;

			// Once EnemyStats clears the stun, a fresh cooldown is rolled and the cooldown state
			// resumes.
			if (!enStats.stun)
			{
				GetComponent<Animator>().SetBool("DmgTaken", false);
				stun = false;
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				cooldown = true;
			}
		}
		#endregion

		#region Atack
		// Each attack turns its animator bool on between 0.1 and 0.6 s, returns to Idle near the
		// end, then clears its flag and restarts cooldown. Attack 1 lasts 2 s, attack 2 lasts 2.8
		// s and attack 3 lasts 2.4 s.
		if (agr && !oneDead && !stun && !dmgTaken)
		{
			if (attack_1)
			{
				attackTimer += Time.deltaTime;

				if (attackTimer >= 0.1 && attackTimer <= 0.6)
				{
					GetComponent<Animator>().SetBool("Attack_1", true);
					GetComponent<Animator>().SetBool("Idle", false);
				}
				if (attackTimer >= 1.8)
				{
					GetComponent<Animator>().SetBool("Attack_1", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				if (attackTimer >= 2f)
				{
					attackTimer = 0;
					attack_1 = false;
					cooldown = true;
				}
			}
			if (attack_2)
			{
				attackTimer += Time.deltaTime;
				if (attackTimer >= 0.1 && attackTimer <= 0.6)
				{
					GetComponent<Animator>().SetBool("Attack_2", true);
					GetComponent<Animator>().SetBool("Idle", false);
				}
				if (attackTimer >= 2.6)
				{
					GetComponent<Animator>().SetBool("Attack_2", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				if (attackTimer >= 2.8)
				{
					attackTimer = 0;
					attack_2 = false;
					cooldown = true;
				}
			}
			if (attack_3)
			{
				attackTimer += Time.deltaTime;
				if (attackTimer >= 0.1 && attackTimer <= 0.6)
				{
					GetComponent<Animator>().SetBool("Attack_3", true);
					GetComponent<Animator>().SetBool("Idle", false);
				}
				if (attackTimer >= 2f)
				{
					GetComponent<Animator>().SetBool("Attack_3", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				if (attackTimer >= 2.4)
				{
					attackTimer = 0;
					attack_3 = false;
					cooldown = true;
				}
			}
		}
        #endregion

        #region Cooldown
        // The cooldown state also drives the chase: the offsets measured here become r and h for
        // FixedUpdate.
        if (cooldown && !oneDead && !stun)
		{
			rangeToHero = (GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x);
			heightToHero = (GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y);

			cooldownTimer += Time.deltaTime;
			GetComponent<Animator>().SetBool("Idle", true);
			// Attacks only when the hero is within 19 units horizontally and between 22 below and
			// 3 above; otherwise the timer keeps running and the attack fires as soon as the hero
			// comes into range.
			if (cooldownTimer >= cooldownDuration && heightToHero < 3 && heightToHero > -22 && rangeToHero >= -19 && rangeToHero <= 19)
			{
				int i;
				// The integer overload excludes the upper bound, so i is 1, 2 or 3 with equal
				// chance.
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
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				cooldown = false;
				cooldownTimer = 0;
				GetComponent<Animator>().SetBool("Idle", false);
			}

			// Steering stops only inside the hover spot, within 1 unit horizontally and 14 to 16
			// units above the hero.
			if (rangeToHero < -1f || rangeToHero > 1f)
			{
				r = true;
			}
			else
				r = false;

			if (heightToHero < -16f || heightToHero > -14f)
			{
				h = true;
			}
			else
				h = false;
		}
        #endregion
    }
    #endregion

    #region FixedUpdate
    private void FixedUpdate()
    {
		// The chase runs only in cooldown; r and h keep the last values Update gave them.
		if (!oneDead && agr && !dmgTaken && cooldown && !stun)
		{
			if (r || h)
			{ 
				moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;
				// Flattened to z = 0 so the 3D forward vector cannot carry the spirit off the 2D
				// plane.
				moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);

				// Aims 10 units above the hero's centre; Slerp turns gradually, scaled by
				// moveObjSpeedRotation.
				Vector3 lookPoint = new Vector3(GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.x, (GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.y + 10), GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position.z);
				moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(lookPoint - moveObject.position), moveObjSpeedRotation * Time.deltaTime);

				transform.position = moveObject.position;
			}
		}

		//DMG
		if (!oneDead && dmgTaken && !stun)
		{
			// DMG pointed dmgObj from the hero's centre toward moveObject, so moving along its
			// forward pushes the spirit away from the hero.
			moveObject.position += dmgObj.forward * dmgSpeed * Time.fixedDeltaTime;
			transform.position = moveObject.position;
		}
	}
	#endregion

	#region Dead
	private void dead()
	{
		// Stores the kill under this enemy's PlayerPrefs key.
		PlayerPrefs.SetInt(enStats.enemyKey, 1);
		if (fightZone != null)
			fightZone.GetComponent<FightZone>().enemyDead();

		agr = false;
		enStats.hero.GetComponent<HeroController>().play(deadSound);
		GetComponent<Animator>().SetBool("Idle", false);
		GetComponent<Animator>().SetBool("Attack_1", false);
		GetComponent<Animator>().SetBool("Attack_2", false);
		GetComponent<Animator>().SetBool("Attack_3", false);
		GetComponent<Animator>().SetBool("DmgTaken", false);
		enStats.hero.GetComponent<HeroStats>().kills++;

		enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
		enStats.bestiaryButton.interactable = true;

		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		else
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;

		enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

		// The integer range gives 0..100 inclusive, so chanceToDrop 30 drops on 31 of 101 rolls.
		int randDrop = UnityEngine.Random.Range(0, 101);

		if (chanceToDrop >= randDrop)
		{
			// Both trophies are equally likely; each unlocks its bestiary text in Russian,
			// Ukrainian or Belarusian, otherwise in English.
			int randTrophy = UnityEngine.Random.Range(0, 2);

			if (randTrophy == 0)
			{
				GameObject item = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
				item.GetComponent<GetEquip>().itemScript = trophyScript_1;

				enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;

				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
					enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
				else
					enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
			}

			if (randTrophy == 1)
			{
				GameObject item = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y), Quaternion.identity, room.transform.parent);
				item.GetComponent<GetEquip>().itemScript = trophyScript_2;

				enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;

				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
					enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
				else
					enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;


			}
		}

		// oneDead is set last and stops all further behaviour.
		GetComponent<Animator>().SetBool("Dead", true);
		oneDead = true;
	}
	#endregion

	#region AGR
	public void AGR()
	{
		// Repeated calls do nothing; it starts in cooldown, so the spirit first chases and waits
		// before any attack.
		if (agr == false)
		{
			agr = true;
			cooldown = true;
		}
	}
	#endregion

	#region DMG
	public void DMG(int percent)
	{
		float random, random2;
		// Two independent integer rolls of 0..99, and knockback needs both to pass: dmgChance 50
		// passes 51 of 100 rolls, and percent 100 always passes.
		random = UnityEngine.Random.Range(0, 100);
		random2 = UnityEngine.Random.Range(0, 100);

		if (percent >= random && dmgChance >= random2 && enStats.health > 0 && !enStats.stun)
		{
			// Gives the knockback direction, from the hero's centre toward the spirit.
			dmgObj.position = GetComponent<EnemyStats>().hero.GetComponent<HeroStats>().centerHero.position;
			dmgObj.LookAt(moveObject);
			dmgSpeed = dmgStartSpeed;

			enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

			GetComponent<Animator>().SetBool("Idle", false);
			GetComponent<Animator>().SetBool("Attack_1", false);
			GetComponent<Animator>().SetBool("Attack_2", false);
			GetComponent<Animator>().SetBool("Attack_3", false);
			GetComponent<Animator>().SetBool("DmgTaken", true);
			GetComponent<Animator>().SetFloat("dType", 0);
			attack_1 = false; attack_2 = false; attack_3 = false;
			attackTimer = 0;
			cooldown = false;
			// Two thirds of the cooldown is already counted, so a 3 s cooldown resumes at 2 s and
			// leaves 1 s after the knockback.
			cooldownTimer = cooldownDuration / 1.5f;
			dmgTaken = true;
		}
	}
	#endregion

	#region Callback
	/// <summary>
	/// Each sound hook plays its clip through the hero's HeroController.
	/// </summary>
	public void attack_1_whoosh_Sound()
	{
		enStats.hero.GetComponent<HeroController>().play(whoosh);
	}
	public void attack_1_storm_Sound()
	{
		enStats.hero.GetComponent<HeroController>().play(stormSound);
	}
	public void attack_2_delay_Sound()
	{
		enStats.hero.GetComponent<HeroController>().play(lghtDelaySound);
	}
	public void attack_2_exp_Sound()
	{
		enStats.hero.GetComponent<HeroController>().play(lghtExpSound);
	}
	/// <summary>
	/// The three spawners place a lightning at the hero's x - 16, x and x + 16, 5 units below the
	/// hero, and give it the hero reference.
	/// </summary>
	public void spawnLgh_1()
	{
		GameObject lgh = Instantiate(at_3_lgh, new Vector2(enStats.hero.transform.position.x - 16, enStats.hero.transform.position.y - 5), Quaternion.identity, room.transform.parent);
		lgh.GetComponent<EnemyDamage>().hero = enStats.hero;
		lgh.GetComponent<playSoundEvent>().hero = enStats.hero;
		enStats.hero.GetComponent<HeroController>().play(lghSpawnSound);
	}
	public void spawnLgh_2()
	{
		GameObject lgh = Instantiate(at_3_lgh, new Vector2(enStats.hero.transform.position.x, enStats.hero.transform.position.y - 5), Quaternion.identity, room.transform.parent);
		lgh.GetComponent<EnemyDamage>().hero = enStats.hero;
		lgh.GetComponent<playSoundEvent>().hero = enStats.hero;
		enStats.hero.GetComponent<HeroController>().play(lghSpawnSound);
	}
	public void spawnLgh_3()
	{
		GameObject lgh = Instantiate(at_3_lgh, new Vector2(enStats.hero.transform.position.x + 16, enStats.hero.transform.position.y - 5), Quaternion.identity, room.transform.parent);
		lgh.GetComponent<EnemyDamage>().hero = enStats.hero;
		lgh.GetComponent<playSoundEvent>().hero = enStats.hero;
		enStats.hero.GetComponent<HeroController>().play(lghSpawnSound);
	}
	public void roomUpdate()
	{
		// Re-reads room so later drops and lightning go under the current room.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
	}
	#endregion
}
