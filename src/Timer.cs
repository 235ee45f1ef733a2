/*
 * Counts remaining time down from total_default_time_in_seconds and elapsed time up, but only
 * while isRunning. Each running frame redraws the display and sets the timeLow animation below 10
 * seconds; at zero it sends Outro with the elapsed time as m:ss and stops. In QuickFire it also
 * sends IncreaseSpeed once per ten elapsed seconds. play and pause broadcast GamePlaying or
 * GamePaused and keep the screen awake only while running.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public float total_default_time_in_seconds = 60f;
	Text timer;
	Animator timerAnimator;
	float total_remaining_time_in_seconds;
	float total_elapsed_time_in_seconds;
	public bool isRunning;
	GameMode gameMode;
	bool speedIncreased;

	// Use this for initialization
	void Start () {
		total_remaining_time_in_seconds = total_default_time_in_seconds;
		gameMode = (GameMode) PlayerPrefs.GetInt (Constants.GAME_MODE);
	}

	/// <summary>
	/// Restores remaining time only; elapsed time and isRunning are left unchanged.
	/// </summary>
	public void reset(){
		total_remaining_time_in_seconds = total_default_time_in_seconds;
	}
	public void play(){
		this.gameObject.SendMessage("GamePlaying");
		isRunning = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void pause (){
		this.gameObject.SendMessage ("GamePaused");
		isRunning = false;
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	public void AddSeconds(int seconds){
		total_remaining_time_in_seconds += seconds;
		// Only losses fire the animation, and timerAnimator must already be cached by a running
		// Update.
		if (seconds < 0) {
			timerAnimator.SetTrigger ("lostTime");
		}
	}


	void update_marquee (){
		total_remaining_time_in_seconds -= Time.deltaTime;
		total_elapsed_time_in_seconds += Time.deltaTime;

		TimeSpan time = TimeSpan.FromSeconds (total_remaining_time_in_seconds);

		int offsetMin = 0;
		if (time.Minutes > 0) {
			offsetMin = time.Minutes;
		}
		// Seconds include whole minutes, and hundredths are the first two digits of the padded
		// milliseconds, e.g. 75.456 s shows as 75:45 and a millisecond value of 7 as 00.
		string seconds = ((time.Seconds + (offsetMin*60)).ToString ()).PadLeft (2,'0');
		string hundredths = (time.Milliseconds.ToString ()).PadLeft(3, '0').Substring(0, 2);
		timer.text = String.Format("{0}:{1}",  seconds, hundredths);

		if (time.TotalSeconds < 10) {
			timerAnimator.SetBool ("timeLow", true);
		} else {
			timerAnimator.SetBool ("timeLow", false);
		}
	}


	void cacheComponents(){
		if (timer == null) {
			timer = this.transform.Find ("time_display").GetComponent<Text> ();
		}
		if (timerAnimator == null) {
			timerAnimator = timer.gameObject.GetComponent<Animator> ();
		}
	}

	// Update is called once per frame
	void Update () {
		if (isRunning) {
			cacheComponents ();
			update_marquee ();
			if (total_remaining_time_in_seconds <= 0) {
				TimeSpan elapsedTime = TimeSpan.FromSeconds (total_elapsed_time_in_seconds);
				int minuteOffset = 0;
				if (elapsedTime.Minutes > 0) {
					minuteOffset = elapsedTime.Minutes;
				}

				string seconds = elapsedTime.Seconds.ToString ().PadLeft (2, '0');
				this.gameObject.SendMessage ("Outro", String.Format ("{0}:{1}", minuteOffset, seconds));
				timer.text = "00:00";
				isRunning = false;
			}

			// Rounded elapsed 9.6 gives 10 and fires once; the flag is cleared only when rounding
			// reaches 11, which arms the next multiple of ten.
			if (gameMode == GameMode.QuickFire && !speedIncreased && System.Math.Round (total_elapsed_time_in_seconds) % 10 == 0) {
				speedIncreased = true;
				this.gameObject.SendMessage ("IncreaseSpeed");
			} else if (gameMode == GameMode.QuickFire && speedIncreased && System.Math.Round (total_elapsed_time_in_seconds) % 10 == 1) {
				speedIncreased = false;
			}
		}
	}
}
