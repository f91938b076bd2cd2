/*
 * Calls SlugCont.AGR when a Hero-tagged collider enters this trigger while agr is false.
 */
using UnityEngine;

public class SlugAgr : MonoBehaviour
{
	public GameObject enemy;

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Hero")
		{
			if(enemy.GetComponent<SlugCont>().agr == false)
			{
				enemy.GetComponent<SlugCont>().AGR();
			}
		}
	}
}
