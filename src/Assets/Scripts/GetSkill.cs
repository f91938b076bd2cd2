/*
 * Grants hero skills on contact: when a collider tagged "Hero" enters, it shows messageObj, marks
 * the attached PlotObject true, cancels sneak movement, closes canvas menus, calls the canvas time
 * method with 0 and plays the help sound. Each enabled flag then sets its HeroController skill
 * field and calls openSkill with a fixed index from 1 to 4, so one pickup can grant several
 * skills.
 */
using UnityEngine;

public class GetSkill : MonoBehaviour
{
    public GameObject messageObj;
    public bool kickDown;
    public bool DoubleJump;
    public bool FrostResistance;
    public bool HighJump;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            messageObj.SetActive(true);
            GetComponent<PlotObject>().isTrue = true;
            col.GetComponent<HeroController>().cancelMoveSneak();
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().time(0);
            col.GetComponent<HeroController>().play(col.GetComponent<HeroController>().helpSound);

            if (kickDown)
            {
                col.GetComponent<HeroController>().kickDownSkill = true;
                col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(1);
            }

            if (DoubleJump)
            {
                col.GetComponent<HeroController>().DoubleJumpSkill = true;
                col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(2);
            }

            if (FrostResistance)
            {
                col.GetComponent<HeroController>().FrostResistanceSkill = true;
                col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(3);
            }

            if (HighJump)
            {
                col.GetComponent<HeroController>().HighJumpSkill = true;
                col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().openSkill(4);
            }

            // Deactivating the pickup stops the trigger from firing again and granting the skills
            // twice.
            gameObject.SetActive(false);

        }

	}

}
