using UnityEngine;

public class helpTrigger : MonoBehaviour {

public GameObject messageObj;

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Hero")
        {
            messageObj.SetActive(true);
            GetComponent<PlotObject>().isTrue = true;
            col.GetComponent<HeroController>().cancelMoveSneak();
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().offMenus();
            col.GetComponent<HeroStats>().canvas.GetComponent<CanvScript>().time(0f);
            col.GetComponent<HeroController>().play(col.GetComponent<HeroController>().helpSound);
            // Deactivation comes last so the steps above all run; after it, this trigger fires no
            // more.
            gameObject.SetActive(false);
        }
	}
}
