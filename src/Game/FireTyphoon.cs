/*
 * Moves along its local right axis, and during its first 4 seconds it fires a fireball every
 * spawnCycle seconds, carrying hero, level and damage. Consecutive fireballs face opposite
 * directions, and it destroys itself at 5.2 seconds.
 */
using UnityEngine;

public class FireTyphoon : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public float speed;
    public int level;

    public GameObject fireball;
    public float spawnCycle;
    float spawnTimer;
    float allTimer;

    public AudioClip spawnSound;
    bool r;

    void Update()
    {
        allTimer += Time.deltaTime;
        spawnTimer += Time.deltaTime;
        // Spawning stops once allTimer passes 4, but the object keeps moving until 5.2.
        if(spawnTimer >=spawnCycle && allTimer<=4)
        {
            GameObject spawn = Instantiate(fireball, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            // r starts false, so the first fireball is flipped 180 degrees on Y; r toggles after
            // each spawn to alternate sides.
            if (r) { spawn.transform.rotation = Quaternion.Euler(0, 0, Random.Range(15, -15)); }
            else { spawn.transform.rotation = Quaternion.Euler(0, 180, Random.Range(15, -15)); }
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            spawn.GetComponent<SpellDamage>().damage = damage;
            hero.GetComponent<HeroController>().play(spawnSound);
            spawnTimer = 0;
            r = !r;
        }
        if(allTimer >= 5.2)
        {
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }
}
