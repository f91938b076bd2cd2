/*
 * Spawns a dust effect and plays a sound when the weapon hitbox touches ground during a set window
 * of the hero's attack animation, at most once per swing.
 */
using UnityEngine;

public class weaponDust : MonoBehaviour
{

    public GameObject hero;
    public GameObject weapDust;

    public Transform spawnPos;

    public float min;
    public float max;

    public float startActive;
    public float endActive;

    public AudioClip sound;
    bool cd;

    public float size = 3;

    void Update()
    {
        // Falling below min re-arms cd for the next swing.
        if (hero.GetComponent<HeroController>().attackAnim < min)
        {
            cd = false;
        }
        // The collider is live only inside [startActive, endActive]; the dust window [min, max] is
        // checked separately in OnTriggerStay2D.
        if (hero.GetComponent<HeroController>().attackAnim >= startActive && hero.GetComponent<HeroController>().attackAnim <= endActive)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }else
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground" && !cd && hero.GetComponent<HeroController>().attack && hero.GetComponent<HeroController>().attackAnim >= min && hero.GetComponent<HeroController>().attackAnim <= max)
        {
            GameObject weapDustObj = Instantiate(weapDust, spawnPos.position, Quaternion.identity);
            // size scales x and y equally; it defaults to 3.
            weapDustObj.transform.localScale = new Vector2(size, size);
            hero.GetComponent<HeroController>().play(sound);
            cd = true;
        }
    }
}
