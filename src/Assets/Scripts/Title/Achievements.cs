/*
 * Stores achievement progress both through Social and in PlayerPrefs, keyed by a per-character
 * shift of each name. Start fills the static name map from the inspector list. Lookups for names
 * not yet added throw, because the dictionary indexer does.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Achievements : MonoBehaviour
{
	private static Dictionary<string, string> secretNames = new Dictionary<string, string>();
	public string[] achievementNames;
	public Dictionary<string, string> achievementReward;
	
	public static int AchievementCompletion(string achievementName)
	{
		return PlayerPrefs.GetInt("Achievement " + secretNames[achievementName], 0);
	}

	public static void SetAchievementCompletion(string achievementName, int value)
	{
		Debug.Log("Reporting " + achievementName + " progress.");
		// The report completes asynchronously. The local value is stored whatever the callback
		// later reports.
		Social.ReportProgress(achievementName, value, ProgressReported);
		
		PlayerPrefs.SetInt("Achievement " + secretNames[achievementName], value);
	}

	static void ProgressReported(bool success) 
    {
        if (success) {
			Debug.Log("Progress successfully reported!");
		}
        else {
			Debug.LogError("Failed to report progress.");
		}
    }
	
	void Start()
	{
		for (int i = 0; i < achievementNames.Length; i++) {
			CreateSecretName(achievementNames[i]);
		}
	}

	void CreateSecretName(string achievementName)
	{
		char[] buffer = new char[achievementName.Length];
		for (int j = 0; j < buffer.Length; j++) {
			// The shift cycles with j modulo 3: j - 10, j + 3 and 10 - j. Positions 0, 1 and 2
			// therefore move by -10, +4 and +8.
			if(j % 3 == 0){
				buffer [j] = (char)(achievementName[j] + j - 10);
			}
			else if (j % 3 == 1) {
				buffer [j] = (char)(achievementName[j] + j + 3);
			} else {
				buffer [j] = (char)(achievementName[j] - j + 10);
			}
		}
		secretNames[achievementName] = new string(buffer);
	}
}
