/*
 * A GamesServices implementation in which every operation does nothing and isLoggedIn always
 * returns false.
 */
using UnityEngine;

namespace dataStorage {
	public class DesktopServices : GamesServices {
		/// <summary>
		/// The callback is never invoked, so a caller waiting on sign-in gets neither success nor
		/// failure.
		/// </summary>
		public override void signIn(System.Action<bool> callback) {
		}

		/// <summary>
		/// Score updates for every mode are discarded.
		/// </summary>
		protected override void updateMarathonScore(int score) {
		}

		protected override void updateMinuteManiaScore(int score) {
		}

		protected override void updateSpeedStreamScore(int score) {
		}


		public override void showBuiltInLeaderBoard () {
			if ( isLoggedIn() ) {
			} 
		}

		public override bool isLoggedIn(){
			return false;
		}

		protected override void wordFoundAchievement() {
		}

		protected override void wrongWordFoundAchievement() {
		}

		protected override void cheaterAchievement() {
		}

		protected override void goodEyeAchievement() {
		}

		protected override void munchiesAchievement() {
		}

		protected override void boobsAchievement() {
		}

		protected override void fuckAchievement() {
		}

		protected override void analAchievement() {
		}

		protected override void palindromeAchievement() {
		}
	}
}
