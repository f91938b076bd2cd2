/*
 * Activates the linked enemy the first time the hero enters this trigger. Unless noKey is set, a
 * PlayerPrefs entry under the enemy's key blocks it; the elite enemy's death handler writes that
 * entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyActive : MonoBehaviour
{
    public GameObject enemy;
    bool one;
    public bool noKey;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !PlayerPrefs.HasKey(enemy.GetComponent<EnemyStats>().enemyKey) && !one && !noKey)
        {
            enemy.SetActive(true);
            one = true;
        }
        if (col.tag == "Hero" && !one && noKey)
        {
            enemy.SetActive(true);
            one = true;
        }
    }
}
