/*
 * Static facade over one lazily created GooglePlay games service. Each call except isLoggedIn and
 * wrongWordFound first creates the service and retries sign-in if needed, then forwards to it.
 */
using UnityEngine;

namespace dataStorage {
	public class DataStorage {

		static GamesServices gamesServices;

		static void createInstance() {
			if ( gamesServices == null ) {
				gamesServices = new GooglePlay ();
				gamesServices.signIn(null);
			} else if ( !gamesServices.isLoggedIn() ) {
				gamesServices.signIn(null);
			}
		}

		public static void signIn(System.Action<bool> callback) {
			createInstance ();
			// createInstance has already started a sign-in without a callback. If that has not yet
			// logged in, a second sign-in carries the callback, and an existing session reports
			// true at once.
			if ( !gamesServices.isLoggedIn() ) {
				gamesServices.signIn(callback);
			} else if ( callback != null ) {
				callback(true);
			}
		}

		public static bool isLoggedIn() {
			return gamesServices.isLoggedIn ();
		}

		public static void updateScore(int score) {
			createInstance ();
			gamesServices.updateScore (score);
		}

		public static void showBuiltInLeaderBoard(){
			createInstance ();
			gamesServices.showBuiltInLeaderBoard ();
		}

		public static void foundAWord(string word) {
			createInstance ();
			gamesServices.foundAWord (word);
		}

		public static void wrongWordFound() {
			gamesServices.wrongWordFound ();
		}

	}
}
