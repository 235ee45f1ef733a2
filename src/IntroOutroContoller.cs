/*
 * Runs the end-of-game sequence: Outro stores the play time and sets status so Update starts
 * collapsing the board. On the first collapsing frame it pauses the track, plays the slide-in and
 * collects tiles near the view; it then destroys one tile per frame, and after the last one plays
 * the times-up animation, waits three seconds and sends GameOver with the stored time.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class IntroOutroContoller : MonoBehaviour {
	private string status;
	private int collapsing_index;

	private List<GameObject> VisibleTiles;
	private string _playTime;

	// Use this for initialization
	void Start () {
		VisibleTiles = new List<GameObject>();
	}

	void Outro (string PlayTime) {
		Ads.loadBanner();

		_playTime = PlayTime;
		status = "collapsing";
	}

	void Intro () {
		status = "introing";
	}

	IEnumerator CompleteOutro () {
		Animator anim = GameObject.Find ("UI").transform.Find ("TimesUpLabel").GetComponent<Animator> ();
		anim.Play ("TimesUp");
		yield return new WaitForSeconds(3.0f);
		
		SendMessage ("GameOver", _playTime);
	}


	// Update is called once per frame
	void Update () {
		switch (status) {
			case "collapsing":

				if (collapsing_index == 0) {
					GameObject.Find ("LetterTrack").GetComponent<scroll> ().pause ();
					GameObject.Find ("UI").transform.Find ("SlideIn").GetComponent<Animator> ().Play ("slide");

					List<GameObject> listOfTiles = GameObject.Find ("LetterTrack").GetComponent<GameCreation> ().FullListOfTiles;
					Camera cam = GameObject.Find ("Main Camera").GetComponent<Camera> ();

					foreach (GameObject item in listOfTiles) {
						Vector3 pos = cam.WorldToViewportPoint (item.transform.position);
						// Keeps tiles up to a fifth of the view width beyond either edge.
						if (pos.x > -0.2 && pos.x < 1.2) {
							VisibleTiles.Add(item);
						}
					}
				}//end if

				GameObject tile = VisibleTiles[collapsing_index];
				// A null entry, such as a tile already destroyed, ends the collapse early, just as
				// the last tile does.
				if (tile != null && collapsing_index < (VisibleTiles.Count - 1)) {
					Destroy (tile);
					collapsing_index++;
				} else {
					// END OUTRO
					Destroy (tile);
					status = string.Empty;
					
					StartCoroutine( CompleteOutro () );
				}
				break;
		}
	}
}
