/// <summary>
/// Static game flags and settings, starting at the regular game type and difficulty 1.
/// </summary>
public static class GameData {
	public static bool FULL_GAME;
	public static bool BUSY;
	public static bool PLAY_TUTORIAL;
	public static GameType CurrentGameType = GameType.Regular;
	public static float Difficulty = 1f;
}
