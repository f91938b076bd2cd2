/*
 * Calls AGR on the linked FireMageCont when a Hero-tagged collider enters, unless its agr flag is
 * already set.
 */
using UnityEngine;

public class FireMageAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<FireMageCont>().agr)
        {
            enemy.GetComponent<FireMageCont>().AGR();
        }
    }
}
