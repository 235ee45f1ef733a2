/*
 * Plays clips loaded from Resources audio/ through Main Camera's first AudioSource and enables its
 * second for music, only while Constants.AUDIO_ENABLED holds.
 */
using UnityEngine;

public static class SoundManager {
	public static void PlaySound(string filename){
		if (Constants.AUDIO_ENABLED) {
			AudioClip clip = Resources.Load<AudioClip> ("audio/" + filename);
			if (clip != null) {
				GameObject.Find ("Main Camera").GetComponents<AudioSource> () [0].PlayOneShot (clip);
			}
		}
	}

	public static void PlayMusic(){
		if (Constants.AUDIO_ENABLED) {
			GameObject.Find ("Main Camera").GetComponents<AudioSource> () [1].enabled = true;
		}
	}
}
