/*
 * Moves along its local right axis while spawning a thorn every thornSpawnCycle seconds under the
 * parent of bossRoomParent, and plays thornSpawn through the hero each time. It destroys itself
 * after numberLimit spawns, after TimeLimit seconds, or on touching a Finish-tagged collider.
 */
using UnityEngine;

public class ThornSpawner : MonoBehaviour {

public GameObject hero;
public GameObject thorn;
public float speed;
public float thornSpawnCycle;
private float timer;
private float lifeTimer;
public GameObject bossRoomParent;
public AudioClip thornSpawn;

public bool limitNumbers;
public float numberLimit;
private int number;

public bool limitTime;
public float TimeLimit;

	void Start()
	{
		// Starting the timer full spawns the first thorn on the first Update.
		timer = thornSpawnCycle;
	}

	void Update()
	{
		timer += Time.deltaTime;
		lifeTimer += Time.deltaTime;
		if(timer >= thornSpawnCycle)
		{
			Instantiate(thorn, transform.position, thorn.transform.rotation, bossRoomParent.transform.parent);
			hero.GetComponent<HeroController>().play(thornSpawn);
			number += 1;
			timer = 0;
		}

		if(limitNumbers == true && number >= numberLimit)
		{
			Destroy(gameObject);
		}

		if(limitTime == true &&  lifeTimer >= TimeLimit)
		{
			Destroy(gameObject);
		}

	}

	void FixedUpdate()
	{
        transform.position += transform.right * speed * Time.fixedDeltaTime;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Finish")
		{
			Destroy(gameObject);
		}
	}
}
