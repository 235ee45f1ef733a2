/*
 * Keeps the running score, found-word count, longest word and highest-scoring word, writes them to
 * the HUD and game-over texts, and passes results to DataStorage. Found words add time in
 * QuickFire and wrong words cost time outside MinuteMania, both through an AddSeconds message to
 * this GameObject. Every public entry calls cacheComponents first, which looks objects up once,
 * using scoreText as the marker, and finds the game-over texts only if GameOver exists at that
 * moment.
 */
using UnityEngine;
using UnityEngine.UI;
using dataStorage;

public class ScoreKeeper : MonoBehaviour {
	int score;
	int wordsFound;
	string longestWord = string.Empty;
	string mostValuableWord = string.Empty;
	int mostValuableWordScore;
	Text scoreText;
	Text wordsFoundText;
	Text gameOverScore;
	Text gameOverValuableWord;
	Text gameOverLongestWord;
	Text time;
	GameMode gameMode;
	CameraShake cameraShaker;

	void cacheComponents(){
		if (scoreText == null) {
			scoreText = this.transform.Find ("score").GetComponent<Text>();
			wordsFoundText = this.transform.Find ("words found").GetComponent<Text>();
			cameraShaker = GameObject.Find ("Main Camera").GetComponent<CameraShake>();
			GameObject gameOver = GameObject.Find ("GameOver");
			gameMode = (GameMode) PlayerPrefs.GetInt (Constants.GAME_MODE);
			if (gameOver != null) {
				gameOverScore = gameOver.transform.Find ("High Score").GetComponent<Text> ();
				gameOverValuableWord = gameOver.transform.Find ("Valuable Word").GetComponent<Text>();
				gameOverLongestWord = gameOver.transform.Find ("Longest Word").GetComponent<Text>();
				time = gameOver.transform.Find ("Time").GetComponent<Text>();
			}
		}
	}

	int calculateValue(string word){
		// Each character is looked up with its case unchanged, so every letter must be a key in
		// LETTER_VALUES. The sum is doubled outside Marathon, e.g. letters worth 1, 3 and 1 give
		// 5, or 10 in QuickFire.
		int multiplier = PlayerPrefs.GetInt (Constants.GAME_MODE) == (int) GameMode.Marathon ? 1 : 2;
		int value = 0;
		foreach(char letter in word){
			value = value + Constants.LETTER_VALUES[letter.ToString()];
		}
		return value * multiplier;
	}

	void updateView(){
		if (scoreText != null) {
			scoreText.text = score.ToString ();
		}

		if (gameOverScore != null) {
			gameOverScore.text = score.ToString ();
		}

		if (wordsFoundText != null) {
			wordsFoundText.text = wordsFound.ToString ();
		}

		if (gameOverValuableWord != null) {
			gameOverValuableWord.text = mostValuableWord;
		}
		if (gameOverLongestWord != null) {
			gameOverLongestWord.text = longestWord;
		}
	}

	public void wordFound(string word){
		cacheComponents ();
		wordsFound++;
		int pointsAwarded = calculateValue (word);
		score = score + pointsAwarded;
		if (gameMode == GameMode.QuickFire) {
			// Integer division: 10 points add 1 second, 9 add none.
			this.gameObject.SendMessage ("AddSeconds", pointsAwarded / 10);
		}
		if(pointsAwarded > mostValuableWordScore){
			mostValuableWordScore = pointsAwarded;
			mostValuableWord = word;
		}
		if (word.Length > longestWord.Length) {
			longestWord = word;
		}
		dataStorage.DataStorage.foundAWord (word);
		updateView ();
	}

	void checkForPhrase(string word){
		for (int i = 0; i < Constants.PHRASES.Count; i++) {
			for(int j = 0; j < Constants.PHRASES[i].phrase.Length; j++){
				if(word.ToLower().Equals(Constants.PHRASES[i].phrase[j])){
				}
			}
		}
	}

	public void wrongWordFound(string word){
		cacheComponents ();
		cameraShaker.Shake ();
		if (gameMode != GameMode.MinuteMania) {
			int pointsLost = calculateValue (word);
			// The score is not reduced; e.g. a 14-point word takes 1 second.
			this.gameObject.SendMessage ("AddSeconds", (-(pointsLost / 10)));
		} 

		dataStorage.DataStorage.wrongWordFound ();
	}
	public void resetScore(){
		cacheComponents ();
		// Longest and most valuable word are left as they are.
		score = 0;
		wordsFound = 0;
		updateView ();
	}

	void GameOver(string finalTime){
		cacheComponents ();
		time.text = finalTime;
		dataStorage.DataStorage.updateScore (score);
	}

}
