/*
 * Tests three game parts directly, without the host: dictionary lookup and random words in
 * WordHelper, DataStorage's leaderboard and achievement reports, and the native
 * capture-capabilities response read from unmanaged memory. DataStorage's effects are read back
 * from Social.bestScores and Social.achievements, which the test clears between steps.
 */
using System;
using System.Runtime.InteropServices;
using dataStorage;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameCodeTests {
	[Fact]
	public void WordHelperLoadsTheDictionary () {
		WordHelper words = new WordHelper ();
		// Lookup ignores case, since both mixed-case and upper-case words are accepted.
		Assert.True (words.isWord ("Pretzels"));
		Assert.True (words.isWord ("LEVEL"));
		Assert.False (words.isWord ("qzx"));
		string word = words.randomWord (6);
		Assert.Equal (6, word.Length);
		// randomWord gives an upper-case word of the asked length that the same dictionary
		// accepts.
		Assert.Equal (word.ToUpper (), word);
		Assert.True (words.isWord (word));
	}

	[Fact]
	public void DataStorageReportsScoresAndAchievements () {
		PlayerPrefs.DeleteAll ();
		// Signing in with a null callback still leaves the player logged in.
		DataStorage.signIn (null);
		Assert.True (DataStorage.isLoggedIn ());
		string[] boards = { "leaderboard_marathon", "leaderboard_minute_mania", "leaderboard_speed_stream" };
		// Game modes 0, 1 and 2 map in order to the three boards; the score is offset by the mode
		// so each board's value is distinct, e.g. mode 1 posts 1001.
		for (int mode = 0; mode < 3; mode++) {
			PlayerPrefs.SetInt (Constants.GAME_MODE, mode);
			DataStorage.updateScore (1000 + mode);
			Assert.Equal (1000 + mode, Social.bestScores[boards[mode]]);
		}
		Social.bestScores.Clear ();
		// Mode 3, which the tutorial sets, posts to no board.
		PlayerPrefs.SetInt (Constants.GAME_MODE, 3);
		DataStorage.updateScore (5000);
		Assert.Empty (Social.bestScores);

		Social.achievements.Clear ();
		DataStorage.foundAWord ("CAT");
		Assert.Equal (new [] { "achievement_word_found" }, Social.achievements);
		foreach (string word in new [] { "LEVEL", "boobs", "FUCK", "ANAL", "MUNCHIES", "CHEATER", "PRETZELS" }) {
			DataStorage.foundAWord (word);
		}
		// The whole sequence is compared, so a repeated achievement_word_found or a changed order
		// fails the test.
		Assert.Equal (new [] { "achievement_word_found", "achievement_palindrome", "achievement_boobs", "achievement_fuck", "achievement_anal", "achievement_munchies", "achievement_good_eye", "achievement_cheater" }, Social.achievements);
		DataStorage.wrongWordFound ();
		Assert.Contains ("achievement_wrong_word", Social.achievements);
	}

	[Fact]
	public void CaptureCapabilitiesResponseReadsTheNativeBlock () {
		Assert.Null (GetCaptureCapabilitiesResponse.FromPointer (IntPtr.Zero));
		// The block holds the status as an Int32 at offset 0 and the data pointer at offset
		// IntPtr.Size.
		IntPtr block = Marshal.AllocHGlobal (2 * IntPtr.Size);
		Marshal.WriteInt32 (block, (int) CommonErrorStatus.ResponseStatus.ERROR_INTERNAL);
		Marshal.WriteIntPtr (block, IntPtr.Size, (IntPtr) 1234);
		GetCaptureCapabilitiesResponse response = GetCaptureCapabilitiesResponse.FromPointer (block);
		Assert.False (response.RequestSucceeded ());
		// The status is changed after wrapping, so RequestSucceeded must read the block on each
		// call.
		Marshal.WriteInt32 (block, (int) CommonErrorStatus.ResponseStatus.VALID);
		Assert.True (response.RequestSucceeded ());
		Assert.Equal ((IntPtr) 1234, response.GetData ().SelfPtr ().Handle);
		response.Dispose ();
		// A second Dispose must not throw.
		response.Dispose ();
	}
}
