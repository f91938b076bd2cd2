/*
 * Plays sound through the hero whenever this object collides with a Ground-tagged object.
 */
using UnityEngine;

public class groundSound : MonoBehaviour {

public GameObject hero;
public AudioClip sound;

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Ground")
		{
			hero.GetComponent<HeroController>().play(sound);
		}
	}

}
