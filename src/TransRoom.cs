/*
 * Moves the hero between rooms behind a fade. Touching the trigger starts the black overlay and a
 * 0.3-second timer; when it runs out, Update turns the fade off, teleports the hero, snaps the
 * camera, swaps backgrounds and respawns the next room's objects.
 */
using UnityEngine;

public class TransRoom : MonoBehaviour
{
    public Transform heroPos;
    public bool trans;

    bool timerOn;
    float timer;
    GameObject hero;

    public GameObject BackgroundOn;
    public GameObject BackgroundOff;
    public GameObject blackBack;

    public GameObject nextRoomObjects;

    public GameObject plotObject;
    public string plotName;
    void Update()
    {
        if (timerOn)
        {
            // Example: at 60 frames per second the move happens about 18 frames after the hero
            // first touches the trigger.
            timer += Time.deltaTime;
            if (timer >= 0.3f)
            {
                blackBack.GetComponent<Animator>().SetBool("On", false);
                hero.transform.position = heroPos.position;
                hero.GetComponent<HeroController>().camFollowObject.transform.position = hero.GetComponent<HeroController>().camFollowTransform.position;
                    hero.GetComponent<HeroController>().cam.transform.position = new Vector3(hero.GetComponent<HeroController>().camFollowObject.transform.position.x, hero.GetComponent<HeroController>().camFollowObject.transform.position.y, -42);
                if (BackgroundOn != null)
                {
                    BackgroundOn.SetActive(true);
                }

                if (BackgroundOff != null)
                {
                    BackgroundOff.SetActive(false);
                }
                hero.GetComponent<HeroController>().startWatSplash = false;
                // The previous room's spawned copy, tracked on HeroStats, is destroyed before
                // instObjects replaces it, so only one copy exists at a time.
                if (hero.GetComponent<HeroStats>().nextRoomObjects != null)
                {
                    Destroy(hero.GetComponent<HeroStats>().nextRoomObjects.gameObject);
                }
                instObjects();
                timer = 0;
                timerOn = false;
            }
        }
    }


    private void OnTriggerStay2D(Collider2D col)
    {
        // OnTriggerStay2D fires every physics step while the hero is inside; the timerOn guard
        // keeps the fade and timer from restarting.
        if (col.tag == "Hero" && !timerOn)
        {
            blackBack.GetComponent<Animator>().SetBool("On", true);
            hero = col.gameObject;
            timerOn = true;
        }
    }

    public void instObjects()
    {
        if (nextRoomObjects != null)
        {
            // The copy is activated, so the template itself can stay inactive.
            GameObject nextObj = Instantiate(nextRoomObjects, nextRoomObjects.transform.position, nextRoomObjects.transform.rotation);
            nextObj.SetActive(true);
            hero.GetComponent<HeroStats>().nextRoomObjects = nextObj;
        }

        // Shown only while PlayerPrefs has no key named plotName.
        if (plotObject != null && !PlayerPrefs.HasKey(plotName))
        {
            plotObject.SetActive(true);
        }
    }
}
