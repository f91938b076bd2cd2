/*
 * Fires a pair of missiles every cycleSpawn seconds from the SpawnRight and SpawnLeft transforms,
 * each using that transform's rotation and carrying hero, level and damage. It plays spawnSound
 * once per pair and destroys itself at 3.5 seconds.
 */
using UnityEngine;

public class iceTurret : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public int level;

    public GameObject missile;
    public Transform SpawnRight;
    public Transform SpawnLeft;
    public float cycleSpawn;
    public AudioClip spawnSound;
    float cycleTimer;
    float lifeTimer;
    void Update()
    {
        cycleTimer += Time.deltaTime;
        // lifeTimer is advanced after this test, so the check sees the previous frame's value. For
        // example, cycleSpawn 1 gives pairs near 1, 2 and 3 seconds, and none after.
        if(cycleTimer >=cycleSpawn && lifeTimer <= 3)
        {
            GameObject spawn = Instantiate(missile, SpawnRight.position, SpawnRight.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject spawn2 = Instantiate(missile, SpawnLeft.position, SpawnLeft.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn2.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            spawn2.GetComponent<SpellDamage>().SkillLevel = level;
            spawn.GetComponent<SpellDamage>().damage = damage;
            spawn2.GetComponent<SpellDamage>().damage = damage;

            hero.GetComponent<HeroController>().play(spawnSound);
            cycleTimer = 0;
        }
        lifeTimer += Time.deltaTime;
        if(lifeTimer >= 3.5)
        {
            Destroy(gameObject);
        }
    }
}
