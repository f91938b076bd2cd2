/*
 * Spawns one dust effect and plays a sound where the slug's weapon meets a Swamp surface during
 * its second attack.
 */
using UnityEngine;

public class SlugWeapDust : MonoBehaviour {
    public GameObject slug;
    public GameObject weapDust;
    public AudioClip sound;
    /// <summary>
    /// Set after a spawn; this class never clears it, so later overlaps do nothing until it is
    /// reset.
    /// </summary>
    public bool cd;

    private void OnTriggerStay2D(Collider2D col) {
        // The attack_2 timer window is inclusive: attackTimer 0.9 or 1.2 spawns, 1.5 does not.
        if (col.tag == "Swamp" && !cd && slug.GetComponent<SlugCont>().attack_2 && slug.GetComponent<SlugCont>().attackTimer >= .9f && slug.GetComponent<SlugCont>().attackTimer <= 1.4f) {
            Instantiate(weapDust, new Vector2(transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            slug.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(sound);
            cd = true;
        }
    }
}
