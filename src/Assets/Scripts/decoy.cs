using UnityEngine;

// The wave that EliteWarCont.WAVE() spawns carries it: the fire power set from the enemy's EnemyStats.
public class decoy : MonoBehaviour
{
    public float FirePower;
}
