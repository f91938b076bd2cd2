/*
 * Homing projectile. Each physics step, moveObject advances along its forward axis at speed, is
 * held at z 0 and turns toward the hero's centerHero by a Slerp fraction scaled by speedRot. This
 * object then follows moveObject's position.
 */
using UnityEngine;

public class iceFearMissile : MonoBehaviour
{
    public Transform moveObject;
    public GameObject hero;
    public float speed;
    public float speedRot;
    /// <summary>
    /// When true, Start aims moveObject straight at the hero before the first step, so hero must be
    /// set by then.
    /// </summary>
    public bool startRot = true;

    void Start()
    {
        if (startRot)
        {
            moveObject.LookAt(hero.GetComponent<HeroStats>().centerHero);
        }
    }

    private void FixedUpdate()
    {
        moveObject.position += moveObject.forward * speed * Time.fixedDeltaTime;
        moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
        Vector3 lookPos = new Vector3(hero.GetComponent<HeroStats>().centerHero.position.x, hero.GetComponent<HeroStats>().centerHero.position.y, hero.GetComponent<HeroStats>().centerHero.position.z);
        moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(lookPos - moveObject.position), speedRot * Time.deltaTime);
        transform.position = moveObject.position;
    }
}
