/*
 * Plays sound through the hero's HeroController every cycleTime seconds, or only once at start
 * when oneSound is set.
 */
using UnityEngine;

public class SoundCycle : MonoBehaviour {

public GameObject hero;
public AudioClip sound;
public float cycleTime;
private float timer;
public bool startSound;
public bool oneSound;

	void Start()
	{
		if(startSound == true)
		{
			// A full timer makes the first Update play the sound at once.
			timer = cycleTime;
		}
		if (oneSound == true)
		{
			hero.GetComponent<HeroController> ().play (sound);
			GetComponent<SoundCycle>().enabled = false;
		}
	}

	void Update()
	{
		timer += Time.deltaTime;
		if(timer >= cycleTime)
		{
			hero.GetComponent<HeroController> ().play (sound);
			timer = 0;
		}
	}
}
