/*
 * Plays footstep sounds when this trigger touches step surfaces or enemy step markers, picking one
 * of three clips at random and playing it through the hero's HeroController.
 */
using UnityEngine;

public class StepHero : MonoBehaviour
{

    public GameObject hero;
    public AudioClip step_1;
    public AudioClip step_2;
    public AudioClip step_3;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "step" && !hero.GetComponent<HeroController>().stepCd)
        {
            // Integer Random.Range excludes its upper bound, so the result is 1, 2 or 3, one per
            // clip.
            int StepSounds = UnityEngine.Random.Range(1, 4);
             // Set before playing, so further "step" contacts stay silent while stepCd remains
             // true.
             hero.GetComponent<HeroController>().stepCd = true;
            if (StepSounds == 1)
            {
                hero.GetComponent<HeroController>().play(step_1);
            }
            if (StepSounds == 2)
            {
                hero.GetComponent<HeroController>().play(step_2);
            }
            if (StepSounds == 3)
            {
                hero.GetComponent<HeroController>().play(step_3);
            }
        }

         // Enemy steps ignore stepCd and read their clips from the collider's LinkToObjects, so
         // that collider must carry one.
         if (col.tag == "EnemyStep")
        {
            int StepSounds = UnityEngine.Random.Range(1, 4);
            if (StepSounds == 1)
            {
                hero.GetComponent<HeroController>().play(col.GetComponent<LinkToObjects>().sound_1);
            }
            if (StepSounds == 2)
            {
                hero.GetComponent<HeroController>().play(col.GetComponent<LinkToObjects>().sound_2);
            }
            if (StepSounds == 3)
            {
                hero.GetComponent<HeroController>().play(col.GetComponent<LinkToObjects>().sound_3);
            }
        }
    }
}
