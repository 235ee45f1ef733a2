/*
 * Switches the game screen's UI and the LetterTrack components between playing, paused and
 * game-over states, and forwards speed increases to the scroller. Every handler needs Start to
 * have found LetterTrack.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{

	private Canvas gameOverScreen;
	private Canvas gameUI;
	private GameObject letterTrack;
	// Use this for initialization
	void Start ()
	{
		letterTrack = GameObject.Find ("LetterTrack");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void GameOver ()
	{
		gameUI = GetComponent<Canvas> ();
		// The canvases are looked up at game-over time, so a GameOver object with a Canvas must
		// exist then.
		gameOverScreen = GameObject.Find ("GameOver").GetComponent<Canvas> ();		
		
		gameOverScreen.enabled = true;
		gameUI.enabled = false;
		letterTrack.GetComponent<scroll> ().enabled = false;
		letterTrack.GetComponent<swipeDetection> ().enabled = false;
		
		letterTrack.GetComponent<LineRenderer> ().enabled = false;
		Ads.showBanner ();
		Ads.loadInterstitial ();
	}

	void GamePlaying() {
		letterTrack.GetComponent<swipeDetection> ().enabled = true;
	}

	void GamePaused() {
		letterTrack.GetComponent<swipeDetection> ().enabled = false;
	}

	void IncreaseSpeed() {
		letterTrack.GetComponent<scroll> ().IncreaseSpeed ();
	}
}
