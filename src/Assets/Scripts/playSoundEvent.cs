using UnityEngine;

/// <summary>
/// Each public method plays one assigned clip through the hero's HeroController. They take no
/// arguments, so they can be bound as callbacks.
/// </summary>
public class playSoundEvent : MonoBehaviour {

public GameObject hero;
public AudioClip sound;
public AudioClip sound_2;
public AudioClip sound_3;
public AudioClip sound_4;
public AudioClip sound_5;

	public void playEvent()
	{
		// playEvent uses sound, and each other method uses its matching numbered field.
		hero.GetComponent<HeroController>().play(sound);
	}

	public void playEvent_2()
	{
		hero.GetComponent<HeroController>().play(sound_2);
	}

	public void playEvent_3()
	{
		hero.GetComponent<HeroController>().play(sound_3);
	}

	public void playEvent_4()
	{
		hero.GetComponent<HeroController>().play(sound_4);
	}

	public void playEvent_5()
	{
		hero.GetComponent<HeroController>().play(sound_5);
	}
}
