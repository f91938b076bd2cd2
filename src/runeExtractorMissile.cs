/*
 * Projectile that reacts only to colliders tagged "Enemy". On a hit it spawns an effect, raises
 * MoriatAgr's ext flag, sets the Extract animation on the object it hit, stops the camera music,
 * plays sounds through the hero and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class runeExtractorMissile : MonoBehaviour
{
    public GameObject hero;
    public GameObject moriatAgr;

    public GameObject destrEffect;
    public AudioClip destrSound;

    void OnTriggerEnter2D(Collider2D col)
    {
     if (col.tag == "Enemy")
        {
            Instantiate(destrEffect, transform.position, Quaternion.identity);
            moriatAgr.GetComponent<MoriatAgr>().ext = true;
            col.GetComponent<Animator>().SetBool("Extract", true);
            int delay;
            // Random.Range(1, 4) returns 1–3, so exactly one of the three damage clips plays, each
            // with equal chance.
            delay = Random.Range(1, 4);
            if (delay == 1)
            {
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().DamageTaken_1);
            }
            if (delay == 2)
            {
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().DamageTaken_2);
            }
            if (delay == 3)
            {
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().DamageTaken_3);
            }
            hero.GetComponent<HeroController>().cam.GetComponent<AudioSource>().enabled = false;
            hero.GetComponent<HeroController>().play(destrSound);
            Destroy(gameObject);
        }
    }
}
