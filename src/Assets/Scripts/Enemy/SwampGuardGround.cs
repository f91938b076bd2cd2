/*
 * Tracks whether the linked swamp guard is on ground, and spawns a splash with a sound from the
 * hero's HeroController when it crosses swamp water. Entering swamp splashes only while the
 * enemy's startWatSplash flag is set; leaving swamp always splashes.
 */
using UnityEngine;

public class SwampGuardGround : MonoBehaviour
{
    public GameObject enemy;
    public GameObject waterSplash;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Swamp" && enemy.GetComponent<SwampGuardCont>().startWatSplash)
        {
            // The splash takes this collider's x and the y of the swamp's LinkToObjects.Obj_2.
            Instantiate(waterSplash, new Vector2(transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().waterSplash);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            // This is set again on each physics step of overlap, and the exit handler clears it.
            enemy.GetComponent<SwampGuardCont>().OnGround = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<SwampGuardCont>().OnGround = false;
        }
        if (col.tag == "Swamp")
        {
            Instantiate(waterSplash, new Vector2(transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().waterSplash);
        }
    }
}
