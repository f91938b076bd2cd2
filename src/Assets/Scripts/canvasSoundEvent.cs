/*
 * Three methods, each playing one fixed clip through the canvas AudioSource, only when the saved
 * Sound setting is 1; a missing setting reads as 0, so nothing plays.
 */
using UnityEngine;

public class canvasSoundEvent : MonoBehaviour {
    public GameObject canvas;
    public AudioClip clip_1, clip_2, clip_3;

    public void play_1() {
        if (PlayerPrefs.GetInt("Sound") == 1) {
            canvas.GetComponent<AudioSource>().PlayOneShot(clip_1);
        }
    }

    public void play_2() {
        if (PlayerPrefs.GetInt("Sound") == 1) {
            canvas.GetComponent<AudioSource>().PlayOneShot(clip_2);
        }
    }

    public void play_3() {
        if (PlayerPrefs.GetInt("Sound") == 1) {
            canvas.GetComponent<AudioSource>().PlayOneShot(clip_3);
        }
    }
}
