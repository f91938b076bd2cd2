/*
 * Spins the object about its Z axis at rot degrees per second.
 */
using UnityEngine;

public class objectRotate : MonoBehaviour
{
    public float rot;

    private void FixedUpdate()
    {
        transform.Rotate(Vector3.forward, rot * Time.fixedDeltaTime);
    }
}
