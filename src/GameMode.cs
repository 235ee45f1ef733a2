/// <summary>
/// The values that PlayerPrefs GAME_MODE stores; QuickFire is the speed stream.
/// </summary>
public enum GameMode {
	Marathon = 0,
	MinuteMania = 1,
	QuickFire = 2,
	Tutorial = 3
}
