/*
 * Drops a row of thorns that start 16 units above this object, each tilted -60 degrees on Z with
 * speed 63 and scale 5. Start picks the side from the hero's RotateLeft: when it is false, offsets
 * begin at -20 and grow by plusRange; when it is true, offsets begin at +20 with a 180-degree Y
 * flip and shrink. For example, plusRange 5 with RotateLeft false gives offsets -20, -15, -10 and
 * so on.
 */
using UnityEngine;

public class IceSpear_3 : MonoBehaviour
{
    public GameObject hero;
    public float damage;
    public int level;
    public GameObject thorn;
    public float spawnCycle;
    float spawnTimer;
    public int maxNumber;
    int number;
    public float plusRange;
    float xRange;
    public AudioClip spawnSound;
    bool left;
    private void Start()
    {
        if(!hero.GetComponent<HeroController>().RotateLeft)
        {
            xRange = -20;
        }
        else { xRange = 20; left = true; }
    }
    void Update()
    {
        spawnTimer += Time.deltaTime;
        if (spawnTimer >= spawnCycle && number <= maxNumber)
        {
            GameObject spawn = Instantiate(thorn, new Vector2(transform.position.x+xRange, transform.position.y+16), transform.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
            spawn.GetComponent<SpellDamage>().hero = hero;
            spawn.GetComponent<SpellDamage>().SkillLevel = level;
            spawn.GetComponent<SpellDamage>().damage = damage;
            // These speed and scale values are set on every thorn after it spawns.
            spawn.GetComponent<SpellDamage>().speed = 63;
            spawn.transform.localScale = new Vector3(5, 5, 5);
            if (!left) { spawn.transform.rotation = Quaternion.Euler(0, 0, -60); xRange += plusRange; }
            else { spawn.transform.rotation = Quaternion.Euler(0, 180, -60); xRange -= plusRange; }
            number += 1;
            hero.GetComponent<HeroController>().play(spawnSound);
            spawnTimer = 0;
        }

        // This check runs after the spawn in the same Update, so with maxNumber 3 exactly three
        // thorns appear before the object is destroyed.
        if(number >=maxNumber)
        {
            Destroy(gameObject);
        }
    }
}
