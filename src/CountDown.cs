/*
 * Counts down from total_default_time_in_seconds, showing whole seconds with a tick and then "GO!"
 * with music. It then hides its own canvas and resumes the game through Menu.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CountDown : MonoBehaviour
{

	Text text;
	float total_remaining_time_in_seconds;
	public float total_default_time_in_seconds = 5f;

	private bool count = true;

	// Use this for initialization
	void Start ()
	{
		text = transform.Find ("Text").GetComponent<Text> ();
		total_remaining_time_in_seconds = total_default_time_in_seconds;
	}

	void UpdateDisplay() {
		TimeSpan t = TimeSpan.FromSeconds(total_remaining_time_in_seconds);
		// t.Seconds truncates, so 4.3 s shows "4" and 0.7 s already shows "GO!". Checking the
		// current text first plays each sound once per change instead of every frame.
		if (t.Seconds > 0) {
			if (!text.text.Equals (t.Seconds.ToString ())) {
				text.text = t.Seconds.ToString ();
				SoundManager.PlaySound ("1");
			}
		} else {
			if (!text.text.Equals ("GO!")) {
				text.text = "GO!";
				SoundManager.PlaySound ("go");
				SoundManager.PlayMusic ();
			}
		}
	}

	void Update () {
		if (count) {
			total_remaining_time_in_seconds -= Time.deltaTime;
			UpdateDisplay ();
			if (total_remaining_time_in_seconds <= 0) {
				count = false;
				GetComponent<Canvas> ().enabled = false;
				Menu.ResumeGame ();
			}
		}
	}
}
