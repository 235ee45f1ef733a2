// The host: it does Unity's part for the game. It builds each scene's objects when the scene
// loads, runs frames of 1/30 s and passes the player's presses, swipes and back key in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Each simulated frame advances Time by 1/30 s, so "wait 1" runs Math.Round(1 / (1/30)) = 30
	/// frames and "wait 0.5" runs 15.
	/// </summary>
	public const float FRAME = 1f / 30;

	public static void Main () {
		// Application.Quit raises quitting, and this handler ends the process, which also stops
		// the input loop below.
		Application.quitting += () => Environment.Exit (0);
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Start () {
		// Removing the handler before adding it leaves exactly one subscription even if Start is
		// called more than once.
		SceneManager.sceneLoaded -= build;
		SceneManager.sceneLoaded += build;
		SceneManager.LoadScene ("Scenes/Splash");
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line splits into no words, so FirstOrDefault gives null and the null case
		// ignores it.
		switch (words.FirstOrDefault ()) {
			case "press":
				press (words[1]);
				break;
			case "swipe":
				swipe (words.Skip (1));
				break;
			case "back":
				// The Escape key is down for exactly one frame, so a GetKeyDown check in that
				// frame sees it once and the next frame does not.
				Input.keyDown = KeyCode.Escape;
				Engine.Frame (FRAME);
				Input.keyDown = KeyCode.None;
				break;
			case "wait":
				// The seconds are parsed with the invariant culture, so "0.5" reads the same under
				// any locale; a wait shorter than half a frame rounds to 0 and runs no frame.
				for (int frame = (int) Math.Round (double.Parse (words[1], CultureInfo.InvariantCulture) / FRAME); frame > 0; frame--) {
					Engine.Frame (FRAME);
				}
				break;
			case "show":
				show ();
				break;
			case null:
				break;
			default:
				Console.WriteLine ("commands: press NAME, swipe C,R ..., back, wait S, show");
				break;
		}
	}

	/// <summary>
	/// A button press: the public method with no arguments on the first active component that has it.
	/// </summary>
	static void press (string method) {
		// The method is looked up by reflection on the scripts of active objects, in the order
		// those objects were created; only a public method with no parameters matches, and only
		// the first script that has one is called.
		MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetMethod (method, Type.EmptyTypes) != null);
		if (target == null) {
			Console.WriteLine ("no button " + method);
			return;
		}
		target.GetType ().GetMethod (method, Type.EmptyTypes).Invoke (target, null);
		// One frame after the call lets Start and Update react to what the button did.
		Engine.Frame (FRAME);
	}

	/// <summary>
	/// Holds mouse button 0 over each tile "Letter-C-R" for a frame, then releases it for a frame.
	/// </summary>
	static void swipe (IEnumerable<string> tiles) {
		// Each named tile gets one frame with button 0 held over its centre, so swipeDetection's
		// Update can pick it up. A name with no matching tile is skipped. For example, "swipe 0,3
		// 0,4" looks for Letter-0-3 and then Letter-0-4. The final frame with the button up lets
		// the swipe be checked as a word.
		Camera camera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		foreach (string tile in tiles) {
			GameObject letter = GameObject.Find ("Letter-" + tile.Replace (',', '-'));
			if (letter != null) {
				Input.mousePosition = camera.WorldToScreenPoint (letter.transform.position);
				Input.mouseButtons[0] = true;
				Engine.Frame (FRAME);
			}
		}
		Input.mouseButtons[0] = false;
		Engine.Frame (FRAME);
	}

	/// <summary>
	/// Walks up from the item to the nearest Canvas; an item with no Canvas above it, or whose
	/// nearest Canvas is disabled, counts as hidden.
	/// </summary>
	static bool onScreen (Transform item) {
		Canvas canvas = null;
		for (; item != null && canvas == null; item = item.parent) {
			canvas = item.GetComponent<Canvas> ();
		}
		return canvas != null && canvas.enabled;
	}

	/// <summary>
	/// Prints the enabled canvases, the texts under an enabled canvas and every toggle, then the
	/// tiles in view grouped by row; a used-up tile is marked with "*".
	/// </summary>
	static void show () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		foreach (Behaviour item in UnityEngine.Object.FindObjectsOfType<Behaviour> ()) {
			if (item is Canvas && item.enabled) {
				Console.WriteLine (item.gameObject.name + ": on");
			} else if (item is Text && onScreen (item.transform)) {
				Console.WriteLine (item.gameObject.name + ": " + ((Text) item).text);
			} else if (item is Toggle) {
				Console.WriteLine (item.gameObject.name + ": " + (((Toggle) item).isOn ? "on" : "off"));
			}
		}
		GameObject cameraObject = GameObject.Find ("Main Camera");
		if (cameraObject != null) {
			Camera camera = cameraObject.GetComponent<Camera> ();
			// A viewport x between 0 and 1 is within 0.5 of the centre. With the camera at x 9,
			// orthographicSize 6 and a 1400 × 800 screen, the half-width is 6 × 1400 / 800 = 10.5,
			// so tiles from x -1.5 to 19.5 are listed.
			IEnumerable<Letter> inView = UnityEngine.Object.FindObjectsOfType<Letter> ().Where (l => Math.Abs (camera.WorldToViewportPoint (l.transform.position).x - 0.5f) <= 0.5f);
			foreach (IGrouping<int, Letter> row in inView.GroupBy (l => l.row).OrderBy (r => r.Key)) {
				Console.WriteLine ("row " + row.Key + ": " + string.Join (" ", row.OrderBy (l => l.col).Select (l => l.col + ":" + l.getLetter () + (l.isAllUsedUp ? "*" : ""))));
			}
		}
	}

	/// <summary>
	/// The parent is set before any component is added, because AddComponent calls Awake only when
	/// the object is active in the hierarchy; a child of an inactive parent gets no Awake.
	/// Components are added, and woken, in the order they are listed.
	/// </summary>
	static GameObject make (string name, GameObject parent, params Type[] components) {
		GameObject item = new GameObject (name);
		if (parent != null) {
			item.transform.parent = parent.transform;
		}
		foreach (Type component in components) {
			item.AddComponent (component);
		}
		return item;
	}

	static void pages (bool exitOnBack) {
		make ("Menu", null, typeof (Menu));
		// Only the Home scene passes true, so Back exits from there; every other scene passes
		// false.
		make ("AndroidBackButton", null, typeof (AndroidBackButton)).GetComponent<AndroidBackButton> ().exitOnBack = exitOnBack;
	}

	/// <summary>
	/// This runs on every sceneLoaded event and builds that scene's objects by its full name. A
	/// scene with no case of its own gets only the Menu and the back-button handler.
	/// </summary>
	static void build (Scene scene, LoadSceneMode mode) {
		Console.WriteLine ("scene " + scene.name);
		switch (scene.name) {
			case "Scenes/Splash":
				make ("Splash", null, typeof (Splash));
				break;
			case "Scenes/Home":
				// The score board text sits under the Home Menu canvas and starts inactive; the
				// Loading canvas starts disabled.
				GameObject scoreBoard = make ("Score Board", make ("Home Menu", null, typeof (Canvas), typeof (HomeScreen)), typeof (Text));
				scoreBoard.GetComponent<Text> ().text = "Leaderboards";
				scoreBoard.SetActive (false);
				make ("Loading", null, typeof (Canvas)).GetComponent<Canvas> ().enabled = false;
				pages (true);
				break;
			case "Scenes/Tutorial":
				make ("Tutorial", null, typeof (Tutorial));
				pages (false);
				break;
			case "Scenes/LevelSelect":
				GameObject speedPanel = make ("Speed Panel", make ("Panel", make ("LevelSelect", null, typeof (LevelSelect))));
				make ("SpeedSelectx1", speedPanel, typeof (Toggle));
				make ("SpeedSelectx2", speedPanel, typeof (Toggle));
				make ("SpeedSelect", null, typeof (SpeedSelect));
				pages (false);
				break;
			case "Scenes/GameScreen":
				gameScreen ();
				break;
			default:
				pages (false);
				break;
		}
	}

	/// <summary>
	/// Tiles are 1 × 1 and columns 1.5 apart; the camera sees x -1.5 to 19.5, the 14 columns of a
	/// board, and a tile leaves at its left edge.
	/// </summary>
	static void gameScreen () {
		GameObject letterPrefab = make ("letter prefab", null, typeof (SpriteRenderer), typeof (Letter));
		make ("letter", letterPrefab, typeof (SpriteRenderer));
		// The prefab stays inactive, so its scripts never Start or Update and FindObjectsOfType
		// and Find skip it. Instantiate activates each clone.
		letterPrefab.SetActive (false);
		letterPrefab.GetComponent<SpriteRenderer> ().sprite = new Sprite (new Vector2 (1, 1));
		Letter letter = letterPrefab.GetComponent<Letter> ();
		// There is one blank sprite per character of Constants.ALPHABET, in the same order.
		letter.letterSprites = Constants.ALPHABET.Select (a => new Sprite (new Vector2 (1, 1))).ToArray ();
		letter.defaultBackground = letterPrefab.GetComponent<SpriteRenderer> ().sprite;
		letter.activeBackground = new Sprite (new Vector2 (1, 1));
		letter.correctBackground = new Sprite (new Vector2 (1, 1));
		letter.wrongBackground = new Sprite (new Vector2 (1, 1));
		letter.deleteLimit = -1.5f;
		GameObject linkPrefab = make ("link", null, typeof (Link), typeof (SpriteRenderer));
		linkPrefab.SetActive (false);

		GameObject track = make ("LetterTrack", null, typeof (GameCreation), typeof (scroll), typeof (swipeDetection), typeof (LineRenderer));
		track.GetComponent<GameCreation> ().container = track;
		track.GetComponent<GameCreation> ().letterPrefab = letterPrefab;
		track.GetComponent<swipeDetection> ().linkPrefab = linkPrefab;
		// Starts disabled, so swipes do nothing until something enables the component.
		track.GetComponent<swipeDetection> ().enabled = false;

		GameObject ui = make ("UI", null, typeof (Canvas), typeof (Timer), typeof (ScoreKeeper), typeof (UIManager), typeof (IntroOutroContoller));
		make ("score", ui, typeof (Text));
		make ("words found", ui, typeof (Text));
		make ("time_display", ui, typeof (Text), typeof (Animator));
		make ("TimesUpLabel", ui, typeof (Animator));
		make ("SlideIn", ui, typeof (Animator));

		GameObject camera = make ("Main Camera", null, typeof (Camera), typeof (AudioSource), typeof (AudioSource), typeof (CameraShake));
		// At y -2.25 with orthographicSize 6, the camera sees y from -8.25 to 3.75.
		camera.transform.position = new Vector3 (9, -2.25f, -10);
		camera.GetComponent<Camera> ().orthographicSize = 6;
		// The second AudioSource starts disabled; enabling it later prints "music: playing".
		camera.GetComponents<AudioSource> ()[1].enabled = false;

		GameObject gameOver = make ("GameOver", null, typeof (Canvas));
		gameOver.GetComponent<Canvas> ().enabled = false;
		foreach (string name in new [] { "High Score", "Valuable Word", "Longest Word", "Time" }) {
			make (name, gameOver, typeof (Text));
		}
		// In the game screen, Menu carries its own Canvas, which starts hidden; showMenuOnBack
		// makes Back open it.
		GameObject menu = make ("Menu", null, typeof (Canvas), typeof (Menu), typeof (AndroidBackButton));
		menu.GetComponent<Canvas> ().enabled = false;
		menu.GetComponent<AndroidBackButton> ().showMenuOnBack = true;
		make ("Text", make ("CountDown", null, typeof (Canvas), typeof (CountDown)), typeof (Text));
		make ("Background", null, typeof (RawImage), typeof (scrollingBackground));
	}
}
