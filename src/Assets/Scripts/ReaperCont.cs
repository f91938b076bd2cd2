/*
 * Drives an enemy that alternates between a cooldown phase, where it turns toward the hero and
 * walks after it, and one of two timed attacks, until it dies when its health runs out. Update
 * advances whichever phase is active and sets the animator bools. FixedUpdate moves the enemy
 * along its facing using the rangeToHero and heightToHero values that Update computes. The
 * cooldown and attack_1/attack_2 flags pass control back and forth, and oneDead stops both phases
 * once dead has run. TP_2 restores a position that TP_1 saves, so TP_1 has to run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReaperCont : MonoBehaviour
{
	public bool agr;
	public float speed;
	public float rangeToHero;
	public float heightToHero;
	/// <summary>
	/// Set when the hero is on the side the enemy is not facing; the turn then waits until
	/// rotateTimer passes 0.4 seconds.
	/// </summary>
	bool rotateReady;
	float rotateTimer;
	public bool rotateLeft;
	float attackTimer;
	public bool attack_1;
	public bool attack_2;
	Vector2 startPoint;
	float startGravity;
	public bool OnGround;
	float cooldownTimer;
	/// <summary>
	/// Seconds the cooldown phase lasts before an attack may start, rolled again between the two
	/// bounds each time an attack is chosen.
	/// </summary>
	float cooldownDuration;
	public float MinCooldownDuration;
	public float MaxCooldownDuration;
	public bool cooldown;
	public GameObject trophyObject_1;
	public GameObject trophyObject_2;
	public GameObject trophyScript_1;
	public GameObject trophyScript_2;
	public int chanceToDrop;
	EnemyStats enStats;
	GameObject room;
	bool oneDead;
	public GameObject fightZone;

	[Header("ЗВУКИ")]
	public AudioClip whoosh;
	public AudioClip screw;
	public AudioClip catchScythe;
	public AudioClip tpSound;
	public AudioClip deadSound;

	void Start()
	{
		enStats = GetComponent<EnemyStats>();
		// Trophies spawn under this object's parent, and roomUpdate reloads it from the same
		// source.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
		startGravity = GetComponent<Rigidbody2D>().gravityScale;
		// Difficulty 1 stretches both cooldown bounds by 30% and difficulty 3 halves them, so a
		// bound of 2 becomes 2.6 or 1; any other value leaves them as set.
		if(PlayerPrefs.GetInt("Diff") == 1)
		{
			MinCooldownDuration = MinCooldownDuration / 100f * 130f;
			MaxCooldownDuration = MaxCooldownDuration / 100f * 130f;
		}
		if(PlayerPrefs.GetInt("Diff") == 3)
		{
			MinCooldownDuration = MinCooldownDuration / 100f * 50f;
			MaxCooldownDuration = MaxCooldownDuration / 100f * 50f;
		}
		cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
	}

	void Update()
	{
		#region Dead
		if (enStats.health <= 0 && oneDead == false)
		{
			dead();
		}
		#endregion

		#region Атака
		if (agr == true && oneDead == false)
		{
			if (attack_1 == true)
			{
				// Attack timeline: the attack bool is raised between 0.1 and 0.5 seconds, then
				// cleared and Idle raised from 2.5, and at 2.65 the timer resets and the cooldown
				// phase resumes facing the hero.
				attackTimer += Time.deltaTime;
				if(attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_1", true);
				}
				
				if (attackTimer >= 2.5)
				{
					GetComponent<Animator>().SetBool("Attack_1", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				
				if (attackTimer >= 2.65)
				{
					attackTimer = 0;
					attack_1 = false;
					cooldown = true;
					rot();
				}
			}
			if (attack_2 == true)
			{
				attackTimer += Time.deltaTime;
				if(attackTimer >= 0.1 && attackTimer <= 0.5)
				{
					GetComponent<Animator>().SetBool("Attack_2", true);
				}
				
				if (attackTimer >= 2.5)
				{
					GetComponent<Animator>().SetBool("Attack_2", false);
					GetComponent<Animator>().SetBool("Idle", true);
				}
				
				if (attackTimer >= 2.65)
				{
					attackTimer = 0;
					attack_2 = false;
					cooldown = true;
					rot();
				}
			}
		}
		#endregion

		#region Передышка и движение
		if (cooldown == true && oneDead == false)
		{
			#region Вращение
			if (rotateReady == true)
			{
				rotateTimer += Time.deltaTime;
				// When the delay ends, the turn uses the rangeToHero from the previous frame,
				// because it is only refreshed below; at exactly 0 neither branch runs and the
				// facing stays.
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
			rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
			heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
			// The turn is armed only while the hero is on the side opposite to rotateLeft, but it
			// follows where the hero is when the delay ends, so a hero who steps back in front
			// causes no flip.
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

			// Runs when the hero is more than 12 units away horizontally, or within 12 but more
			// than 1 below or 4 above; otherwise it idles, and FixedUpdate moves on the same test.
			if (rangeToHero < -12f || rangeToHero > 12f)
			{
				GetComponent<Animator>().SetBool("Run", true);
				GetComponent<Animator>().SetBool("Idle", false);
			}
			if (rangeToHero >= -12 && rangeToHero <= 12f)
			{
				if(heightToHero < -1f || heightToHero > 4f)
				{
					GetComponent<Animator>().SetBool("Run", true);
					GetComponent<Animator>().SetBool("Idle", false);
				}
				else
				{
					GetComponent<Animator>().SetBool("Idle", true);
					GetComponent<Animator>().SetBool("Run", false);
				}
			}
			// An attack starts once the cooldown has elapsed, the hero is within 30 units
			// horizontally and between 2 below and 4 above, and OnGround is set; a hero 20 units
			// ahead at the same height is chased and attacked.
			if (rangeToHero >= -30f && rangeToHero <= 30f && cooldownTimer >= cooldownDuration && heightToHero > -2f && heightToHero < 4f && OnGround == true)
			{
				// Integer Random.Range excludes the upper bound, so this gives 1 or 2 with equal
				// odds.
				int atId = Random.Range(1, 3);
				if (atId == 1)
				{
					attack_1 = true;
				}
				if (atId == 2)
				{
					attack_2 = true;
				}
				rot();
				cooldownDuration = Random.Range(MinCooldownDuration, MaxCooldownDuration);
				cooldown = false;
				cooldownTimer = 0;
				GetComponent<Animator>().SetBool("Run", false);
				GetComponent<Animator>().SetBool("Idle", false);
			}
		}
		#endregion
	}

	void FixedUpdate()
	{
		if (oneDead == false && cooldown == true)
		{
			// After the 180 degree turn about y, transform.right points left, so the enemy always
			// moves toward the side it faces.
			if (rangeToHero < -12f || rangeToHero > 12f)
			{
				transform.position += transform.right * speed * Time.fixedDeltaTime;
			}
			if (rangeToHero >= -12 && rangeToHero <= 12f)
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
		PlayerPrefs.SetInt(enStats.enemyKey, 1);
		if (fightZone != null)
		{
			fightZone.GetComponent<FightZone>().enemyDead();
		}
		agr = false;
		enStats.hero.GetComponent<HeroController>().play(deadSound);
		enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().PunchDamage);
		GetComponent<Animator>().SetBool("Idle", false);
		GetComponent<Animator>().SetBool("Run", false);
		GetComponent<Animator>().SetBool("Attack_1", false);
		GetComponent<Animator>().SetBool("Attack_2", false);
		enStats.hero.GetComponent<HeroStats>().kills += 1;
		enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
		enStats.bestiaryButton.interactable = true;
		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
		{
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		else
		{
			enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);
		// The roll runs from 0 to 100 inclusive, and a drop happens when chanceToDrop is at least
		// the roll; 30 drops on 31 of 101 rolls, and 0 still drops on a roll of 0.
		int chanceAtr = Random.Range(0, 101);
		if(chanceToDrop >= chanceAtr)
		{
			// Picks one of the two trophies with equal odds; only the first sets Number on its
			// GetEquip.
			int trophyId = Random.Range(0, 2);
			if(trophyId == 0)
			{
				// Spawns 4 units above the body under room's parent and unlocks the matching
				// bestiary entry, choosing its text by system language like the button above.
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
		GetComponent<Animator>().SetBool("Dead", true);
		oneDead = true;
	}

	/// <summary>
	/// Starts the cycle in the cooldown phase facing the hero; calls made while agr is already true
	/// do nothing.
	/// </summary>
	public void AGR()
	{
		if (agr == false)
		{
			agr = true;
			cooldown = true;
			rot();
		}
	}

	/// <summary>
	/// Faces the hero at once, unlike the delayed turn in Update, and refreshes rangeToHero as it
	/// does so; a hero at exactly the same x leaves the facing unchanged.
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

	public void WHOOSH()
	{
		enStats.hero.GetComponent<HeroController>().play(whoosh);
	}

	public void SCREW()
	{
		enStats.hero.GetComponent<HeroController>().play(screw);
	}

	public void CATCH()
	{
		enStats.hero.GetComponent<HeroController>().play(catchScythe);
	}

	public void TPSOUND()
	{
		enStats.hero.GetComponent<HeroController>().play(tpSound);
	}

	public void TP_1()
	{
		// Saves the position for TP_2, turns off gravity and stops motion, then places the enemy 4
		// units to the right or left of the hero, at random, at the hero's height.
		startPoint = new Vector2(transform.position.x, transform.position.y);
		GetComponent<Rigidbody2D>().gravityScale = 0f;
		GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
		int randomPoint = Random.Range(1,3);
		if(randomPoint == 1)
		{
			transform.position = new Vector2(enStats.hero.transform.position.x + 4f, enStats.hero.transform.position.y);
		}
		if(randomPoint == 2)
		{
			transform.position = new Vector2(enStats.hero.transform.position.x - 4f, enStats.hero.transform.position.y);
		}
		rot();
	}

	public void TP_2()
	{
		// Returns to the spot saved by TP_1 and restores the gravity scale read in Start.
		transform.position = startPoint;
		GetComponent<Rigidbody2D>().gravityScale = startGravity;
		rot();
	}

	public void roomUpdate()
	{
		// Reads room again from the hero's current nextRoomObjects, so later trophy drops use that
		// object's parent.
		room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
	}
}
