/*
 * When a Hero-tagged collider enters, calls AGR on enemy's HornetCon unless its agr flag is
 * already set.
 */
using UnityEngine;

public class HornetAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<HornetCon>().agr)
        {
            enemy.GetComponent<HornetCon>().AGR();
        }
    }
}
