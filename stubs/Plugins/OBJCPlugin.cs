// Stands in for the iOS plugin that asks whether another app's music is playing: none here.
public static class OBJCPlugin {
	/// <summary>
	/// Always false here; the iOS plugin reports whether other audio really plays.
	/// </summary>
	public static bool IsMusicPlaying () { return false; }
}
