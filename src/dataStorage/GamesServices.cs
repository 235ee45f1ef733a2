/*
 * Turns game events into leaderboard and achievement reports and leaves how each one is sent to a
 * subclass. updateScore picks the leaderboard from the game mode stored in PlayerPrefs. foundAWord
 * always reports the word-found achievement and then adds any others the word qualifies for: a
 * palindrome, one of five listed words, or a word of at least eight letters. One word can
 * therefore unlock several achievements in a single call.
 */
using System;
using UnityEngine;

namespace dataStorage {
	/// <summary>
	/// Sends scores to the current mode's leaderboard and unlocks the achievements a word earns;
	/// the service itself fills in the rest.
	/// </summary>
	public abstract class GamesServices {
		public abstract void signIn(Action<bool> callback);

		public abstract bool isLoggedIn();

		public abstract void showBuiltInLeaderBoard();

		protected abstract void updateMarathonScore(int score);

		protected abstract void updateMinuteManiaScore(int score);

		protected abstract void updateSpeedStreamScore(int score);

		protected abstract void wordFoundAchievement();

		protected abstract void wrongWordFoundAchievement();

		protected abstract void cheaterAchievement();

		protected abstract void goodEyeAchievement();

		protected abstract void munchiesAchievement();

		protected abstract void boobsAchievement();

		protected abstract void fuckAchievement();

		protected abstract void analAchievement();

		protected abstract void palindromeAchievement();

		/// <summary>
		/// The tutorial reports no score.
		/// </summary>
		public void updateScore(int score) {
			// When no mode has been stored, GetInt returns 0, which is Marathon; Tutorial and any
			// unlisted value report nothing.
			switch ((GameMode) PlayerPrefs.GetInt (Constants.GAME_MODE)) {
				case GameMode.Marathon:
					updateMarathonScore (score);
					break;
				case GameMode.MinuteMania:
					updateMinuteManiaScore (score);
					break;
				case GameMode.QuickFire:
					updateSpeedStreamScore (score);
					break;
			}
		}

		public void foundAWord(string word) {
			wordFoundAchievement ();
			char[] reversed = word.ToCharArray ();
			Array.Reverse (reversed);
			// The comparison ignores case, so "Level" counts as a palindrome, and so does any
			// one-letter word.
			if (word.Equals (new string (reversed), StringComparison.OrdinalIgnoreCase)) {
				palindromeAchievement ();
			}
			switch (word.ToUpper ()) {
				case "BOOBS":
					boobsAchievement ();
					break;
				case "FUCK":
					fuckAchievement ();
					break;
				case "ANAL":
					analAchievement ();
					break;
				case "MUNCHIES":
					munchiesAchievement ();
					break;
				case "CHEATER":
					cheaterAchievement ();
					break;
			}
			// For example, "MUNCHIES" has 8 letters, so it unlocks both its own achievement and
			// this one.
			if (word.Length >= 8) {
				goodEyeAchievement ();
			}
		}

		public void wrongWordFound() {
			wrongWordFoundAchievement ();
		}
	}
}
