/*
 * The first hero contact while the boss is calm calls AGR, and then this trigger destroys itself,
 * so it fires once.
 */
using UnityEngine;

public class IceMonsterAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero" && !enemy.GetComponent<IceMonsterCont>().agr)
        {
            enemy.GetComponent<IceMonsterCont>().AGR();
            Destroy(gameObject);
        }
    }
}
