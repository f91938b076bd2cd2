/*
 * Keeps the linked enemy's ExperCont.OnGround matching this trigger's overlap with Ground-tagged
 * colliders.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ExperGround : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ExperCont>().OnGround = true;
        }
    }
    /// <summary>
    /// Any Ground leaving clears the flag; a still-overlapping Ground resets it on its next stay.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ExperCont>().OnGround = false;
        }
    }
}
