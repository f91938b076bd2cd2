/*
 * Runs a breakable box that opens once when a collider tagged Weapon enters its trigger, plays two
 * sounds through the hero, and 0.6 seconds later turns on the colliders of up to two item objects.
 * The open state is kept in PlayerPrefs under boxName: saveBox writes the key, and Start reads it
 * to show the box already open and hide its items.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour
{
    public GameObject hero;
    public string boxName;
    public bool isOpen;
    public GameObject item_1;
    public GameObject item_2;
    public AudioClip boxOpen;
    float timer;
    bool t;

    private void Start()
    {
        // Only the presence of the key is checked; the stored value is ignored.
        if (PlayerPrefs.HasKey(boxName))
        {
           GetComponent<Animator>().SetBool("LoadOpen", true);
            if(item_1!=null) { item_1.SetActive(false); }
            if (item_2 != null) { item_2.SetActive(false); }
            isOpen = true;
        }
    }
    private void Update()
    {
        if(t)
        {
            timer += Time.deltaTime;
            // timer only runs while t is set, so the items' colliders turn on 0.6 seconds of frame
            // time after the box opened.
            if(timer >= 0.6)
            {
                if(item_1!=null) { item_1.GetComponent<BoxCollider2D>().enabled = true; }
                if (item_2 != null) { item_2.GetComponent<BoxCollider2D>().enabled = true; }
                t = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Weapon")
        {
            if(!isOpen)
            {
                GetComponent<Animator>().SetBool("Open", true);
                hero.GetComponent<HeroController>().play(boxOpen);
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().PunchDamage);
                t = true;
                isOpen = true;
            }
            
        }
    }

    public void saveBox()
    {
        if(isOpen)
        {
            PlayerPrefs.SetInt(boxName, 1);
        }
    }
}
