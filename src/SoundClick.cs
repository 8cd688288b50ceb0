/*
 * Plays the AudioSource on the same object each time play_click is called.
 */
using UnityEngine;

public class SoundClick : MonoBehaviour {
	public void play_click () {
		GetComponent<AudioSource>().Play();
	}
}
