/*
 * A lever opens a linked wall once, either when a collider tagged Weapon hits it or, if
 * enterActive is set, when one tagged Hero enters it. On opening it starts the wall's animator,
 * plays sounds through the hero's HeroController and adds one to a FinalBoulder's lever count.
 * Update then repeats the cycle sound for about 1.3 seconds. saveLever stores the open state in
 * PlayerPrefs, and Start restores it on the next load.
 */
using UnityEngine;

public class LeverScript : MonoBehaviour
{
    public GameObject hero;
    public string leverName;
    public bool isOpen;
    public GameObject wall;
    public AudioClip cycleSound;
    public AudioClip leverSound;
    public float cycleTime;
    float cycleTimer;
    float timer;
    bool t;
    public bool enterActive;
    public bool startCycleSound;

    public GameObject finalBould;

    // Use this for initialization
    void Start()
    {
        // Only the key's presence is checked, not its value. A restored lever hides the wall at
        // once instead of animating it, but it still adds to the boulder count so the total
        // matches a live session.
        if (PlayerPrefs.HasKey(leverName))
        {
            GetComponent<Animator>().SetBool("Active", true);
            wall.SetActive(false);
            if (finalBould != null)
            {
                finalBould.GetComponent<FinalBoulder>().levers+=1;
            }
            isOpen = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With cycleTime 0.5, the cycle sound plays at about 0.5 s and 1.0 s, and then timer
        // passes 1.3 s and stops it. Neither timer is reset, but isOpen blocks a second
        // activation.
        if (t)
        {
            cycleTimer += Time.deltaTime;
            if (cycleTimer >= cycleTime)
            {
                hero.GetComponent<HeroController>().play(cycleSound);
                cycleTimer = 0;
            }
            timer += Time.deltaTime;
            if (timer >= 1.3)
            {
                t = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // When enterActive is false, only a Weapon opens the lever, and it adds the hero's punch
        // sound. When it is true, only the Hero does.
        if (!enterActive)
        {
            if (col.tag == "Weapon" && !isOpen)
            {
                GetComponent<Animator>().SetBool("Active", true);
                wall.GetComponent<Animator>().enabled = true;
                t = true;
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().PunchDamage);
                hero.GetComponent<HeroController>().play(leverSound);
                if (startCycleSound)
                {
                    hero.GetComponent<HeroController>().play(cycleSound);
                }
                if (finalBould != null)
                {
                    finalBould.GetComponent<FinalBoulder>().levers++;
                }
                isOpen = true;
            }
        }
        else if (col.tag == "Hero" && !isOpen)
        {
            GetComponent<Animator>().SetBool("Active", true);
            wall.GetComponent<Animator>().enabled = true;
            t = true;
            hero.GetComponent<HeroController>().play(leverSound);
            if (startCycleSound)
            {
                hero.GetComponent<HeroController>().play(cycleSound);
            }
            if (finalBould != null)
            {
                finalBould.GetComponent<FinalBoulder>().levers+=1;
            }
            isOpen = true;
        }
    }

    /// <summary>
    /// Only an open lever writes its key, and nothing here removes it.
    /// </summary>
    public void saveLever()
    {
        if (isOpen)
        {
            PlayerPrefs.SetInt(leverName, 1);
        }
    }
}
