/*
 * Hides the platform at start if PlayerPrefs holds kickDownName. Otherwise, a collider whose
 * SpellDamage has the kickDown damage type sets the Animator's Destr flag, plays sounds through
 * the hero and sets isTrue. saveKickDown then stores that result.
 */
using UnityEngine;

public class kickDownPlatform : MonoBehaviour {

public string kickDownName;
public GameObject hero;
public AudioClip destrSound;
public bool isTrue;

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.HasKey(kickDownName) )
        {
            isTrue = true;
            gameObject.SetActive(false);
        }

	}

	void OnTriggerEnter2D(Collider2D col)
	{
        // Colliders without SpellDamage are ignored.
        if (col.GetComponent<SpellDamage>() && col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.kickDown)
        {
                GetComponent<Animator>().SetBool("Destr", true);
                hero.GetComponent<HeroController>().play(destrSound);
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().TINKLE);
                isTrue = true;
            
        }

	}

    public void saveKickDown()
    {
        if (isTrue)
        {
            PlayerPrefs.SetInt(kickDownName, 1);
        }
    }


}
