/*
 * Moves the object back and forth along its right axis, reversing after random intervals between
 * minTime and maxTime. Start picks the first direction with even odds. A Finish_R or Finish_L
 * trigger forces the matching direction and restarts the interval.
 */
using UnityEngine;

public class cycleMoveObject : MonoBehaviour
{
    public float minTime;
    public float maxTime;
    public float speed;
    private float time;
    private float timer;
    private float startSpeed;

    void Start()
    {
        time = Random.Range(minTime, maxTime);
        startSpeed = speed;
        // The integer range leaves out 3, so a is 1 or 2.
        int a = Random.Range(1, 3);
        if (a == 1)
        {
            speed = -startSpeed;
        }
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= time)
        {
            time = Random.Range(minTime, maxTime); 
            speed = -speed; 
            timer = 0; 
        }
    }

    void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime; 
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish_R")
        {
            speed = -startSpeed;
            time = Random.Range(minTime, maxTime);
            timer = 0;
        }
        if (col.tag == "Finish_L")
        {
            speed = startSpeed;
            time = Random.Range(minTime, maxTime);
            timer = 0;
        }
    }
}
