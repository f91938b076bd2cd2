/*
 * Ground sensor and water-splash trigger for a slug enemy. It mirrors Ground overlap into
 * SlugCont.OnGround. It spawns a splash and plays the hero's splash clip when the sensor crosses a
 * Swamp collider's edge.
 */
using UnityEngine;

public class SlugGround : MonoBehaviour {
    public GameObject enemy;
    public GameObject waterSplash;

    private void OnTriggerEnter2D(Collider2D col) {
        // On entry the splash happens only while SlugCont.startWatSplash is true.
        if (col.tag == "Swamp" && enemy.GetComponent<SlugCont>().startWatSplash) {
            // The splash uses the sensor's x and the height of Obj_2 from the swamp's
            // LinkToObjects, so that component must be present.
            Instantiate(waterSplash, new Vector2(transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            // The sound goes through the hero's HeroController.play, using that controller's own
            // waterSplash clip.
            enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().waterSplash);
        }
    }

    private void OnTriggerStay2D(Collider2D col) {
        if (col.tag == "Ground") {
            enemy.GetComponent<SlugCont>().OnGround = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col) {
        if (col.tag == "Ground") {
            enemy.GetComponent<SlugCont>().OnGround = false;
        }
        // Unlike entry, leaving a Swamp always splashes, with no startWatSplash check.
        if (col.tag == "Swamp") {
            Instantiate(waterSplash, new Vector2(transform.position.x, col.GetComponent<LinkToObjects>().Obj_2.transform.position.y), Quaternion.identity);
            enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().play(enemy.GetComponent<EnemyStats>().hero.GetComponent<HeroController>().waterSplash);
        }
    }
}
