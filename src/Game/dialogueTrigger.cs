/*
 * When the hero enters, this shows dialogueObject, calls cancelMoveSneak and RollOff, removes
 * control and closes menus through the canvas. It also sets an attached PlotObject's isTrue and
 * deactivates itself, so it does not fire again while inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class dialogueTrigger : MonoBehaviour
{
    public GameObject dialogueObject;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            dialogueObject.SetActive(true);
            col.GetComponent<HeroController>().cancelMoveSneak();
            col.GetComponent<HeroController>().ControlOn = false;
            col.GetComponent<HeroController>().RollOff();
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
            
            if (GetComponent<PlotObject>()) { GetComponent<PlotObject>().isTrue = true; }
            gameObject.SetActive(false);
        }
    }

   
}
