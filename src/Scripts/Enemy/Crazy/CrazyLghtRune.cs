/*
 * Moves the object along its right axis at a random speed that decays, then hands control to its
 * Animator.
 */
using UnityEngine;

public class CrazyLghtRune : MonoBehaviour {

    public float speed;
    private float startSpeed;

    private void Start () {
        startSpeed = Random.Range(10, 110);
        speed = startSpeed;
    }
	
    private void Update () {
        // Speed drops by 1.5 times its start value per second, so it reaches zero after about
        // two-thirds of a second.
        speed -= startSpeed * 1.5f * Time.deltaTime;
        if(speed <= 0)
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<CrazyLghtRune>().enabled = false;
        }
    }

    private void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }
}
