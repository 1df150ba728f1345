// Stands in for the PlayerPrefsX utility script: a string array kept in PlayerPrefs under its key.
using UnityEngine;

public static class PlayerPrefsX {
	public static void SetStringArray (string key, string[] values) {
		PlayerPrefs.SetString(key, string.Join("\n", values));
	}

	public static string[] GetStringArray (string key) {
		string s = PlayerPrefs.GetString(key, string.Empty);
		return s.Length == 0 ? new string[0] : s.Split('\n');
	}
}
