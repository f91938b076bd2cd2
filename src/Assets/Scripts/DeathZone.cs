/*
 * Calls dead(0) on the HeroController of any Hero-tagged collider that enters this trigger.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Hero")
		{
			col.GetComponent<HeroController> ().dead (0);
		}
	}

}
