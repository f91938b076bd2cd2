/*
 * Moves along its local right axis and, every spawnCycle seconds, fires a burst of six thorns in a
 * fan. Three go right from 1 unit ahead at Z rotations 0, 11 and -11 degrees, and three are
 * mirrored by a 180-degree Y flip from 1 unit behind, with vertical offsets 0, +1.5 and -1.5. Each
 * thorn gets hero, level, damage, speed 45 and the onlyEnemy type. The object destroys itself
 * after 3 seconds, whatever burst count it has reached.
 */
using UnityEngine;

public class TyphIce : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public float speed;
    public int level;
    public GameObject thorn;
    public float spawnCycle;
    float spawnTimer;
    float allTimer;
    public AudioClip spawnSound;
    int numb;
    void Update()
    {
        allTimer += Time.deltaTime;
        spawnTimer += Time.deltaTime;
        // numb <= 6 allows bursts while numb is 0 to 6, so up to seven bursts (42 thorns). With
        // spawnCycle 0.5, the 3-second limit leaves room for only about six bursts.
        if (spawnTimer >= spawnCycle && numb<=6)
        {
            // All six thorns spawn at this object's position and rotation, and are repositioned
            // and re-rotated below.
            GameObject spawn = Instantiate(thorn, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject spawn2 = Instantiate(thorn, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject spawn3 = Instantiate(thorn, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject spawn4 = Instantiate(thorn, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject spawn5 = Instantiate(thorn, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            GameObject spawn6 = Instantiate(thorn, transform.position, transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn2.GetComponent<SpellDamage>().hero = hero;
            spawn3.GetComponent<SpellDamage>().hero = hero;
            spawn4.GetComponent<SpellDamage>().hero = hero;
            spawn5.GetComponent<SpellDamage>().hero = hero;
            spawn6.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            spawn2.GetComponent<SpellDamage>().SkillLevel = level;
            spawn3.GetComponent<SpellDamage>().SkillLevel = level;
            spawn4.GetComponent<SpellDamage>().SkillLevel = level;
            spawn5.GetComponent<SpellDamage>().SkillLevel = level;
            spawn6.GetComponent<SpellDamage>().SkillLevel = level;
            // Each thorn's SpellDamage type is set to onlyEnemy.
            spawn.GetComponent<SpellDamage>().type = SpellDamage.MissileType.onlyEnemy;
            spawn2.GetComponent<SpellDamage>().type = SpellDamage.MissileType.onlyEnemy;
            spawn3.GetComponent<SpellDamage>().type = SpellDamage.MissileType.onlyEnemy;
            spawn4.GetComponent<SpellDamage>().type = SpellDamage.MissileType.onlyEnemy;
            spawn5.GetComponent<SpellDamage>().type = SpellDamage.MissileType.onlyEnemy;
            spawn6.GetComponent<SpellDamage>().type = SpellDamage.MissileType.onlyEnemy;
            spawn.GetComponent<SpellDamage>().speed = 45;
            spawn2.GetComponent<SpellDamage>().speed = 45;
            spawn3.GetComponent<SpellDamage>().speed = 45;
            spawn4.GetComponent<SpellDamage>().speed = 45;
            spawn5.GetComponent<SpellDamage>().speed = 45;
            spawn6.GetComponent<SpellDamage>().speed = 45;
            spawn.GetComponent<SpellDamage>().damage = damage;
            spawn2.GetComponent<SpellDamage>().damage = damage;
            spawn3.GetComponent<SpellDamage>().damage = damage;
            spawn4.GetComponent<SpellDamage>().damage = damage;
            spawn5.GetComponent<SpellDamage>().damage = damage;
            spawn6.GetComponent<SpellDamage>().damage = damage;
            // The offsets are world-space from this object and ignore its rotation: right-hand
            // thorns at x+1, left-hand thorns at x-1.
            spawn.transform.position = new Vector2(transform.position.x + 1, transform.position.y+0);
            spawn2.transform.position = new Vector2(transform.position.x + 1, transform.position.y + 1.5f);
            spawn3.transform.position = new Vector2(transform.position.x + 1, transform.position.y - 1.5f);
            spawn4.transform.position = new Vector2(transform.position.x - 1, transform.position.y + 0);
            spawn5.transform.position = new Vector2(transform.position.x - 1, transform.position.y + 1.5f);
            spawn6.transform.position = new Vector2(transform.position.x - 1, transform.position.y - 1.5f);
            spawn.transform.rotation = Quaternion.Euler(0, 0, 0);
            spawn2.transform.rotation = Quaternion.Euler(0, 0, 11);
            spawn3.transform.rotation = Quaternion.Euler(0, 0, -11);
            // The 180-degree Y rotation turns the thorn's local right to point left, so the same
            // ±11-degree Z tilts fan the left group like the right one.
            spawn4.transform.rotation = Quaternion.Euler(0, 180, 0);
            spawn5.transform.rotation = Quaternion.Euler(0, 180, 11);
            spawn6.transform.rotation = Quaternion.Euler(0, 180, -11);
            hero.GetComponent<HeroController>().play(spawnSound);
            // Resetting to 0 discards any overshoot past spawnCycle, so bursts fall slightly later
            // than exact multiples of it.
            spawnTimer = 0;
            numb += 1;
        }
        if (allTimer >= 3)
        {
            Destroy(gameObject);
        }
    }
    private void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }
}
