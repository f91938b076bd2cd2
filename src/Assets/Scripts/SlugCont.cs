/*
 * Runs one enemy's combat loop each frame, switching between a cooldown phase and an attack phase.
 * In the cooldown phase it turns to face the hero, walks toward it and picks an animation. In the
 * attack phase one of two attacks plays out on attackTimer. Stun comes from EnemyStats.stun, and
 * hit reactions come through DMG, which sets dmgTaken and a knockback. Update decides state and
 * animations, and FixedUpdate moves the transform using the distances Update cached. cooldown
 * starts false, so the enemy stays still until AGR, or recovery from a hit or stun, sets it; death
 * runs once through dead(), guarded by oneDead.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlugCont : MonoBehaviour
{
	public bool agr;
	public float speed;
	public float rangeToHero;
	public float heightToHero;
	/// <summary>
	/// rotateReady and rotateTimer delay a turn: once the hero crosses sides during the cooldown
	/// phase, the flip happens after more than 0.4 s.
	/// </summary>
	bool rotateReady;
	float rotateTimer;
	public bool rotateLeft;
	public float attackTimer;
	public bool attack_1;
	public bool attack_2;
	public GameObject weapDust;
	/// <summary>
	/// Makes the whoosh sound play once per attack; it is cleared when the attack ends or is
	/// interrupted.
	/// </summary>
	bool at_2;
	public bool OnGround;
	float cooldownTimer;
	/// <summary>
	/// Rerolled between MinCooldownDuration and MaxCooldownDuration at start, at each attack pick,
	/// and on recovery from a hit or stun.
	/// </summary>
	float cooldownDuration;
	public float MinCooldownDuration;
	public float MaxCooldownDuration;
	public bool cooldown;
	bool stun;
	bool dmgTaken;
	float dmgTakenTimer;
	public float dmgTakenDuration;
	public float dmgTakenPush;
	public float dmgChance;
	public GameObject trophyObject_1;
	public GameObject trophyObject_2;
	public GameObject trophyScript_1;
	public GameObject trophyScript_2;
	public int chanceToDrop;
	EnemyStats enStats;
	GameObject room;
	/// <summary>
	/// Set at the end of dead(); nearly every branch and rot() check it so a dead enemy stops
	/// acting.
	/// </summary>
	bool oneDead;
	public GameObject fightZone;

	[Header("ЗВУКИ")]
	public AudioClip whoosh;
	public AudioClip whoosh_2;
	public AudioClip weapDustSound;
	public AudioClip dmgTakenSound;
	public bool startWatSplash;
	float wtimer;

	void Start()
	{
		enStats = GetComponent<EnemyStats>();
		// Only room's parent is used, as the parent for dropped trophies; roomUpdate re-reads it.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
		// Diff 1 scales both cooldown bounds by 1.3, so 2–4 s becomes 2.6–5.2 s. Diff 3 halves
		// them and scales dmgChance by 0.8, so 50 becomes 40. Any other value leaves them
		// unchanged.
		if(PlayerPrefs.GetInt("Diff") == 1)
		{
			MinCooldownDuration = MinCooldownDuration / 100f * 130f;
			MaxCooldownDuration = MaxCooldownDuration / 100f * 130f;
		}
		if(PlayerPrefs.GetInt("Diff") == 3)
		{
			MinCooldownDuration = MinCooldownDuration / 100f * 50f;
			MaxCooldownDuration = MaxCooldownDuration / 100f * 50f;
			dmgChance = dmgChance / 100f * 80f;
		}
		cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
	}

	void Update()
	{
		// startWatSplash turns true 0.2 s after spawn and is not read here.
		if(startWatSplash == false)
		{
			wtimer += Time.deltaTime;
			if(wtimer >= 0.2)
			{
				startWatSplash = true;
			}
		}
		#region Dead
		// Health stays at or below zero after death, so the oneDead guard keeps dead() from
		// running every frame.
		if (enStats.health <= 0 && oneDead == false)
		{
			dead();
		}
		#endregion

		#region Получение урона
		// Reacts only on the frame enStats.stun first turns true. Velocity is zeroed only on the
		// ground, so an airborne enemy keeps its momentum.
		if (enStats.stun == true && stun == false && oneDead == false)
		{
			enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
			if (OnGround == true)
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
			}
			stun = true;
		}

		if(dmgTaken == true)
		{
			dmgTakenTimer += Time.deltaTime;

			// On recovery the enemy resumes the cooldown phase with its timer pre-advanced to 40%
			// of a new duration. With a duration of 3 s the timer starts at 1.2, so an attack is
			// possible 1.8 s later.
			if(dmgTakenTimer >= dmgTakenDuration)
			{
				dmgTakenTimer = 0;
				dmgTaken = false;
				GetComponent<Animator>().SetBool("DmgTaken", false);
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				rot();
				cooldownTimer = cooldownDuration / 2.5f;
				cooldown = true;
			}
		}

		// While stunned, every frame forces the hurt animation with dType 1 and clears all attack,
		// cooldown and hit-reaction state, so a stun overrides a pending hit reaction.
		if (stun == true && oneDead == false)
		{
			GetComponent<Animator>().SetBool("Idle", false);
			GetComponent<Animator>().SetBool("Run", false);
			GetComponent<Animator>().SetBool("Attack_1", false);
			GetComponent<Animator>().SetBool("Attack_2", false);
			GetComponent<Animator>().SetBool("Jump", false);
			GetComponent<Animator>().SetBool("DmgTaken", true);
			GetComponent<Animator>().SetFloat("dType", 1f);
			attack_1 = false;
			attack_2 = false;
			at_2 = false;
			weapDust.GetComponent<SlugWeapDust>().cd = false;
			attackTimer = 0;
			cooldown = false;
			cooldownTimer = 0;
			dmgTaken = false;
			dmgTakenTimer = 0;
			// When the stats clear the stun, recovery matches the hit recovery above.
			if (enStats.stun == false)
			{
				GetComponent<Animator>().SetBool("DmgTaken", false);
				stun = false;
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				rot();
				cooldownTimer = cooldownDuration / 2.5f;
				cooldown = true;
			}
		}
		#endregion

		#region Атака
		// Attack phase: the hero must be aggroed, and the enemy must be alive, unstunned and not
		// reacting to a hit.
		if (agr == true && oneDead == false && stun == false && dmgTaken == false)
		{
			if (attack_1 == true)
			{
				attackTimer += Time.deltaTime;
				// Attack_1 timeline: the animation bool is set between 0.1 and 0.5 s, the whoosh
				// plays at 0.76 s, Idle returns at 1.35 s, and the attack ends at 1.55 s, back in
				// the cooldown phase facing the hero.
				if(attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_1", true);
				}

				if (attackTimer >= 0.76 && at_2 == false)
				{
					enStats.hero.GetComponent<HeroController>().play(whoosh);
					at_2 = true;
				}

				if (attackTimer >= 1.35)
				{
					GetComponent<Animator>().SetBool("Attack_1", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}

				if (attackTimer >= 1.55)
				{
					attackTimer = 0;
					attack_1 = false;
					at_2 = false;
					cooldown = true;
					rot();
				}

			}
			if (attack_2 == true)
			{
				attackTimer += Time.deltaTime;
				// Attack_2 follows the same pattern at 0.9, 1.7 and 1.9 s, and also clears the
				// weapDust cd flag on finishing.
				if(attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_2", true);
				}				

				if (attackTimer >= 0.9 && at_2 == false)
				{
					enStats.hero.GetComponent<HeroController>().play(whoosh_2);
					at_2 = true;
				}

				if (attackTimer >= 1.7)
				{
					GetComponent<Animator>().SetBool("Attack_2", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}

				if (attackTimer >= 1.90)
				{
					attackTimer = 0;
					attack_2 = false;
					at_2 = false;
					weapDust.GetComponent<SlugWeapDust>().cd = false;
					cooldown = true;
					rot();
				}
			}
		}
		#endregion

		#region Передышка и движение
		// Cooldown phase: turning, approach and the choice of the next attack.
		if (cooldown == true && oneDead == false && stun == false)
		{
			#region Вращение
			// The pending turn completes once rotateTimer passes 0.4 s, using the latest
			// rangeToHero; a value of exactly 0 leaves the facing unchanged.
			if (rotateReady == true)
			{
				rotateTimer += Time.deltaTime;
				if (rotateTimer > 0.4f)
				{
					rotateReady = false;
					if (rangeToHero > 0f)
					{
						transform.rotation = Quaternion.Euler(0f, 0f, 0f);
						rotateLeft = false;
					}
					if (rangeToHero < 0f)
					{
						transform.rotation = Quaternion.Euler(0f, 180f, 0f);
						rotateLeft = true;
					}
					rotateTimer = 0f;
				}
			}


			// Positive rangeToHero means the hero is to the right. These values are refreshed only
			// in this phase, and FixedUpdate reads them.
			rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
			heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
			if (rangeToHero > 0f && rotateLeft == true && rotateReady == false)
			{
				rotateReady = true;
			}
			if (rangeToHero < 0f && rotateLeft == false && rotateReady == false)
			{
				rotateReady = true;
			}
			#endregion

			cooldownTimer += Time.deltaTime;

			// Beyond 6 units horizontally it runs, or shows the Jump animation while airborne.
			if (rangeToHero < -6f || rangeToHero > 6f)
			{
				if (OnGround == true)
				{
					GetComponent<Animator>().SetBool("Run", true);
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Jump", false);
				}
				if (OnGround == false)
				{
					GetComponent<Animator>().SetBool("Run", false);
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Jump", true);
				}
			}
			if (rangeToHero >= -6 && rangeToHero <= 6f)
			{
				if (OnGround == true)
				{
					// Within 6 units it idles unless the hero is more than 1 below or more than 4
					// above. With the hero 5 above, it keeps running.
					if(heightToHero < -1f || heightToHero > 4f)
					{
						GetComponent<Animator>().SetBool("Run", true);
						GetComponent<Animator>().SetBool("Idle", false);
						GetComponent<Animator>().SetBool("Jump", false);
					}
					else
					{
						GetComponent<Animator>().SetBool("Idle", true);
						GetComponent<Animator>().SetBool("Run", false);
						GetComponent<Animator>().SetBool("Jump", false);
					}
				}
				if(OnGround == false)
				{
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Run", false);
					GetComponent<Animator>().SetBool("Jump", true);
				}
			}
			// An attack starts only within 18 units horizontally, once the cooldown has elapsed,
			// with the height difference strictly between -2 and 4, and on the ground.
			if (rangeToHero >= -18f && rangeToHero <= 18f && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4f && OnGround == true)
			{
				// The integer Random.Range excludes its upper bound, so this yields 0 or 1 with
				// equal odds.
				int atId = Random.Range(0, 2);
				if (atId == 0)
				{
					attack_1 = true;
				}
				if (atId == 1)
				{
					attack_2 = true;
				}
				rot();
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				cooldown = false;
				cooldownTimer = 0;
				GetComponent<Animator>().SetBool("Run", false);
				GetComponent<Animator>().SetBool("Idle", false);
				GetComponent<Animator>().SetBool("Jump", false);
			}
		}
		#endregion
	}

	void FixedUpdate()
	{
		// Moves along transform.right, which rot() and the delayed turn point toward the hero; the
		// 180° Y rotation makes it point along -x. The thresholds match the Run branches in
		// Update, but movement ignores OnGround.
		if (oneDead == false && cooldown == true && stun == false && dmgTaken == false)
		{
			if (rangeToHero < -6f || rangeToHero > 6f)
			{
				transform.position += transform.right * speed * Time.fixedDeltaTime;
			}
			if (rangeToHero >= -6 && rangeToHero <= 6f)
			{
				if(heightToHero < -1f || heightToHero > 4f)
				{
					transform.position += transform.right * speed * Time.fixedDeltaTime;
				}
			}
		}
	}

	void dead()
	{
		// Stores the kill under this enemy's key.
		PlayerPrefs.SetInt(enStats.enemyKey, 1);
		if (fightZone != null)
		{
			fightZone.GetComponent<FightZone>().enemyDead();
		}
		agr = false;
		enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
		enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
		GetComponent<Animator>().SetBool("Idle", false);
		GetComponent<Animator>().SetBool("Run", false);
		GetComponent<Animator>().SetBool("Attack_1", false);
		GetComponent<Animator>().SetBool("Attack_2", false);
		GetComponent<Animator>().SetBool("Jump", false);
		GetComponent<Animator>().SetBool("DmgTaken", false);
		enStats.hero.GetComponent<HeroStats>().kills += 1;
		enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
		enStats.bestiaryButton.interactable = true;
		// Russian, Belarusian and Ukrainian system languages get stateText; all others get
		// EngStateText.
		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
		{
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		else
		{
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
		// The roll covers 0–100 inclusive, and a trophy drops when chanceToDrop ≥ roll. So 30
		// drops on 31 of 101 rolls, 0 still drops on a roll of 0, and 100 always drops.
		int chanceAtr = Random.Range(0, 101);
		if(chanceToDrop >= chanceAtr)
		{
			int trophyId = Random.Range(0, 2);
			if(trophyId == 0)
			{
				// Spawns 4 units above the body under the room's parent. Number is set to 2 only
				// for this first trophy.
				GameObject trophy = Instantiate(trophyObject_1, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
				trophy.GetComponent<GetEquip>().itemScript = trophyScript_1;
				trophy.GetComponent<GetEquip>().Number = 2;
				enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
				{
					enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
				}
				else
				{
					enStats.trophyText_1.text = enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
				}
			}
			if(trophyId == 1)
			{
				GameObject trophy = Instantiate(trophyObject_2, new Vector2(transform.position.x, transform.position.y + 4f), Quaternion.identity, room.transform.parent);
				trophy.GetComponent<GetEquip>().itemScript = trophyScript_2;
				enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
				{
					enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
				}
				else
				{
					enStats.trophyText_2.text = enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
				}
			}
		}
		// oneDead is set last, after all effects have run.
		GetComponent<Animator>().SetBool("Dead", true);
		oneDead = true;
	}

	/// <summary>
	/// Only the first call has effect: it starts the cooldown phase and faces the hero at once.
	/// </summary>
	public void AGR()
	{
		if(agr == false)
		{
			agr = true;
			cooldown = true;
			rot();
		}
	}

	/// <summary>
	/// Turns instantly, with no 0.4 s delay, and leaves the facing unchanged when the hero is
	/// exactly level in x.
	/// </summary>
	void rot()
	{
		if(oneDead == false)
		{
			rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
			if (rangeToHero > 0f)
			{
				transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				rotateLeft = false;
			}
			if (rangeToHero < 0f)
			{
				transform.rotation = Quaternion.Euler(0f, 180f, 0f);
				rotateLeft = true;
			}
		}
	}

	public void DMG(int percent)
	{
		// Two independent integer rolls of 0–99. A hit reacts only if percent ≥ aChance and
		// dmgChance ≥ bChance. For example, percent 50 passes 51 of 100 rolls. Dead or stunned
		// enemies ignore it.
		float aChance = Random.Range(0, 100);
		float bChance = Random.Range(0, 100);
		if(percent >= aChance && dmgChance >= bChance && enStats.health > 0 && enStats.stun == false)
		{
			rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
			if (rangeToHero > 0f)
			{
				// The knockback pushes the enemy horizontally away from the hero.
				GetComponent<Rigidbody2D>().velocity = new Vector2(-dmgTakenPush, 0f);
			}
			if (rangeToHero < 0f)
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2(dmgTakenPush, 0f);
			}
			enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
			GetComponent<Animator>().SetBool("Idle", false);
			GetComponent<Animator>().SetBool("Run", false);
			GetComponent<Animator>().SetBool("Attack_1", false);
			GetComponent<Animator>().SetBool("Attack_2", false);
			GetComponent<Animator>().SetBool("Jump", false);
			GetComponent<Animator>().SetBool("DmgTaken", true);
			GetComponent<Animator>().SetFloat("dType", 0f);
			attack_1 = false;
			attack_2 = false;
			at_2 = false;
			weapDust.GetComponent<SlugWeapDust>().cd = false;
			attackTimer = 0;
			cooldown = false;
			// The recovery branch in Update later overwrites this value with one based on a
			// rerolled duration.
			cooldownTimer = cooldownDuration / 2.5f;
			dmgTaken = true;
		}
	}

	public void attack_2_weapDustSound()
	{
		// Plays weapDustSound through the hero's HeroController.
		enStats.hero.GetComponent<HeroController>().play(weapDustSound);
	}

	public void roomUpdate()
	{
		// Re-reads the same link Start reads, so trophies spawn under the current room.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
	}
}
