/*
 * Travels along its local right axis and, every spawnCycle seconds, drops a thorn turned -90
 * degrees on Z, carrying damage, hero and level, until maxNumber have spawned. It destroys itself
 * after 2 seconds unless noDestr is set; in that case it keeps moving after the thorns run out.
 */
using UnityEngine;

public class iceDagSkill_1 : MonoBehaviour
{
    public float damage;
    public GameObject hero;
    public float speed;
    public int level;
    public GameObject thorn;
    public float spawnCycle;
    float spawnTimer;
    int number;
    public int maxNumber;
    public AudioClip spawnSound;
    public bool noDestr;
    float lifeTimer;

    private void Update()
    {
       spawnTimer += Time.deltaTime;
       // With the strict <, at most maxNumber thorns spawn; a long spawnCycle can let the 2-second
       // lifetime end it with fewer.
       if(spawnTimer >= spawnCycle && number < maxNumber)
        {
            GameObject spawn = Instantiate(thorn, transform.position, Quaternion.Euler(0,0,-90), hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            spawn.GetComponent<SpellDamage>().damage = damage;
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            hero.GetComponent<HeroController>().play(spawnSound);
            spawnTimer = 0;
            number = number + 1;
        }
        lifeTimer += Time.deltaTime;
        if (lifeTimer >= 2 && !noDestr)
        {
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }
}
