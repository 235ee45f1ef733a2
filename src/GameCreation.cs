/*
 * Builds a scrolling hex grid of letter tiles and plants words along preset paths through it.
 * Awake loads the paths from the TestBoard resource, and Start lays out the first block of
 * maxColInterval columns by 10 rows. While waitForNextBoard is false, Update starts
 * GenerateWordChain every 20th frame to write a word onto the next path, and after the last path
 * the flag stops it. Removed tiles go to TilePool, and removing one at row 1 in a column that is a
 * multiple of maxColInterval appends another block, which reuses pooled tiles and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System.Linq;
using System;

public class GameCreation : MonoBehaviour {

	private float adjacentHexOffset = 0.75f;

	public GameObject container;
	public GameObject letterPrefab;

	private float tileWidth = 0;
	private float tileHeight = 0;

	private int maxCol = 0;
	private int lastRow = 0;
	private int lastCol = 0;
	private int maxRow = 10;
	public int maxColInterval = 14;

	private List<List<int[]>> CurrentWordChain;
	private List<List<int[]>> WordChainCollection;

	bool waitForNextBoard = true;

	int WordChainCount = 0;

	private WordHelper wordhelper;

	public List<GameObject> FullListOfTiles = new List<GameObject>(); // used for fast setting and getting no search needed
	public List<GameObject> TilePool = new List<GameObject>(); // tile pools for object pooling

	void Awake() {
		// StartCoroutine runs loadStuff up to its yield at once, so the paths and the word helper
		// are ready before Start builds the board.
		StartCoroutine("loadStuff");

	}
	void Start() {

		CurrentWordChain = new List<List<int[]>>();
		GenerateWordBoard();

	}
	IEnumerator loadStuff() {

		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

		WordChainCollection = new List<List<int[]>>();
		TextAsset file = Resources.Load("TestBoard") as TextAsset;
		WordChainCollection = JsonConvert.DeserializeObject<List<List<int[]>>>(file.ToString());
	
		wordhelper = new WordHelper ();
		yield return null;

	}

	IEnumerator GenerateWordChain() {

		List<GameObject> myChain = GetChain ();

		// The loop below indexes the chain by letter position, so it needs a word with as many
		// letters as the chain has tiles.
		string word = wordhelper.randomWord (myChain.Count); // grab word with this length
		int textCount = 0;

		foreach (char letter in word.ToCharArray()) {
			string myletter = word.ToCharArray () [textCount].ToString ();
			myChain [textCount].GetComponent<Letter> ().setLetter (myletter);
			// A tile with isRandom cleared belongs to a word, so GetSurroundingTiles no longer
			// returns it.
			myChain [textCount].GetComponent<Letter> ().isRandom = false;
			textCount++;
		}

		WordChainCount++;
		if (WordChainCount >= WordChainCollection.Count) {
			WordChainCount = 0;
			waitForNextBoard = true;
		}

		yield return null;

	}

	public void GenerateWordBoard() {

		maxCol += maxColInterval;

		while (lastCol < maxCol) {
			while (lastRow < maxRow) {
				FullListOfTiles.Add (createLetter (lastCol, lastRow));
				lastRow++;
			}
			lastRow = 0;
			lastCol++;
		}

		waitForNextBoard = false;
	}

	void Update () {
		if (Time.frameCount % 20 == 0 && waitForNextBoard == false) {
			StartCoroutine("GenerateWordChain");
		}
	}

	/// <summary>
	/// GET SURROUNDING TILES
	/// Retrieves adjacent tiles
	/// </summary>
	public List<GameObject> GetSurroundingTiles(GameObject tile) {
		Letter myletter = tile.GetComponent<Letter>();
		int col = myletter.col;
		int row = myletter.row;

		bool even = false;

		if ( (row % 2) == 0 ) {
			even = true;
		} else {
			even = false;
		}

		List<GameObject> listOfTiles = new List<GameObject>();

		// Above, below and the two right-hand diagonals; odd rows sit shifted right, so the
		// diagonal is in the same column from an even row and in col+1 from an odd row.
		List<Vector2> surroundingIndexes = new List<Vector2> () 
		{  
			new Vector2(col, row-2),
			new Vector2(col, row+2),
			(even ? new Vector2(col, row-1) : new Vector2(col+1, row-1)),
			(even ? new Vector2(col, row+1) : new Vector2(col+1, row+1))
		};

		foreach (Vector2 index in surroundingIndexes) {
			GameObject surroundingTile = GameObject.Find("Letter-" + (int)index.x + "-" + (int)index.y);
			if (surroundingTile != null) {
				if (surroundingTile.GetComponent<Letter> ().isRandom) {
					listOfTiles.Add (surroundingTile);
				}
			}
		}

		return listOfTiles;
	}//end Surrounding tiles

	public List<GameObject> GetChain(int maxLength = 8) {


		List<GameObject> listOfTiles = new List<GameObject>();

		// Path columns are relative to the newest block; after the first block lastCol is 14, so
		// the offset is -2 and an entry [3,5] selects Letter-1-5.
		int lastColFromNewest = lastCol - 16;

        List<int[]> currentWord = WordChainCollection[WordChainCount];
		foreach (int[] tileIndex in currentWord) {
            listOfTiles.Add(GameObject.Find("Letter-" + (tileIndex[0] + lastColFromNewest) + "-" + tileIndex[1]));
        }

		return listOfTiles;

	}

	GameObject ValidStartingPosition() {
		// Candidates are still-random tiles past the first third of the generated columns with
		// more than two random neighbours.
		List<GameObject> options = FullListOfTiles.FindAll (x =>
			x.GetComponent<Letter> ().isRandom == true && 
			x.GetComponent<Letter> ().col > (lastCol/3) && 
			GetSurroundingTiles (x).Count > 2 );
		
		if (options.Count > 1) {
			return options [UnityEngine.Random.Range (0, options.Count - 1)];
		} else {
			waitForNextBoard = true;
			CurrentWordChain.Clear ();
			return null;
		}
	}


	GameObject createLetter(int col, int row) {
		
		GameObject letter;
		
		if (TilePool.Count < 1) {
			letter = Instantiate (letterPrefab) as GameObject;
		} else {
			letter = TilePool [0];
			TilePool.Remove (letter.gameObject);
			letter.GetComponent<Letter> ().Reset ();
		}

		if (tileHeight == 0) {
			SpriteRenderer sr = letter.GetComponent<SpriteRenderer> ();
			tileWidth = sr.bounds.size.x;
			tileHeight = sr.bounds.size.y;
		}
		// For a tile 1 wide and 1 high, col 2 row 3 lands at x = 3 + 0.75 = 3.75 and y = -1.5, so
		// odd rows interlock between even ones.
		float x = (col * (tileWidth  * (adjacentHexOffset * 2))) + ((row % 2) * (tileWidth  * adjacentHexOffset));
		float y = -row * (tileHeight/ 2);

		letter.transform.parent = container.transform;
		letter.transform.localPosition = new Vector2 (x, y);
		// GetSurroundingTiles and GetChain find tiles by this name.
		letter.name = "Letter-" + col + "-" + row;
		letter.GetComponent<Letter> ().row = row;
		letter.GetComponent<Letter> ().col = col;
		letter.GetComponent<Letter> ().setLetter (Constants.WEIGHTED_LETTER_ARRAY () [UnityEngine.Random.Range (0, Constants.WEIGHTED_LETTER_ARRAY ().Length)]);

		return letter;
	}//end letter

	public void letterRemoved (Letter letter) {
		TilePool.Add (letter.gameObject);
		FullListOfTiles.Remove (letter.gameObject);

		// With maxColInterval 14, removing the row-1 tile in column 14, 28 and so on adds another
		// block.
		if (letter.col % maxColInterval == 0 &&  letter.row == 1) {
			GenerateWordBoard ();
		}
	}



}
