/*
 * Sends the linked enemy's ExperCont into AGR when a Hero enters this trigger, only while its agr
 * flag is false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ExperAgr : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !(enemy.GetComponent<ExperCont>().agr))
        {
            enemy.GetComponent<ExperCont>().AGR();
        }
    }
}
