/*
 * Spawns a missile at the spawn point, parented under the room's parent, and gives its EnemyDamage
 * the hero.
 */
using UnityEngine;

public class euler : MonoBehaviour
{
    public GameObject hero;
    public GameObject missile;
    public Transform spawn;
    public GameObject room;

    public void MISSILE()
    {
        GameObject mis = Instantiate(missile, spawn.position, spawn.rotation, room.transform.parent);

        mis.GetComponent<EnemyDamage>().hero = hero;
    }
}
