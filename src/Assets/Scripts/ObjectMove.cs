/*
 * Slides the object along its local right axis at speedX units per second.
 */
using UnityEngine;

public class ObjectMove : MonoBehaviour {

public float speedX;

	void FixedUpdate()
	{
        transform.position += transform.right * speedX * Time.fixedDeltaTime;
	}

}
