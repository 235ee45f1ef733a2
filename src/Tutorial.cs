/*
 * Sets tutorial mode and marks PLAYED_BEFORE as 1, so Splash later routes to Home.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{

	void Awake() {
		PlayerPrefs.SetInt(Constants.GAME_MODE, (int) GameMode.Tutorial);
		PlayerPrefs.SetInt(Constants.PLAYED_BEFORE, 1);
		Debug.Log (PlayerPrefs.GetInt(Constants.GAME_MODE));
	}

}
