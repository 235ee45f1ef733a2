/*
 * Starts games-service sign-in without a callback. After half a second it sends returning players
 * to Home, and sends first-time players, marked by PLAYED_BEFORE being 0 or unset, into the
 * Tutorial scene in tutorial mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using dataStorage;

public class Splash : MonoBehaviour {

	private int playedBefore = 0;

	// Use this for initialization
	void Start () {
		playedBefore = PlayerPrefs.GetInt (Constants.PLAYED_BEFORE, 0);
		DataStorage.signIn (null);
		StartCoroutine (load ());
	}

	IEnumerator load() {
		yield return new WaitForSeconds (0.5f);
		if (playedBefore > 0) {
			SceneManager.LoadScene ("Scenes/Home");
		} else {
			//start tutorial
			PlayerPrefs.SetInt(Constants.GAME_MODE, (int) GameMode.Tutorial);
			SceneManager.LoadScene ("Scenes/Tutorial");
		}
	}
}
