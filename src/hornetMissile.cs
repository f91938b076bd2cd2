/*
 * Flies a missile toward where the hero's center was at Start, faster when farther away. Within 3
 * units it stops steering, starts the missile animation, plays the ready sound through
 * HeroController and enables ObjDestroy.
 */
using UnityEngine;

public class hornetMissile : MonoBehaviour
{
    public GameObject hero;

    public GameObject moveObj;
    public GameObject missile;
    public Transform point;

    public AudioClip rdySound;

    private float dist;

    /// <summary>
    /// Latches once in range, which stops FixedUpdate steering and keeps the trigger from
    /// repeating.
    /// </summary>
    private bool s;

    void Start()
    {
        point.transform.position = hero.GetComponent<HeroStats>().centerHero.position;
        dist = Vector2.Distance(moveObj.transform.position, point.position);
        missile.GetComponent<EnemyDamage>().hero = hero;
        missile.GetComponent<playSoundEvent>().hero = hero;
    }


    void Update()
    {
        dist = Vector2.Distance(moveObj.transform.position, point.position);
        if (dist <= 3 && s == false)
        {
            missile.GetComponent<Animator>().enabled = true;
            hero.GetComponent<HeroController>().play(rdySound);
            GetComponent<ObjDestroy>().enabled = true;
            s = true;
        }
    }

    private void FixedUpdate()
    {
        if (!s)
        {
            moveObj.transform.LookAt(point);
            // Speed scales with distance: at dist 10, 15 + 22.5 = 37.5 units per second.
            moveObj.transform.position += moveObj.transform.forward * (15f + dist * 2.25f) * Time.fixedDeltaTime;
            missile.transform.position = moveObj.transform.position;
        }
    }
}
