/*
 * Spawns a pair of fireballs every spawnCycle seconds for the first 2 seconds and passes the hero,
 * level and damage to their SpellDamage; the object then destroys itself at 3.1 seconds.
 */
using UnityEngine;

public class fireSpear_3 : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public int level;
    public GameObject fireball;
    public float spawnCycle;
    private float spawnTimer;
    private float allTimer;
    public AudioClip spawnSound;

    void Update()
    {
        allTimer += Time.deltaTime;
        spawnTimer += Time.deltaTime;

        if (spawnTimer >= spawnCycle && allTimer <= 2)
        {
            // Random.Range(-18, 18) with int arguments yields -18..17; both fireballs are rotated
            // -90 degrees about Z and placed under the current room's parent.
            GameObject obj1 = Instantiate(fireball, new Vector2(transform.position.x + Random.Range(-18, 18), transform.position.y), Quaternion.Euler(0, 0, -90), hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject obj1_1 = Instantiate(fireball, new Vector2(transform.position.x + Random.Range(-18, 18), transform.position.y), Quaternion.Euler(0, 0, -90), hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);

            obj1.GetComponent<SpellDamage>().hero = hero;
            obj1_1.GetComponent<SpellDamage>().hero = hero;
            obj1.GetComponent<SpellDamage>().SkillLevel = level;
            obj1_1.GetComponent<SpellDamage>().SkillLevel = level;
            obj1.GetComponent<SpellDamage>().damage = damage;
            obj1_1.GetComponent<SpellDamage>().damage = damage;
            hero.GetComponent<HeroController>().play(spawnSound);

            spawnTimer = 0;
        }


        // Spawning stops after 2 s, but the object lives until 3.1 s.
        if (allTimer >= 3.1)
        {
            Destroy(gameObject);
        }
    }
}
