/*
 * An elemental barrier that only a matching spell breaks, with its broken state saved in
 * PlayerPrefs under elemWallName. Start hides the wall if that key exists. A qualifying hit sets
 * "Destr" on the Animator, plays two sounds through the hero and sets isTrue. saveElementalWall
 * writes isTrue to PlayerPrefs later.
 */
using UnityEngine;

public class ElementalWall : MonoBehaviour {

public string elemWallName;
public GameObject hero;
public int levelWall;
public enum wallType {Fire, Ice, Lightning, Poison, Earth, Blood, Laser};
public wallType WallType;
public AudioClip destrSound;
public bool isTrue;

	void Start()
	{
        // Only the key's presence is checked, so any stored value counts.
        if (PlayerPrefs.HasKey(elemWallName))
        {
            isTrue = true;
            gameObject.SetActive(false);
        }
	}

	void OnTriggerEnter2D(Collider2D col)
	{
        // The collider needs a SpellDamage whose SkillLevel is at least levelWall. For example, a
        // level 2 Fire spell against a Fire wall with levelWall 3 does nothing.
        if (col.GetComponent<SpellDamage>() && col.GetComponent<SpellDamage>().SkillLevel >= levelWall)
        {
            // This is set only when the spell's damage type has the same name as the wall type;
            // each check below covers one of the seven wall types.
            bool destroy = false;
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Fire)
            {
                if (WallType == wallType.Fire)
                {
                    destroy = true;
                }
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Ice)
            {
                if (WallType == wallType.Ice)
                {
                    destroy = true;
                }
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Lightning)
            {
                if (WallType == wallType.Lightning)
                {
                    destroy = true;
                }
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Poison)
            {
                if (WallType == wallType.Poison)
                {
                    destroy = true;
                }
            }
            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Earth)
            {
                if (WallType == wallType.Earth)
                {
                    destroy = true;
                }
            }

            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Blood)
            {
                if (WallType == wallType.Blood)
                {
                    destroy = true;
                }
            }

            if (col.GetComponent<SpellDamage>().damageType == SpellDamage.DamageType.Laser)
            {
                if (WallType == wallType.Laser)
                {
                    destroy = true;
                }
            }

            // Nothing here deactivates the object. Start hides it on a later load only if
            // saveElementalWall ran after this.
            if (destroy)
            {
                GetComponent<Animator>().SetBool("Destr", true);
                hero.GetComponent<HeroController>().play(destrSound);
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().TINKLE);
                isTrue = true;
            }
        }

	}

    /// <summary>
    /// Writes the key after a break, or after a start that found the key already saved; it never
    /// removes the key.
    /// </summary>
    public void saveElementalWall()
    {
        if (isTrue)
        {
            PlayerPrefs.SetInt(elemWallName, 1);
        }
    }
}
