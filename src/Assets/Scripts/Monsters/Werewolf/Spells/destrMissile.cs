/*
 * Destroys this object when it leaves a trigger tagged DestrMissiles, so exit rather than entry
 * ends it.
 */
using UnityEngine;

public class destrMissile : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "DestrMissiles")
        {
            Destroy(gameObject);
        }
    }
}
