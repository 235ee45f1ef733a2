/*
 * Provides the button handlers that switch scenes and start game modes, plus static pause and
 * resume used by other scripts. Start caches the LetterTrack scroller and the UI timer in static
 * fields, which PauseGame and ResumeGame then drive; when neither object has been found, those
 * calls do nothing. The game-mode handlers store the mode in PlayerPrefs before loading the game
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using dataStorage;


public class Menu : MonoBehaviour
{
	private static AsyncOperation preloader;
	
	public IEnumerator preloadGameScreen() {
		preloader = SceneManager.LoadSceneAsync("Scenes/GameScreen", LoadSceneMode.Single);
		// With activation held back, the scene loads but is not switched to, and the coroutine
		// waits until allowSceneActivation is set true.
		preloader.allowSceneActivation = false;
		yield return preloader;
	}

	private static scroll letterScroller;
	private static Timer gameTimer;

	void Start ()
	{
		// The static caches outlive the scene. Unity's overloaded null check also treats a
		// destroyed component as null, so a reloaded scene looks the objects up again.
		if (letterScroller == null ) {
			var obj = GameObject.Find ("LetterTrack");
			if (obj != null) {
				letterScroller = obj.GetComponent<scroll> ();
			}
		}
		if (gameTimer == null) {
			var obj = GameObject.Find("UI");
			if ( obj != null ) {
				gameTimer = obj.GetComponent<Timer>();
			}
		}
	}

	public void Play ()
	{
		Ads.hideBanner ();
		var loading = GameObject.Find ("Loading");
		// The Loading canvas is optional; a missing Unity object converts to false.
		if (loading) {
			loading.GetComponent<Canvas> ().enabled = true;
		}
		SceneManager.LoadSceneAsync ("Scenes/GameScreen", LoadSceneMode.Single);
	}

	public void PlayAgain ()
	{		
		Ads.showInterstitial ();
		Play ();
	}

	public void PlayDefault() {
		PlayerPrefs.SetInt (Constants.GAME_MODE, (int) GameMode.Marathon);
		Play ();
	}

	public void PlayMinuteMania() {
		PlayerPrefs.SetInt (Constants.GAME_MODE, (int) GameMode.MinuteMania);
		Play ();
	}

	public void PlaySpeedStream() {
		PlayerPrefs.SetInt (Constants.GAME_MODE, (int) GameMode.QuickFire);
		Play ();
	}
	public void LevelSelect ()
	{		
		SceneManager.LoadScene ("Scenes/LevelSelect");
	}

	public void Home ()
	{
		Ads.hideBanner ();
		SceneManager.LoadScene ("Scenes/Home");
	}

	public void ScoreBoard ()
	{
		DataStorage.showBuiltInLeaderBoard();
	}

	public void HowTo ()
	{
		SceneManager.LoadScene ("Scenes/HowTo");
	}

	public void Settings() {
		SceneManager.LoadScene("Scenes/Settings");
	}

	public void About ()
	{		
		SceneManager.LoadScene ("Scenes/About");
	}

	public void Contact ()
	{		
		SceneManager.LoadScene ("Scenes/Contact");
	}

	public void ToggleMenu ()
	{
		var menu = GameObject.Find("Menu").GetComponent<Canvas>();
		menu.enabled = !menu.enabled;
		if(menu.enabled) {
			PauseGame();
		} else {
			ResumeGame ();
		}
		
	}

	public static void PauseGame() {
		if ( letterScroller != null ) {
			letterScroller.pause ();
		}
		if ( gameTimer != null ) {
			gameTimer.pause();
		}
	}

	public static void ResumeGame() {
		if ( letterScroller != null ) {
			letterScroller.play ();
		} 
		if ( gameTimer != null ) {
			gameTimer.play ();
		}
	}

	
}
