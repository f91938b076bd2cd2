/*
 * Runs a repeating Animator cycle. After a random wait between minCycle and maxCycle it sets On,
 * and AnimDuration seconds later it clears On and rolls a new wait. The o flag stops On from being
 * set again every frame during the active window. res cuts a cycle short in the same way.
 * InstMissile fires a missile from this object's position with spawn's rotation and passes it the
 * hero.
 */
using UnityEngine;

public class DamageDecor : MonoBehaviour
{
    public GameObject hero;
    public float AnimDuration;
    public float minCycle, maxCycle;
    private float cycleDur, cycleTimer;
    private bool o;
    public AudioClip onSound;
    public GameObject missile;
    public Transform spawn;

    void Start()
    {
        cycleDur = Random.Range(minCycle, maxCycle);
    }

    void Update()
    {
        cycleTimer += Time.deltaTime;
        if (cycleTimer >= cycleDur && o == false)
        {
            GetComponent<Animator>().SetBool("On", true);
            o = true;
        }
        // For example, with cycleDur 3 and AnimDuration 1.5, On lasts from 3 s to 4.5 s, and then
        // the timer starts over.
        if (cycleTimer >= cycleDur + AnimDuration)
        {
            GetComponent<Animator>().SetBool("On", false);
            cycleDur = Random.Range(minCycle, maxCycle);
            cycleTimer = 0;
            o = false;
        }
    }

    public void SOUND()
    {
        hero.GetComponent<HeroController>().play(onSound);
    }

    public void InstMissile()
    {
        GameObject a = Instantiate(missile, transform.position, spawn.rotation, hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent);
        a.GetComponent<EnemyDamage>().hero = hero;
        hero.GetComponent<HeroController>().play(onSound);
    }

    public void look()
    {
        transform.LookAt(hero.GetComponent<HeroStats>().centerHero);
    }

    public void res()
    {
        GetComponent<Animator>().SetBool("On", false);
        cycleDur = Random.Range(minCycle, maxCycle);
        cycleTimer = 0;
        o = false;
    }
}
