/*
 * Damage carrier for enemy hits and missiles. Start scales its damage, debuff and armor-reduction
 * values first by the NG+ level, then by difficulty. Destroy missiles remove themselves on Ground
 * contact and can leave an explosion, and destrCamera missiles are removed when they leave a
 * DestrMissiles trigger.
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public float pushX;
    public float pushY;
    public bool damageOnRoll;
    public bool physical = true;
    public bool NoRollDamage;
    public bool lightningDamage;
    public enum Debuff
    {
        None,
        Frozen,
        Poison,
        Bleeding,
        Burning
    }
    public Debuff debuff;
    public float DebuffTime;
    public float DebuffChance;
    public float DebuffDamage;
    public float minusArmor;
    /// <summary>
    /// Only destroy gets handling here: such missiles vanish on Ground contact.
    /// </summary>
    public enum mt
    {
        none,
        destroy,
        onlyHero
    }
    public mt MissileType;
    public bool destrCamera;
    public GameObject destroyEffect;
    public GameObject explosiveEffect;
    /// <summary>
    /// ex, d and e let the explosion, the destroy sound and the destroy effect each happen at most
    /// once.
    /// </summary>
    bool ex;
    bool d;
    bool e;
    public AudioClip destroySound;
    public AudioClip damageSound;

    public float damage_NG_Multiplier = 2;
    public float DebuffDamage_NG_Multiplier = 2;
    public float minusArmor_NG_Multiplier = 1.25f;

    private void Start()
    {
        // Below NG+ 3 the default multipliers apply; from 3 on they grow by (NG+ − 1), so damage 2
        // becomes 2 × 2 = 4 at NG+ 3 and 2 × 3 = 6 at NG+ 4.
        if (PlayerPrefs.HasKey("NG+"))
        {
            if (PlayerPrefs.GetInt("NG+") >= 3)
            {
                damage_NG_Multiplier *= (PlayerPrefs.GetInt("NG+") - 1);
                DebuffDamage_NG_Multiplier *= (PlayerPrefs.GetInt("NG+") - 1);
                minusArmor_NG_Multiplier *= (PlayerPrefs.GetInt("NG+") - 1);
            }
            damage *= damage_NG_Multiplier;
            DebuffDamage *= DebuffDamage_NG_Multiplier;
            minusArmor *= minusArmor_NG_Multiplier;
        }
        // Difficulty scaling comes after NG+: damage 10 at NG+ 3 becomes 40, then 54 on difficulty
        // 3. Difficulty 1 cuts every value to 70%.
        if (PlayerPrefs.GetInt("Diff") == 1)
        {
            damage = (damage / 100) * 70f;
            DebuffTime = (DebuffTime / 100) * 70;
            DebuffChance = (DebuffChance / 100) * 70;
            DebuffDamage = (DebuffDamage / 100) * 70;
            minusArmor = (minusArmor / 100) * 70;
        }
        if (PlayerPrefs.GetInt("Diff") == 3)
        {
            damage = (damage / 100) * 135;
            DebuffTime = (DebuffTime / 100) * 120;
            DebuffChance = (DebuffChance / 100) * 135;
            DebuffDamage = (DebuffDamage / 100) * 135;
            minusArmor = (minusArmor / 100) * 115;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (MissileType == mt.destroy)
        {
            if (col.tag == "Ground")
            {
                destr();
                if (explosiveEffect != null && !ex && hero != null)
                {
                    // The explosion is parented beside the hero's current room objects and given
                    // the hero, so its own destroy sound can play.
                    GameObject ef = Instantiate(explosiveEffect, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
                    ef.GetComponent<EnemyDamage>().hero = hero;
                    ex = true;
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (destrCamera)
        {
            if (col.tag == "DestrMissiles")
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Spawns the destroy effect unparented and plays the destroy sound through the hero, then
    /// removes the object. Destroy takes effect at the end of the frame, so the e and d flags stop
    /// a second call in that frame from repeating them.
    /// </summary>
    public void destr()
    {
        if (destroyEffect != null && !e)
        {
            Instantiate(destroyEffect, transform.position, transform.rotation);
            e = true;
        }
        if (hero != null && !d)
        {            
            hero.GetComponent<HeroController>().play(destroySound);
            d = true;
        }
        Destroy(gameObject);
    }
}
