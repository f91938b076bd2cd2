/*
 * A Weapon-tagged collider entering its trigger enables its Animator, plays sounds through the
 * hero and activates TransToSecretRoom. saveWall stores wallName in PlayerPrefs once the wall is
 * broken, and a stored key makes Start show the passage and hide the wall.
 */
using UnityEngine;

public class destroyedWall : MonoBehaviour {

public string wallName;
public GameObject hero;
public GameObject TransToSecretRoom;
public AudioClip destrSound;
public bool isTrue;

	void Start()
	{
        if (PlayerPrefs.HasKey(wallName))
        {
            TransToSecretRoom.SetActive(true);
            isTrue = true;
            gameObject.SetActive(false);
        }
        else
        {
            // The passage stays hidden until the wall is hit.
            TransToSecretRoom.SetActive(false);

        }
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Weapon")
		{
            GetComponent<Animator>().enabled = true;
            hero.GetComponent<HeroController> ().play (destrSound);
            hero.GetComponent<HeroController>().play(hero.GetComponent<HeroController>().TINKLE);
            
            TransToSecretRoom.SetActive (true);
            isTrue = true;
		}
	}

    public void saveWall()
    {
        if (isTrue)
        {
            PlayerPrefs.SetInt(wallName, 1);
        }
    }

}
