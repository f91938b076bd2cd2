/*
 * Slides a spawner sideways toward the hero. While TRUE is set, it drops a missile from above
 * every cycleSpawn seconds.
 */
using UnityEngine;

public class MoriatCloud : MonoBehaviour
{
    public GameObject missile;
    public GameObject hero;

    float rangeToHero;

    float timer;
    public float cycleSpawn;

    public AudioClip spawnSound;

    public GameObject bossRoomParent;

    public bool TRUE;

    void Update()
    {
        // Signed horizontal gap to the hero, refreshed each frame for FixedUpdate to use.
        rangeToHero = hero.transform.position.x - transform.position.x;

        timer += Time.deltaTime;

        // The timer keeps growing while TRUE is false, so a missile can spawn on the first frame
        // TRUE is set.
        if(timer >= cycleSpawn && TRUE == true)
        {
            // The spawn x is random within 4 units either side, 29 units up, rotated -90 degrees
            // on z, and parented to bossRoomParent's parent.
            GameObject fireball = Instantiate(missile, new Vector2(Random.Range(transform.position.x - 4, transform.position.x + 4), transform.position.y + 29), Quaternion.Euler(0, 0, -90), bossRoomParent.transform.parent);
            fireball.GetComponent<EnemyDamage>().hero = hero;
            hero.GetComponent<HeroController>().play(spawnSound);
            timer = 0;
        }

        
    }

    void FixedUpdate()
    {
        // Speed scales with the gap: a gap of 10 units moves 32.5 units per second along
        // transform.right, slowing as the gap closes.
        transform.position += transform.right * (rangeToHero * 3.25f) * Time.fixedDeltaTime;
    }
}
