/*
 * Sensor trigger that reports the hero's ground and swamp contact to HeroController. Entering
 * ground ends kick down, resets the high jump cooldown and may lock sneaking after a fast fall.
 * Staying marks the hero grounded, and leaving ground calls OnGrounding. Entering or leaving a
 * swamp spawns a splash.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public GameObject hero;  

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {

            // Checking before OnGround is set below makes the cooldown reset and landing sound
            // happen once per landing, not on every physics step of contact.
            if (!hero.GetComponent<HeroController>().OnGround)
            {
                hero.GetComponent<HeroController>().AttackCooldownReset();
                hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().landing);
            }

            hero.GetComponent<HeroController>().OnGround = true;
            if (hero.GetComponent<HeroController>().OnG) hero.GetComponent<HeroController>().OnGOff();
        }
    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {

            // The magnitude includes horizontal speed, so velocity (0, -75) gives 75 and calls
            // SneakLock, while (40, -50) gives about 64 and does not.
            float power = hero.GetComponent<Rigidbody2D>().velocity.magnitude;
            if (power >= 70 && !hero.GetComponent<HeroController>().damageTaken) hero.GetComponent<HeroController>().SneakLock();

            if(hero.GetComponent<HeroController>().kickDown) hero.GetComponent<HeroController>().kickDownOff(true);
            hero.GetComponent<HeroController>().HighJumpCdReset();
        }

        if (col.tag == "Swamp" && hero.GetComponent<HeroController>().startWatSplash)
        {
            // The splash uses the hero's x but the y of Obj_2.
            Instantiate(col.GetComponent<LinkToObjects>().Obj_1, new Vector2(hero.transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().waterSplash);
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground" && hero.GetComponent<HeroController>().OnGround) hero.GetComponent<HeroController>().OnGrounding();

        if (col.tag == "Swamp")
        {
            // Unlike entry, an exit splash does not depend on startWatSplash.
            Instantiate(col.GetComponent<LinkToObjects>().Obj_1, new Vector2(hero.transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().waterSplash);
        }
    }
}
