/*
 * Runs the boss encounter trigger and its intro sequence. The first time the Hero enters, one of
 * two dialogues is shown, depending on whether the extractor item is open. The hero's movement,
 * roll and menus are then shut off. START enables the boss body and registers this object on the
 * hero. Once ext is set, Update plays a timed sequence that ends by calling the rune's AGR.
 */
using UnityEngine;

public class MoriatAgr : MonoBehaviour
{
    public GameObject hero;
    public GameObject Moriat;
    public GameObject MoriatRune;
    public GameObject MoriatRuneObject;
    public Transform heroPos;
    public GameObject extractorScript;

    public GameObject dialogueWithoutExt;
    public GameObject dialogueWithExt;

    public GameObject blackBack;
    
    /// <summary>
    /// Set after the first Hero entry, so later entries show no dialogue.
    /// </summary>
    bool o;

    public bool ext;
    /// <summary>
    /// Seconds since ext became true; it is not reset when the sequence ends.
    /// </summary>
    float timer;
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && o == false)
        {
            if (extractorScript.GetComponent<ItemScript>().isOpen == false)
            {
                dialogueWithoutExt.SetActive(true);
            }
            else
            {
                dialogueWithExt.SetActive(true);
            }
            col.GetComponent<HeroController>().cancelMoveSneak();
            col.GetComponent<HeroController>().ControlOn = false;
            col.GetComponent<HeroController>().RollOff();
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
            o = true;
        }
    }


    public void START()
    {
        Moriat.GetComponent<Rigidbody2D>().simulated = true;
        hero.GetComponent<HeroController>().moriatAgr = gameObject;
        hero.GetComponent<Animator>().SetBool("Extractor", true);
    }
    
    void Update()
    {
        if (ext)
        {
            // Each threshold is checked on its own every frame, so a step keeps repeating until
            // ext clears. A later check overrides an earlier one: from 2.5 s the fade is set on
            // and then off each frame, which leaves it off.
            timer += Time.deltaTime;
            if (timer >= 1f)
            {
                blackBack.GetComponent<Animator>().SetBool("On", true);
            }
            if (timer >= 1.75)
            {
                // From 1.75 s the hero is pinned to heroPos on every frame. The camera takes x and
                // y from camFollowTransform and is held at z -42.
                hero.transform.position = heroPos.position;
                hero.GetComponent<HeroController>().cam.transform.position = new Vector3(hero.GetComponent<HeroController>().camFollowTransform.position.x, hero.GetComponent<HeroController>().camFollowTransform.position.y, -42);
                MoriatRuneObject.SetActive(true);
            }
            if (timer >= 2.5)
            {
                blackBack.GetComponent<Animator>().SetBool("On", false);
            }
            if (timer >= 3.5)
            {
                hero.GetComponent<Animator>().SetBool("Extractor", false);
                hero.GetComponent<Animator>().SetBool("Extractor_2", true);
            }
            // At 4.75 s the control UI and hero control come back and the rune is activated.
            // Clearing ext then stops the sequence.
            if (timer >= 4.75)
            {
                hero.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().ControlObject.SetActive(true);
                hero.GetComponent<HeroController>().contOn(true);
                MoriatRune.GetComponent<MoriatRuneCont>().AGR();
                ext = false;
            }

            
        }
    }
}
