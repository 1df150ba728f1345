// Stands in for the Etcetera native plugin (alerts, web view, review prompt).
using System;
using UnityEngine;

public static class EtceteraUtil {
	public static Action<string> alertButtonClicked;
	const string PREFIX = "AskForReview ", RATE = "Rate", LATER = "Later";

	/// <summary>
	/// Only prints the alert, and nothing here raises alertButtonClicked, so no button answer ever
	/// comes back, unlike the plugin, which shows a native alert and reports the button pressed.
	/// </summary>
	public static void showAlert (string title, string message, string button) {
		Console.WriteLine("Alert: " + title + " | " + message + " [" + button + "]");
	}

	public static void showAlert (string title, string message, string button1, string button2) {
		Console.WriteLine("Alert: " + title + " | " + message + " [" + button1 + "] [" + button2 + "]");
	}

	public static void showWebPage (string url, bool showControls) {
		Console.WriteLine("Web page: " + url);
	}

	public static void ResetAskForReview () {
		PlayerPrefs.SetString(PREFIX + "First", string.Empty);
		PlayerPrefs.SetString(PREFIX + "Last", string.Empty);
		PlayerPrefs.SetInt(PREFIX + "Launches", 0);
		PlayerPrefs.SetInt(PREFIX + "Done", 0);
	}

	static double HoursSince (string key, DateTime now) {
		string ticks = PlayerPrefs.GetString(PREFIX + key, string.Empty);
		return ticks.Length == 0 ? double.MaxValue : (now - new DateTime(long.Parse(ticks))).TotalHours;
	}

	public static void AskForReview (int launchCount, int hoursBeforeFirstPrompt, int hoursBetweenPrompts, string title, string message, string url) {
		DateTime now = DateTime.UtcNow;
		if (PlayerPrefs.GetString(PREFIX + "First", string.Empty).Length == 0)
			PlayerPrefs.SetString(PREFIX + "First", now.Ticks.ToString());
		int launches = PlayerPrefs.GetInt(PREFIX + "Launches", 0) + 1;
		PlayerPrefs.SetInt(PREFIX + "Launches", launches);
		if (PlayerPrefs.GetInt(PREFIX + "Done", 0) == 1 || launches < launchCount
			|| HoursSince("First", now) < hoursBeforeFirstPrompt || HoursSince("Last", now) < hoursBetweenPrompts)
			return;
		PlayerPrefs.SetString(PREFIX + "Last", now.Ticks.ToString());
		Action<string> answer = null;
		answer = button => {
			alertButtonClicked -= answer;
			if (button != RATE) return;
			PlayerPrefs.SetInt(PREFIX + "Done", 1);
			Application.OpenURL(url);
		};
		alertButtonClicked += answer;
		showAlert(title, message, RATE, LATER);
	}
}
