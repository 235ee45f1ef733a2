/*
 * Button handlers that save speed level 1 or 2 under SpeedLevel, which LevelSelect reads to preset
 * its toggles.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedSelect : MonoBehaviour {

	public void SetSpeedDefault () {
		PlayerPrefs.SetInt ("SpeedLevel", 1);
		Debug.Log ("Speed set to 1");
	}

	public void SetSpeedFast() {
		PlayerPrefs.SetInt ("SpeedLevel", 2);
		Debug.Log ("Speed set to 2");
	}
}
