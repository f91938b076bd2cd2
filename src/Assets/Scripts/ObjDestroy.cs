/*
 * Destroys its GameObject once timeToDestroy seconds have accumulated while TimerOn is true.
 */
using UnityEngine;

public class ObjDestroy : MonoBehaviour {

public float timeToDestroy;
private float timer;
public bool TimerOn;

	void Update()
	{
		if (TimerOn == true)
		{
			timer += Time.deltaTime;

			if (timer >= timeToDestroy)
			{
				Destroy (gameObject);
			}
		}
	}

}
