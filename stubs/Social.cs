// Stand-in for Unity's Social API over Google Play Games: the local user signs in at once, and the
// scores and achievements it is sent are kept here and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class LocalUser {
		public bool authenticated;

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Debug.Log ("signed in");
			callback (true);
		}
	}

	public static class Social {
		public static LocalUser localUser = new LocalUser ();
		public static Dictionary<string, long> bestScores = new Dictionary<string, long> ();
		public static HashSet<string> achievements = new HashSet<string> ();

		public static void ReportScore (long score, string board, Action<bool> callback) {
			bestScores[board] = Math.Max (score, bestScores.GetValueOrDefault (board, long.MinValue));
			Debug.Log ("score: " + score + " to " + board);
			callback?.Invoke (true);
		}

		public static void ReportProgress (string achievementId, double progress, Action<bool> callback) {
			if (progress >= 100) {
				achievements.Add (achievementId);
			}
			Debug.Log ("achievement: " + achievementId + " " + progress);
			callback?.Invoke (true);
		}

		public static void ShowLeaderboardUI () {
			Debug.Log ("leaderboards:");
			foreach (KeyValuePair<string, long> board in bestScores) {
				Debug.Log (board.Key + ": " + board.Value);
			}
		}
	}
}
