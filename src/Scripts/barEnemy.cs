/*
 * Each frame, moves this indicator to the tracked enemy's EnemyStats anchor: debuff icons follow
 * DebuffPosition while their status flag holds, and health bars follow HealthBarPosition. The
 * indicator destroys itself when its status ends, the enemy is gone, or the enemy's health reaches
 * zero.
 */
using UnityEngine;

public class barEnemy : MonoBehaviour
{
    public GameObject enemy;
    /// <summary>
    /// Each set flag is checked in turn, and any of them can destroy the indicator.
    /// </summary>
    public bool stun, bleed, minusArmor, hpBar;

    void Update()
    {
        if (enemy != null) 
        {
            if (stun) 
            {
                if (enemy.GetComponent<EnemyStats>().stun) 
                {
                    transform.position = enemy.GetComponent<EnemyStats>().DebuffPosition.position;
                }
                else
                {
                    Destroy(gameObject);
                }
            }

            if (bleed) 
            {
                if (enemy.GetComponent<EnemyStats>().bleeding) 
                {
                    transform.position = enemy.GetComponent<EnemyStats>().DebuffPosition.position;
                }
                else
                {
                    Destroy(gameObject);
                }
            }

            if (minusArmor) 
            {
                if (enemy.GetComponent<EnemyStats>().armorReduce) 
                {
                    transform.position = enemy.GetComponent<EnemyStats>().DebuffPosition.position;
                } 
                else
                {
                    Destroy(gameObject);
                }
            }

            if (hpBar) 
            {
                transform.position = enemy.GetComponent<EnemyStats>().HealthBarPosition.position;
            }
        }

        // Health bars are removed only by this check, because the hpBar branch above never
        // destroys them.
        if (enemy == null || enemy.GetComponent<EnemyStats>().health <= 0f) 
        {
            Destroy(gameObject);
        }
    }
}
