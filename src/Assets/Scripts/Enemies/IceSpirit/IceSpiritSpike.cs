/*
 * Moves a projectile along its local right axis every physics step. On hitting a Ground-tagged
 * collider, it spawns a spike and an ice effect, gives the spike the hero reference, plays a sound
 * through the hero and destroys itself.
 */
using UnityEngine;

public class IceSpiritSpike : MonoBehaviour
{
    public GameObject hero;
    public GameObject Spike;
    public float speed;

    public GameObject iceEffect;

    public AudioClip instSound;

    private void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            // Both objects are parented under the parent of the hero's next-room Obj_1, placing
            // them beside that room's objects.
            GameObject tObj = Instantiate(Spike, transform.position, Quaternion.identity, 
                hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            Instantiate(iceEffect, transform.position, Quaternion.identity,
                hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);

            tObj.GetComponent<LinkToObjects>().Obj_1.GetComponent<EnemyDamage>().hero = hero;
            tObj.GetComponent<playSoundEvent>().hero = hero;
            hero.GetComponent<HeroController>().play(instSound);
            Destroy(gameObject);
        }
    }
}
