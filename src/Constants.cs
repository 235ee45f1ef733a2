/*
 * Shared game settings and lookup tables: preference keys, the alphabet, feedback colours,
 * phrases, an audio flag, a frequency-weighted letter pool and per-letter point values. The pool
 * is built on the first WEIGHTED_LETTER_ARRAY call and cached, so every later call returns the
 * same array.
 */
using System.Collections.Generic;
using UnityEngine;

public class Constants {

	public static string GAME_MODE = "GAME_MODE";
	public static string PLAYED_BEFORE = "PLAYED_BEFORE";

	public static string[] ALPHABET = new string[26] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
	/// <summary>
	/// Null until the first WEIGHTED_LETTER_ARRAY call fills it.
	/// </summary>
	static string[] _WEIGHTED_LETTER_ARRAY;
	public static UnityEngine.Color32 COLOR_WRONG = new Color32(209,63,50,255);
	public static UnityEngine.Color32 COLOR_CORRECT = new Color32(113,176,149,255);

	public static List<Phrase> PHRASES = new List<Phrase> {
		new Phrase(0, "these pretzels are making me thirsty")
	};

	public static bool AUDIO_ENABLED = true;

	public static string[] WEIGHTED_LETTER_ARRAY() {
		if (_WEIGHTED_LETTER_ARRAY != null) {
			return _WEIGHTED_LETTER_ARRAY;
		}
		
		// Each count is how many copies of the letter go into the pool; the counts total 1002, so
		// a uniform pick yields E (120) about 120 times as often as J, Q or Z (1 each).
		List<KeyValuePair<string, int>> letterBank =
			new List<KeyValuePair<string, int>>()
		{
			new KeyValuePair<string, int>("A", 81),
			new KeyValuePair<string, int>("B", 15),
			new KeyValuePair<string, int>("C", 27),
			new KeyValuePair<string, int>("D", 43),
			new KeyValuePair<string, int>("E", 120),
			new KeyValuePair<string, int>("F", 23),
			new KeyValuePair<string, int>("G", 20),
			new KeyValuePair<string, int>("H", 59),
			new KeyValuePair<string, int>("I", 73),
			new KeyValuePair<string, int>("J", 1),
			new KeyValuePair<string, int>("K", 7),
			new KeyValuePair<string, int>("L", 39),
			new KeyValuePair<string, int>("M", 26),
			new KeyValuePair<string, int>("N", 69),
			new KeyValuePair<string, int>("O", 76),
			new KeyValuePair<string, int>("P", 18),
			new KeyValuePair<string, int>("Q", 1),
			new KeyValuePair<string, int>("R", 60),
			new KeyValuePair<string, int>("S", 62),
			new KeyValuePair<string, int>("T", 91),
			new KeyValuePair<string, int>("U", 28),
			new KeyValuePair<string, int>("V", 10),
			new KeyValuePair<string, int>("W", 29),
			new KeyValuePair<string, int>("X", 2),
			new KeyValuePair<string, int>("Y", 21),
			new KeyValuePair<string, int>("Z", 1)
		};

		List<string> letterArray = new List<string>();
		// Copies are appended in list order, so the array holds 81 A's, then 15 B's, and so on.
		foreach(KeyValuePair<string, int> pair in letterBank) {
			for(int i = 0; i < pair.Value; i++) {
				letterArray.Add(pair.Key);
			}
		}
		_WEIGHTED_LETTER_ARRAY = letterArray.ToArray();
		
		return _WEIGHTED_LETTER_ARRAY;
	}
	
	/// <summary>
	/// Point value per upper-case letter, for example 10 for E and 100 for Q and Z.
	/// </summary>
	public static Dictionary<string,int> LETTER_VALUES = new Dictionary<string, int>() {
		{"A",10},
		{"B",30},
		{"C",30},
		{"D",20},
		{"E",10},
		{"F",40},
		{"G",20},
		{"H",40},
		{"I",10},
		{"J",80},
		{"K",50},
		{"L",10},
		{"M",30},
		{"N",10},
		{"O",10},
		{"P",30},
		{"Q",100},
		{"R",10},
		{"S",10},
		{"T",10},
		{"U",10},
		{"V",40},
		{"W",40},
		{"X",80},
		{"Y",40},
		{"Z",100}
	};


}


public class Phrase {
	public int phraseId;
	public string[] phrase;
	public Phrase(int phraseId, string phrase) {
		this.phraseId = phraseId;
		// Splits on single spaces, so a double space leaves an empty string among the words.
		this.phrase = phrase.Split(' ');
	}
}
