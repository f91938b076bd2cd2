/*
 * Ends the level when the hero first enters this trigger: controls are hidden and the backdrop
 * animation starts, then after 0.75 seconds the end screen opens and game time freezes.
 */
using UnityEngine;
using UnityEngine.UI;

public class brEnd : MonoBehaviour {
    public GameObject EndObj;
    public GameObject blackBack;
    float timer;
    bool t;
    bool O;

    void Update() {
        if (t) {
            timer += Time.deltaTime;
            if (timer >= 0.75f) {
                EndObj.SetActive(true);
                Time.timeScale = 0;
                t = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col) {
        // O makes this fire only once.
        if (col.tag == "Hero" && !O) {
            t = true;
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().ControlObject.SetActive(false);
            blackBack.GetComponent<Animator>().SetBool("On", true);
            O = true;
        }
    }
}
