/*
 * Drives the game through Host.Command strings such as "press <button>", "swipe col,row ...",
 * "wait <seconds>" and "back", then checks scene objects found by name and the lines the host
 * prints. run captures that printed output; home resets PlayerPrefs and opens Home; play adds the
 * mode button and the countdown. Each test starts through Host.Start, home or play, so leftover
 * state from the previous test is replaced.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's jobs as a player reaches them through the host's scenes and frames.
/// </summary>
public class HostTests {
	/// <summary>
	/// Console output is redirected for the batch and restored in finally, so a throwing command
	/// cannot leave Console writing into the buffer.
	/// </summary>
	static string run (params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string command in commands) {
				Host.Command (command);
			}
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// PLAYED_BEFORE skips the tutorial, and the one-second wait lets the Home scene load before
	/// buttons are pressed.
	/// </summary>
	static void home () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt (Constants.PLAYED_BEFORE, 1);
		Host.Start ();
		run ("wait 1");
	}

	/// <summary>
	/// From Home into a game of the mode, past the countdown.
	/// </summary>
	static void play (string mode) {
		home ();
		// The 5.2 seconds cover the countdown checked in CountdownShowsEachSecondThenStartsPlay.
		run ("press " + mode, "wait 5.2");
	}

	/// <summary>
	/// GameObject.Find gives null for a missing name, so this throws; absence checks call
	/// GameObject.Find directly.
	/// </summary>
	static T find<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// The display separates seconds and hundredths with a colon, so "07:05" parses as 7.05; the
	/// invariant culture keeps the dot as decimal separator.
	/// </summary>
	static float timeLeft () {
		return float.Parse (find<Text> ("time_display").text.Replace (':', '.'), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// BackgroundScrollsEachFrame counts 30 frames in each second of waiting.
	/// </summary>
	static readonly string oneFrame = "wait " + Host.FRAME.ToString (CultureInfo.InvariantCulture);

	/// <summary>
	/// The letters of column col, rows 0, 2 and 4, where the first word path of a board lies.
	/// </summary>
	static string firstPath (int col) {
		// Tiles are named Letter-col-row, so firstPath(1) joins Letter-1-0, Letter-1-2 and
		// Letter-1-4.
		return string.Concat (new [] { 0, 2, 4 }.Select (row => find<Letter> ("Letter-" + col + "-" + row).getLetter ()));
	}

	/// <summary>
	/// Swipes the first word path (column 1, rows 0, 2 and 4 of the first board) and gives its word.
	/// </summary>
	static string swipeFirstWord () {
		string word = firstPath (1);
		// Swipe points use the same col,row order as the tile names; the letters are read before
		// the swipe.
		run ("swipe 1,0 1,2 1,4");
		return word;
	}

	static int value (string word) {
		return word.Sum (letter => Constants.LETTER_VALUES[letter.ToString ()]);
	}

	/// <summary>
	/// Leaves a tenth of a second on the timer.
	/// </summary>
	static void runOutOfTime () {
		// The timer restarts at 0.1 s, but the game only ends on later frames, so callers follow
		// with a wait.
		find<Timer> ("UI").total_default_time_in_seconds = 0.1f;
		find<Timer> ("UI").reset ();
	}

	[Fact]
	public void FirstStartGoesToTheTutorialAndALaterOneHome () {
		PlayerPrefs.DeleteAll ();
		Host.Start ();
		Assert.Contains ("scene Scenes/Tutorial", run ("wait 1"));
		// The tutorial selects mode 3, for which DataStorage posts to no leaderboard.
		Assert.Equal (3, PlayerPrefs.GetInt (Constants.GAME_MODE));
		// No reset between the starts, so reaching Home relies on the first start having marked
		// PlayerPrefs.
		Host.Start ();
		Assert.Contains ("scene Scenes/Home", run ("wait 1"));
	}

	[Fact]
	public void HomeSignsInAndShowsTheScoreBoard () {
		home ();
		Assert.Equal ("Leaderboards", find<Text> ("Score Board").text);
		Assert.Contains ("leaderboards:", run ("press ScoreBoard"));
	}

	[Fact]
	public void MenuLoadsEachScene () {
		home ();
		string[] modes = { "PlayDefault", "PlayMinuteMania", "PlaySpeedStream" };
		for (int mode = 0; mode < modes.Length; mode++) {
			Assert.Contains ("scene Scenes/GameScreen", run ("press " + modes[mode]));
			// Each mode button stores its index, 0 to 2, in GAME_MODE.
			Assert.Equal (mode, PlayerPrefs.GetInt (Constants.GAME_MODE));
			Assert.Contains ("scene Scenes/Home", run ("press Home"));
		}
		foreach (string page in new [] { "LevelSelect", "HowTo", "Settings", "About", "Contact" }) {
			Assert.Contains ("scene Scenes/" + page, run ("press " + page));
			Assert.Contains ("scene Scenes/Home", run ("press Home"));
		}
		// The loop ends on Home, so PlayAgain is reachable from there too.
		Assert.Contains ("scene Scenes/GameScreen", run ("press PlayAgain"));
	}

	[Fact]
	public void CountdownShowsEachSecondThenStartsPlay () {
		home ();
		string output = run ("press PlayDefault");
		string shown = string.Empty;
		// Text is appended only when it differs from the end of shown, so each countdown step is
		// recorded once over the 160 frames.
		for (int frame = 0; frame < 160; frame++) {
			output += run (oneFrame);
			string text = GameObject.Find ("CountDown").transform.Find ("Text").GetComponent<Text> ().text;
			shown += shown.EndsWith (text) ? string.Empty : text;
		}
		Assert.Equal ("4321GO!", shown);
		// Splitting on the marker and subtracting one counts its occurrences: exactly four.
		Assert.Equal (4, output.Split ("sound: 1").Length - 1);
		// The music line directly follows the go sound, so music starts as play begins.
		Assert.Contains ("sound: go\nmusic: playing", output);
		Assert.False (find<Canvas> ("CountDown").enabled);
		float x = GameObject.Find ("LetterTrack").transform.position.x;
		run ("wait 1");
		Assert.True (GameObject.Find ("LetterTrack").transform.position.x < x);
		Assert.True (find<Timer> ("UI").isRunning);
	}

	[Fact]
	public void BoardHidesAWordOnEachPathAndGrowsAsTilesLeave () {
		play ("PlayDefault");
		GameCreation board = find<GameCreation> ("LetterTrack");
		// Names reach Letter-13-9 but not Letter-14-0: 14 columns of 10 rows, 140 tiles.
		Assert.Equal (140, board.FullListOfTiles.Count);
		Assert.NotNull (GameObject.Find ("Letter-13-9"));
		Assert.Null (GameObject.Find ("Letter-14-0"));
		WordHelper words = new WordHelper ();
		Assert.True (words.isWord (firstPath (1)));
		run ("wait 5");
		// After five more seconds column 27 exists, so a second 14-column board has been added
		// while scrolling.
		Assert.NotNull (GameObject.Find ("Letter-27-9"));
		Assert.NotEmpty (board.TilePool);
		// Pooled tiles are only those scrolled past x = -1.5.
		Assert.All (board.TilePool, tile => Assert.True (tile.transform.position.x <= -1.5f));
		int tiles = UnityEngine.Object.FindObjectsOfType<Letter> ().Length;
		// Every Letter is either on the board or in the pool, and the total stays below two full
		// boards.
		Assert.Equal (board.FullListOfTiles.Count + board.TilePool.Count, tiles);
		Assert.True (tiles < 280);
		run ("wait 4");
		// Column 15 is column 1 of the second board, whose first path also hides a word.
		Assert.True (words.isWord (firstPath (15)));
	}

	[Fact]
	public void SwipedWordScoresAndTurnsCorrect () {
		foreach (string mode in new [] { "PlayDefault", "PlayMinuteMania" }) {
			play (mode);
			string word = swipeFirstWord ();
			// Minute Mania doubles the score, e.g. a word worth 5 shows "5" in the default mode
			// and "10" there.
			Assert.Equal ((value (word) * (mode == "PlayDefault" ? 1 : 2)).ToString (), find<Text> ("score").text);
			Assert.Equal ("1", find<Text> ("words found").text);
			Letter last = find<Letter> ("Letter-1-4");
			Assert.Same (last.correctBackground, last.GetComponent<SpriteRenderer> ().sprite);
			Assert.Equal ((Color) Constants.COLOR_CORRECT, last.associatedLink.GetComponent<SpriteRenderer> ().color);
		}
	}

	[Fact]
	public void WrongWordTurnsWrongShakesAndCostsTimeOutsideMinuteMania () {
		foreach (string mode in new [] { "PlayDefault", "PlayMinuteMania" }) {
			play (mode);
			Letter tile = find<Letter> ("Letter-2-0");
			// Z alone is not a word, so the one-tile swipe is wrong.
			tile.setLetter ("Z");
			Vector3 rest = GameObject.Find ("Main Camera").transform.position;
			float before = timeLeft ();
			run ("swipe 2,0");
			Assert.Same (tile.wrongBackground, tile.GetComponent<SpriteRenderer> ().sprite);
			Assert.NotEqual (rest, GameObject.Find ("Main Camera").transform.position);
			// The default mode loses about ten seconds, 9 to 11 allowing for frames; Minute Mania
			// loses within one second, so effectively nothing.
			Assert.InRange (before - timeLeft (), mode == "PlayDefault" ? 9 : -1, mode == "PlayDefault" ? 11 : 1);
			run ("wait 1");
			// The camera shake ends within a second and returns to the exact rest position.
			Assert.Equal (rest, GameObject.Find ("Main Camera").transform.position);
			swipeFirstWord ();
			// A later correct word still counts as the first, so wrong words add nothing to words
			// found.
			Assert.Equal ("1", find<Text> ("words found").text);
		}
	}

	[Fact]
	public void SpeedStreamSpeedsUpAtEachTenSecondMark () {
		foreach (string mode in new [] { "PlaySpeedStream", "PlayDefault" }) {
			play (mode);
			scroll track = find<scroll> ("LetterTrack");
			float speed = track.speed;
			run ("wait 9");
			Assert.Equal (speed, track.speed);
			run ("wait 1");
			// Only Speed Stream adds speedStep, at the ten-second mark and not before; the default
			// mode keeps its speed.
			Assert.Equal (speed + (mode == "PlayDefault" ? 0 : track.speedStep), track.speed, 4);
		}
	}

	[Fact]
	public void TimeDisplayShowsHundredthsAndWarnsUnderTenSeconds () {
		play ("PlayDefault");
		Timer timer = find<Timer> ("UI");
		foreach (float left in new [] { 65, 9, 7.055f }) {
			// One frame beyond the target, then one frame run, leaves exactly left on the clock:
			// 65 gives no warning, 9 and 7.055 do.
			timer.total_default_time_in_seconds = left + Host.FRAME;
			timer.reset ();
			run (oneFrame);
			Assert.Equal (left < 10, find<Animator> ("time_display").GetBool ("timeLow"));
		}
		Assert.Equal ("07:05", find<Text> ("time_display").text);
	}

	[Fact]
	public void GameWithNoWordEndsOnTheGameOverScreen () {
		play ("PlayMinuteMania");
		Social.bestScores.Clear ();
		runOutOfTime ();
		// Ten seconds cover the slide and TimesUp steps, about nine seconds in the test below.
		run ("wait 10");
		Assert.True (find<Canvas> ("GameOver").enabled);
		Assert.Equal ("0:00", find<Text> ("Time").text);
		// An empty game still posts 0 to the Minute Mania board.
		Assert.Equal (0, Social.bestScores["leaderboard_minute_mania"]);
	}

	[Fact]
	public void TimesUpCollapsesTheBoardAndShowsTheGameOverScreen () {
		play ("PlayDefault");
		Social.bestScores.Clear ();
		string word = swipeFirstWord ();
		runOutOfTime ();
		// Within 0.2 s the board starts its slide and the display reads "00:00".
		Assert.Contains ("animation: slide", run ("wait 0.2"));
		Assert.Equal ("00:00", find<Text> ("time_display").text);
		float x = GameObject.Find ("LetterTrack").transform.position.x;
		int tiles = UnityEngine.Object.FindObjectsOfType<Letter> ().Length;
		run ("wait 1");
		Assert.Equal (x, GameObject.Find ("LetterTrack").transform.position.x);
		// The track stops and 30 tiles leave within one second.
		Assert.Equal (tiles - 30, UnityEngine.Object.FindObjectsOfType<Letter> ().Length);
		string output = run ("wait 8");
		Assert.Contains ("animation: TimesUp", output);
		Assert.Contains ("ad: banner shown", output);
		Assert.True (find<Canvas> ("GameOver").enabled);
		Assert.False (find<Canvas> ("UI").enabled);
		Assert.Equal (value (word).ToString (), find<Text> ("High Score").text);
		Assert.Equal (word, find<Text> ("Valuable Word").text);
		Assert.Equal (word, find<Text> ("Longest Word").text);
		// The game-over Time uses a different format, "0:00", from the running display's "00:00".
		Assert.Equal ("0:00", find<Text> ("Time").text);
		Assert.Equal (value (word), Social.bestScores["leaderboard_marathon"]);
	}

	[Fact]
	public void PauseAndBackKey () {
		play ("PlayDefault");
		// Either command pauses: Menu shows, track and clock freeze and swiping is off; the same
		// command resumes.
		foreach (string command in new [] { "press ToggleMenu", "back" }) {
			run (command);
			Assert.True (find<Canvas> ("Menu").enabled);
			float x = GameObject.Find ("LetterTrack").transform.position.x;
			string time = find<Text> ("time_display").text;
			run ("wait 1");
			Assert.Equal (x, GameObject.Find ("LetterTrack").transform.position.x);
			Assert.Equal (time, find<Text> ("time_display").text);
			Assert.False (find<swipeDetection> ("LetterTrack").enabled);
			run (command, "wait 1");
			Assert.False (find<Canvas> ("Menu").enabled);
			Assert.NotEqual (time, find<Text> ("time_display").text);
		}
		run ("press Home", "press HowTo");
		// On a page other than Home, back returns to Home.
		Assert.Contains ("scene Scenes/Home", run ("back"));
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		// The short wait lets Home load; back on Home then quits, raising Application.quitting.
		run ("wait 0.1", "back");
		Application.quitting -= quitting;
		Assert.True (quit);
	}

	[Fact]
	public void LevelSelectShowsTheSpeedAndFastDoublesIt () {
		home ();
		Func<string, float> moved = speed => {
			// Six seconds pass the 5.2-second countdown; the next second of travel is measured.
			run ("press LevelSelect", "press " + speed, "press PlayDefault", "wait 6");
			float x = GameObject.Find ("LetterTrack").transform.position.x;
			run ("wait 1");
			x -= GameObject.Find ("LetterTrack").transform.position.x;
			run ("press Home");
			return x;
		};
		run ("press LevelSelect");
		Assert.True (find<Toggle> ("SpeedSelectx1").isOn);
		float slow = moved ("SetSpeedDefault");
		float fast = moved ("SetSpeedFast");
		run ("press LevelSelect");
		// The speed choice persists when LevelSelect is reopened.
		Assert.True (find<Toggle> ("SpeedSelectx2").isOn);
		Assert.False (find<Toggle> ("SpeedSelectx1").isOn);
		// Fast moves twice the distance per second, to three decimals.
		Assert.Equal (2 * slow, fast, 3);
	}

	[Fact]
	public void InterstitialShowsOnPlayAgainAfterEverySecondGame () {
		// playCounter is static and survives other tests, so it is reset before counting games.
		typeof (Ads).GetField ("playCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, 0);
		play ("PlayDefault");
		string[] shown = new string[3];
		for (int game = 0; game < 3; game++) {
			swipeFirstWord ();
			runOutOfTime ();
		run ("wait 10");
			shown[game] = run ("press PlayAgain", "wait 5.2");
		}
		Assert.DoesNotContain ("ad: interstitial shown", shown[0]);
		// With three games played, only the second PlayAgain shows the interstitial.
		Assert.Contains ("ad: interstitial shown", shown[1]);
		Assert.DoesNotContain ("ad: interstitial shown", shown[2]);
	}

	[Fact]
	public void BackgroundScrollsEachFrame () {
		home ();
		run ("press PlayDefault");
		Rect before = find<RawImage> ("Background").uvRect;
		run ("wait 1");
		Rect after = find<RawImage> ("Background").uvRect;
		// No countdown wait here, so the background scrolls during the countdown: 30 frames of
		// 0.002, right in x and down in y.
		Assert.Equal (before.x + 30 * 0.002f, after.x, 4);
		Assert.Equal (before.y - 30 * 0.002f, after.y, 4);
	}
}
