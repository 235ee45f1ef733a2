/*
 * Builds a word from the tiles the pointer passes over while mouse button 0 is held, joins each
 * new tile to the one before it with a link, and checks the word when the button is released.
 * Every tile in the swipe is marked right or wrong. The UI object then gets a wordFound or
 * wrongWordFound message carrying the word.
 */
using System.Collections.Generic;
using UnityEngine;

public class swipeDetection : MonoBehaviour {
	public GameObject linkPrefab;

	List<Letter> swipedLetters = new List<Letter> ();
	WordHelper wordhelper;
	Camera mainCamera;

	void Start () {
		wordhelper = new WordHelper ();
		mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
	}

	void Update () {
		if (Input.GetMouseButton (0)) {
			Letter letter = letterUnderPointer ();
			if (letter != null && !letter.isAllUsedUp) {
				letter.setHit (true);
				// From the second tile on, a link joins it to the one before.
				if (swipedLetters.Count > 0) {
					GameObject link = Instantiate (linkPrefab) as GameObject;
					link.GetComponent<Link> ().PositionLink (swipedLetters [swipedLetters.Count - 1].transform.position, letter.transform.position);
					letter.associatedLink = link.GetComponent<Link> ();
				}
				swipedLetters.Add (letter);
			}
		} else if (swipedLetters.Count > 0) {
			// Letters are joined in the order the tiles were swiped; the list is cleared before
			// the message is sent, so the next press starts a new word.
			string word = string.Empty;
			foreach (Letter letter in swipedLetters) {
				word += letter.getLetter ();
			}
			bool isWord = wordhelper.isWord (word);
			foreach (Letter letter in swipedLetters) {
				letter.setCorrect (isWord);
			}
			swipedLetters.Clear ();
			GameObject.Find ("UI").SendMessage (isWord ? "wordFound" : "wrongWordFound", word);
		}
	}

	/// <summary>
	/// The active tile whose centre is nearest the pointer, within half a tile; null when none is.
	/// </summary>
	Letter letterUnderPointer () {
		Vector3 pointer = mainCamera.ScreenToWorldPoint (Input.mousePosition);
		Letter nearest = null;
		float nearestDistance = float.MaxValue;
		foreach (Letter letter in FindObjectsOfType<Letter> ()) {
			Vector3 offset = letter.transform.position - pointer;
			offset.z = 0;
			if (offset.magnitude < nearestDistance) {
				nearest = letter;
				nearestDistance = offset.magnitude;
			}
		}
		// The pointer must be within half a tile's width of the nearest centre; a 1 × 1 sprite
		// allows 0.5 units.
		if (nearest != null && nearestDistance <= nearest.GetComponent<SpriteRenderer> ().bounds.size.x / 2) {
			return nearest;
		}
		return null;
	}
}
