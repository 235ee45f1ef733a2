/*
 * Loads the dictionary text resource, one word per line, keyed by its trimmed lowercase form, for
 * spelling checks. It also pre-draws 10000 random words of 3 to 8 characters, from which
 * randomWord picks by length.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class WordHelper
{

	  Dictionary<string, string> dictionary;
	  List<string> randomWordList;

	public WordHelper() {
		TextAsset textFile = Resources.Load ("dictionary", typeof(TextAsset)) as TextAsset;
		dictionary = textFile.text.Split("\n"[0]).ToDictionary(x => x.Trim().ToLower());
		List<string> wordList = dictionary.Values.ToList().FindAll(x => x.Length <= 8 && x.Length >= 3);
		randomWordList = new List<string>();
		for(int i = 0; i < 10000; i++) {
			randomWordList.Add(wordList[Random.Range(0, wordList.Count)]);
		}
	}

	public string randomWord(int length) {
		List<string> words = randomWordList.FindAll (x => x.Length == length);
		if ( words.Count < 2 ) {
			// With fewer than two matches, a placeholder is cut from "FAILFAILFAIL"; for example,
			// length 4 gives "FAIL".
			return "FAILFAILFAIL".Substring (0, length);
		}
		return words [Random.Range (0, words.Count)].Trim().ToUpper();
	}
	

	public bool isWord(string test) {
		 Debug.Log ("testing:" + test);
		return dictionary.ContainsKey (test.Trim ().ToLower ());
	}

}
