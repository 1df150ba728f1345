// Stands in for the game-service sign-in plugin, over UnityEngine.Social.
using System;
using UnityEngine;

public static class SocialUtil {
	public static Action reportScoreFinished;
	public static Action<string> reportScoreFailed;

	public static bool isAuthenticated () { return Social.localUser.authenticated; }
	public static void showAchievements () { Social.ShowAchievementsUI(); }
}
