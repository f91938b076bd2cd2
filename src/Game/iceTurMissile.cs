/*
 * On Ground contact, places an IceTurret at this position under the parent of the hero's room
 * Obj_1. It copies damage, hero and level into that object's iceTurret component, plays instSound
 * through the hero and destroys itself. Other contacts are ignored.
 */
using UnityEngine;

public class iceTurMissile : MonoBehaviour
{
    public GameObject IceTurret;
    public float damage;
    public int level;
    public GameObject hero;
    public AudioClip instSound;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            GameObject spawn = Instantiate(IceTurret, transform.position, Quaternion.identity, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);

            spawn.GetComponent<iceTurret>().damage = damage;
            spawn.GetComponent<iceTurret>().hero = hero;
            spawn.GetComponent<iceTurret>().level = level;
            hero.GetComponent<HeroController>().play(instSound);
            Destroy(gameObject);
        }
    }
}
