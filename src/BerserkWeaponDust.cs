/*
 * Spawns one dust effect and plays a sound when this trigger touches Ground during the attack_1
 * window, attackTimer 0.85 to 1.5 s. cd blocks repeats until BerserkCont clears it at the next
 * attack_1 start.
 */
using UnityEngine;

public class BerserkWeaponDust : MonoBehaviour
{
    public GameObject berserk;
    public GameObject weapDust;

    public Transform spawnPos;

    public AudioClip sound;

    public bool cd;

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground" && !cd && berserk.GetComponent<BerserkCont>().attack_1 && berserk.GetComponent<BerserkCont>().attackTimer >= 0.85 && berserk.GetComponent<BerserkCont>().attackTimer<= 1.5)
        {
            GameObject weaponDust = Instantiate (weapDust, spawnPos.transform.position, Quaternion.identity);
            weaponDust.transform.localScale = new Vector2(5,3);

            berserk.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(sound);

            cd = true;
        }
    }
}
