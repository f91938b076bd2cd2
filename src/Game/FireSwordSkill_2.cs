/*
 * Runs a projectile that moves along its local right axis each physics step. When it touches
 * Ground, or when hamL_2 is called, it spawns an optional DestroyEffect and a Bonefire under the
 * parent of the hero's room Obj_1. It passes hero, damage and level to the Bonefire's SpellDamage,
 * plays DestroySound and destroys itself. Leaving a DestrMissiles trigger destroys it without
 * spawning anything.
 */
using UnityEngine;

public class FireSwordSkill_2 : MonoBehaviour
{
    public float speed; //move speed
    public GameObject hero;
    public float damage;
    public int level;
    public GameObject Bonefire;
    public GameObject DestroyEffect;
    public AudioClip DestroySound;
    public bool hamLight_1;

     private void FixedUpdate()
     {
          // speed is in units per second, since it is scaled by fixedDeltaTime.
          transform.position += transform.right * speed * Time.fixedDeltaTime;
     }

     void OnTriggerEnter2D(Collider2D col)
     {
        if (col.tag == "Ground")
        {
             if (DestroyEffect != null)
                 {
                     Instantiate(DestroyEffect, transform.position, transform.rotation);
                 }
              // The Bonefire is parented to the parent of Obj_1 in the hero's nextRoomObjects, not
              // to this projectile, so it outlives the Destroy below.
              GameObject spawn = Instantiate(Bonefire, transform.position, Quaternion.identity, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);

              spawn.GetComponent<SpellDamage>().hero = hero;
              spawn.GetComponent<SpellDamage>().SkillLevel = level;
              spawn.GetComponent<SpellDamage>().damage = damage;

             hero.GetComponent<HeroController>().play(DestroySound);
             Destroy(gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "DestrMissiles")
        {
             Destroy(gameObject);
        }
    }
    /// <summary>
    /// Performs the same spawn, sound and self-destruction as ground contact, for other scripts to
    /// trigger directly.
    /// </summary>
    public void hamL_2()
    {
        if (DestroyEffect != null)
        {
            Instantiate(DestroyEffect, transform.position, transform.rotation);
        }
        GameObject spawn = Instantiate(Bonefire, transform.position, Quaternion.identity, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);

        spawn.GetComponent<SpellDamage>().hero = hero;
        spawn.GetComponent<SpellDamage>().damage = damage;
        spawn.GetComponent<SpellDamage>().SkillLevel = level;

        hero.GetComponent<HeroController>().play(DestroySound);
        Destroy(gameObject);
    }

}
