/*
 * A Hero-tagged collider entering this trigger calls AGR on the linked enemy's IceCreatureCont,
 * unless agr is already set.
 */
using UnityEngine;

public class IceCreatureAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            if (!enemy.GetComponent<IceCreatureCont>().agr)
            {
                enemy.GetComponent<IceCreatureCont>().AGR();
            }
        }
    }
}
