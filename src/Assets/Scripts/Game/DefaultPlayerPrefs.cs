/*
 * Seeds PlayerPrefs at Awake, writing only keys that are missing so saved values are never
 * overwritten.
 */
using UnityEngine;

public class DefaultPlayerPrefs : MonoBehaviour {
	
	[System.Serializable]
	public class PlayerPrefInfo {
		public string saveKey, saveValue;
	}
	
	public PlayerPrefInfo[] defaultPlayerPrefs;
	
	/// <summary>
	/// Inspector entries go first, then the starting colour list White, three tunnels, and the
	/// tunnel material Random.
	/// </summary>
	void Awake () {
		for(int i = 0; i < defaultPlayerPrefs.Length; i++) {
			if(!PlayerPrefs.HasKey(defaultPlayerPrefs[i].saveKey)) {
				PlayerPrefs.SetString(defaultPlayerPrefs[i].saveKey, defaultPlayerPrefs[i].saveValue);
			}
		}
		
		if(!PlayerPrefs.HasKey("Colors")) {
			PlayerPrefsX.SetStringArray("Colors", new string[] { "White" });
		}
		
		if(!PlayerPrefs.HasKey("Tunnels")) {
			PlayerPrefsX.SetStringArray("Tunnels", new string[] { "Cross", 
				"X", "Random" } );
		}
		
		if(!PlayerPrefs.HasKey("Tunnel Material")) {
			PlayerPrefs.SetString("Tunnel Material", "Random");
		}
	}
}
