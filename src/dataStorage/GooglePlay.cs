/*
 * Implements the score and achievement reports through Unity's Social API, where each leaderboard
 * and achievement is named by one of the ID strings below. Scores go to the board for their mode.
 * Every achievement is reported at progress 100, which unlocks it outright. Sign-in passes the
 * success flag to the caller's callback. The leaderboard UI opens only for a signed-in user.
 */
using UnityEngine;

namespace dataStorage {
	/// <summary>
	/// Google Play Games through Unity's Social API.
	/// </summary>
	public class GooglePlay : GamesServices {
		const string LEADERBOARD_MARATHON = "leaderboard_marathon";
		const string LEADERBOARD_MINUTE_MANIA = "leaderboard_minute_mania";
		const string LEADERBOARD_SPEED_STREAM = "leaderboard_speed_stream";
		const string ACHIEVEMENT_WORD_FOUND = "achievement_word_found";
		const string ACHIEVEMENT_WRONG_WORD = "achievement_wrong_word";
		const string ACHIEVEMENT_CHEATER = "achievement_cheater";
		const string ACHIEVEMENT_GOOD_EYE = "achievement_good_eye";
		const string ACHIEVEMENT_MUNCHIES = "achievement_munchies";
		const string ACHIEVEMENT_BOOBS = "achievement_boobs";
		const string ACHIEVEMENT_FUCK = "achievement_fuck";
		const string ACHIEVEMENT_ANAL = "achievement_anal";
		const string ACHIEVEMENT_PALINDROME = "achievement_palindrome";

		public override void signIn(System.Action<bool> callback) {
			Social.localUser.Authenticate ((bool success) => {
				// The callback may be null, for a caller that does not need the result.
				if ( callback != null ) {
					callback (success);
				}
			});
		}

		public override bool isLoggedIn() {
			return Social.localUser.authenticated;
		}

		public override void showBuiltInLeaderBoard() {
			if ( isLoggedIn() ) {
				Social.ShowLeaderboardUI ();
			}
		}

		protected override void updateMarathonScore(int score) {
			// A null callback means the report's success is never checked.
			Social.ReportScore (score, LEADERBOARD_MARATHON, null);
		}

		protected override void updateMinuteManiaScore(int score) {
			Social.ReportScore (score, LEADERBOARD_MINUTE_MANIA, null);
		}

		protected override void updateSpeedStreamScore(int score) {
			Social.ReportScore (score, LEADERBOARD_SPEED_STREAM, null);
		}

		void unlock(string achievement) {
			// Progress is a percentage, so 100 fully unlocks the achievement in a single call.
			Social.ReportProgress (achievement, 100, null);
		}

		protected override void wordFoundAchievement() {
			unlock (ACHIEVEMENT_WORD_FOUND);
		}

		protected override void wrongWordFoundAchievement() {
			unlock (ACHIEVEMENT_WRONG_WORD);
		}

		protected override void cheaterAchievement() {
			unlock (ACHIEVEMENT_CHEATER);
		}

		protected override void goodEyeAchievement() {
			unlock (ACHIEVEMENT_GOOD_EYE);
		}

		protected override void munchiesAchievement() {
			unlock (ACHIEVEMENT_MUNCHIES);
		}

		protected override void boobsAchievement() {
			unlock (ACHIEVEMENT_BOOBS);
		}

		protected override void fuckAchievement() {
			unlock (ACHIEVEMENT_FUCK);
		}

		protected override void analAchievement() {
			unlock (ACHIEVEMENT_ANAL);
		}

		protected override void palindromeAchievement() {
			unlock (ACHIEVEMENT_PALINDROME);
		}
	}
}
