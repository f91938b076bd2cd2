/*
 * Sets the Animator bool "On" on UIobj to true while a Hero-tagged collider is inside this
 * trigger, and to false when it leaves.
 */
using UnityEngine;

public class ActiveUI : MonoBehaviour {

public GameObject UIobj;

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Hero")
		{
            UIobj.GetComponent<Animator>().SetBool("On",true);

		}
	}

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Hero")
        {
            UIobj.GetComponent<Animator>().SetBool("On", false);

        }
    }

}
