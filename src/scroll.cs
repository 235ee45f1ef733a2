using UnityEngine;

public class scroll : MonoBehaviour {
	public float speed = 0.5f;
	public float speedStep = 0.1f;
	// Paused until the countdown's Menu.ResumeGame calls play.
	bool playing = false;

	void Start () {
		// SpeedSelect stores 1 for default and 2 for fast; 0 means never chosen.
		int speedLevel = PlayerPrefs.GetInt ("SpeedLevel");
		if (speedLevel != 0 && speedLevel != 1) {
			speed = speed * 2;
		}
	}

	void Update () {
		if (playing) {
			transform.position = transform.position - new Vector3 (speed * Time.deltaTime, 0, 0);
		}
	}

	public void pause () {
		playing = false;
	}

	public void play () {
		playing = true;
	}

	public void IncreaseSpeed () {
		speed = speed + speedStep;
	}
}
