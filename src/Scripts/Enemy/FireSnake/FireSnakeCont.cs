/*
 * Spawns a missile, gives it the hero reference and plays a spawn sound through the hero's
 * controller; rot turns the object left or right to face the hero along x.
 */
using UnityEngine;

public class FireSnakeCont : MonoBehaviour
{
    public GameObject missile;
    public Transform missileSpawn;
    public AudioClip spawnSound;

    public void spawnMissile()
    {
        // The missile is parented under the parent transform of Obj_1 from the hero's
        // nextRoomObjects, reached through the hero stored on playSoundEvent.
        GameObject b = Instantiate(missile, missileSpawn.position, transform.rotation, GetComponent<playSoundEvent>().hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1.transform.parent) as GameObject;
        b.GetComponent<EnemyDamage>().hero = GetComponent<playSoundEvent>().hero;
        GetComponent<playSoundEvent>().hero.GetComponent<HeroController>().play(spawnSound);
    }

    private void rot()
    {
        float d;
        d = GetComponent<playSoundEvent>().hero.transform.position.x - transform.position.x;
        // When d is exactly zero, neither branch runs and the current rotation is kept.
        if (d > 0)
            transform.rotation = Quaternion.Euler(0, 0, 0);
        if (d < 0)
            transform.rotation = Quaternion.Euler(0, 180, 0);
    }
}
