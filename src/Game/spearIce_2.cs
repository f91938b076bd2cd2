/*
 * Stays in place and, during its first 2 seconds, fires a thorn every spawnCycle seconds with its
 * own rotation, passing hero, level and damage. Each thorn starts at a random vertical offset, and
 * the object destroys itself at 3 seconds.
 */
using UnityEngine;

public class spearIce_2 : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public int level;
    public GameObject thorn;
    public float spawnCycle;
    float spawnTimer;
    float allTimer;
    public AudioClip spawnSound;
    void Update()
    {
        allTimer += Time.deltaTime;
        spawnTimer += Time.deltaTime;
        if (spawnTimer >= spawnCycle && allTimer <=2)
        {
            // The integer Random.Range excludes 9, so the vertical offsets are whole units from -9
            // to 8.
            GameObject spawn = Instantiate(thorn, new Vector2(transform.position.x, transform.position.y+Random.Range(-9,9)), transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            spawn.GetComponent<SpellDamage>().damage = damage;
            hero.GetComponent<HeroController>().play(spawnSound);
            spawnTimer = 0;
        }
         if(allTimer >=3)
        {
            Destroy(gameObject);
        }

    }
}
