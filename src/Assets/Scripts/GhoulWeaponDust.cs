/*
 * Spawns dust and plays a sound once per ghoul attack, when its weapon trigger touches ground
 * during attack_1 with attackTimer between 1.05 and 1.80.
 */
using UnityEngine;

public class GhoulWeaponDust : MonoBehaviour
{
    public GameObject ghoul;
    public GameObject weapDust;
    public Transform spawnPos;
    public AudioClip sound;

    /// <summary>
    /// Blocks repeat spawns within one swing; Update clears it whenever attackTimer is below 0.70.
    /// </summary>
    private bool cd;

    private void Update()
    {
        if (ghoul.GetComponent<GhoulCont>().attackTimer < 0.70)
        {
            cd = false;
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground" && cd == false && ghoul.GetComponent<GhoulCont>().attack_1 == true && ghoul.GetComponent<GhoulCont>().attackTimer >= 1.05 && ghoul.GetComponent<GhoulCont>().attackTimer <= 1.80)
        {
            Instantiate(weapDust, spawnPos.position, Quaternion.identity);
            ghoul.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(sound);
            cd = true;
        }
    }
}
