/*
 * Moves the spike along its own right axis every physics step and keeps it facing the hero
 * horizontally, using a yaw of 0 or 180 degrees. When the hero crosses to the other side, Update
 * waits 0.25 seconds before flipping, so the spike overshoots for a moment. Once the hero is on
 * the ground within one unit horizontally, the spike hands over to its Animator and ObjDestroy
 * timer. It then disables this component, which stops both the movement and the tracking.
 */
using UnityEngine;

public class geldarSpike : MonoBehaviour
{
    public GameObject hero;
    public float speed;
    private float rangeToHero;
    private bool rotateReady;
    /// <summary>
    /// Counts up only while rotateReady is set, and goes back to zero after each flip.
    /// </summary>
    private float rotateTimer;
    private bool rotateLeft;

    void Start()
    {
        rangeToHero = hero.transform.position.x - transform.position.x;
        // If the x distance is exactly zero, neither branch runs, so the spike keeps its spawned
        // rotation and rotateLeft stays false.
        if (rangeToHero > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
            rotateLeft = false;
        }
        if (rangeToHero < 0)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
            rotateLeft = true;
        }
    }

    void Update()
    {

        //проверка поворота в стороны (главны герой)
        rangeToHero = hero.transform.position.x - transform.position.x;         // херой слева или справа
        if (rotateReady)
        {
            rotateTimer += Time.deltaTime;
            if (rotateTimer > 0.25)
            {
                rotateReady = false;
                if (rangeToHero > 0)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                }
                if (rangeToHero < 0)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                }
                rotateTimer = 0;
            }
        }

        if (rangeToHero > 0 && rotateLeft && !rotateReady)
        {
            rotateReady = true;
        }
        if (rangeToHero < 0 && !rotateLeft && !rotateReady)
        {
            rotateReady = true;
        }
        //разрыв
        if (rangeToHero >= -1 && rangeToHero <= 1 && hero.GetComponent<HeroController>().OnGround)
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<ObjDestroy>().TimerOn = true;
            GetComponent<geldarSpike>().enabled = false;
        }
    }

    void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }
}
