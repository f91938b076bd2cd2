/*
 * On contact with a collider tagged Ground, spawns iceTrap at this position under the parent of
 * the hero's room Obj_1. It then passes damage, hero and level through SpellDamage, plays
 * instSound through the hero and destroys itself. Other contacts are ignored.
 */
using UnityEngine;

public class iceDagSkill_2 : MonoBehaviour
{
    public GameObject iceTrap;
    public float damage;
    public int level;
    public GameObject hero;
    public AudioClip instSound;
  
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            GameObject spawn = Instantiate(iceTrap, transform.position, Quaternion.identity, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);

            spawn.GetComponent<SpellDamage>().damage = damage;
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            hero.GetComponent<HeroController>().play(instSound);
            Destroy(gameObject);
         }
    }
}
