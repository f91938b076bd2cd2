/*
 * Fills this Text with an enemy prefab's health, or its experience when health is false, after
 * applying the NG+ multipliers stored on the prefab's EnemyStats. The value is rounded to a whole
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemyHealthExp : MonoBehaviour
{
    public GameObject enemyPrefab;
    public bool health = true;
    // Start is called before the first frame update
    void Start()
    {
        float the_health = enemyPrefab.GetComponent<EnemyStats>().health;
        float the_exp = enemyPrefab.GetComponent<EnemyStats>().giveExp;
        if (PlayerPrefs.HasKey("NG+"))
        {
            float the_health_NG_multiplier = enemyPrefab.GetComponent<EnemyStats>().health_NG_Multiplier;
            float the_exp_NG_multiplier = enemyPrefab.GetComponent<EnemyStats>().Exp_NG_Multiplier;
            // From NG+ 3 the multiplier grows by (NG+ − 1): health 100 with a multiplier of 2
            // shows 600 at NG+ 4, since 2 × 3 = 6.
            if (PlayerPrefs.GetInt("NG+") >= 3)
            {
                the_health_NG_multiplier *= (PlayerPrefs.GetInt("NG+") - 1);
                the_exp_NG_multiplier *= (PlayerPrefs.GetInt("NG+") - 1);
            }
            the_health *= the_health_NG_multiplier;
            the_exp *= the_exp_NG_multiplier;
        }
        if (health)
        {            
            GetComponent<Text>().text = "" + Mathf.RoundToInt(the_health);
        }
        else
        {
            GetComponent<Text>().text = "" + Mathf.RoundToInt(the_exp);
        }
    }
}
