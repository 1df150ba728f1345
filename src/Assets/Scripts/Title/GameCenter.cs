/*
 * Reads and writes saved integers through PlayerPrefs and talks to the Social API. Authenticate
 * waits delay seconds and then starts the login, and the two static flags mark it as in progress
 * and then finished. LogScore keeps a local best per board and reports every score, and the
 * report's result goes to SocialUtil's callbacks.
 */
using UnityEngine;
using System.Collections;

public class GameCenter : MonoBehaviour {
	public static GameCenter controller;
	public static bool tryLoggingIn = false;
	public static bool triedLoggingIn = false;

	void Awake () {
		controller = this;
	}

	public IEnumerator Authenticate (int delay) {
		tryLoggingIn = true;
		yield return new WaitForSeconds (delay);
		Social.localUser.Authenticate (Authenticated);
	}

	static void Authenticated (bool success) {
		tryLoggingIn = false;
		triedLoggingIn = true;
	}

	public static int GetData (string key, int defaultValue) {
		return PlayerPrefs.GetInt (key, defaultValue);
	}

	public static void SetData (string key, int value) {
		PlayerPrefs.SetInt (key, value);
		if (key == "Rings Collected" && ElevenElevenStore.ringsPurchased != null)
			ElevenElevenStore.ringsPurchased ();
	}

	public static int GetHighScore () {
		int best = 0;
		// Takes the best over the four per-mode keys, such as "HighScoresTouch"; the result is 0
		// when none is saved.
		foreach (string mode in new string[] { "Hardcore", "Touch", "Accelerometer", "Gyroscope" })
			best = Mathf.Max (best, GetData ("HighScores" + mode, 0));
		return best;
	}

	public static void LogScore (int score, int context, string board) {
		if (score > GetData (board, 0))
			SetData (board, score);
		Social.ReportScore (score, board, ScoreReported);
	}

	static void ScoreReported (bool success) {
		if (success && SocialUtil.reportScoreFinished != null)
			SocialUtil.reportScoreFinished ();
		else if (!success && SocialUtil.reportScoreFailed != null)
			SocialUtil.reportScoreFailed ("Score not reported");
	}

	public static IEnumerator LogAchievement (string id, float percent) {
		// percent is truncated, so 99.9 is stored as 99 and Achieved stays false.
		Achievements.SetAchievementCompletion (id, (int) percent);
		yield break;
	}

	public static bool Achieved (string id) {
		return Achievements.AchievementCompletion (id) >= 100;
	}
}
