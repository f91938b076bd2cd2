/*
 * Sends the linked enemy's FencerCont into AGR when a Hero enters this trigger, only while its agr
 * flag is false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class FencerAgr : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !(enemy.GetComponent<FencerCont>().agr))
        {
            enemy.GetComponent<FencerCont>().AGR();
        }
    }
}
