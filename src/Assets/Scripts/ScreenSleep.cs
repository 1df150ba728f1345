/*
 * Keeps the screen awake at start when sleepDisabled is set, else uses the system setting;
 * OnDestroy applies the opposite choice.
 */
using UnityEngine;


public class ScreenSleep : MonoBehaviour {
	public bool sleepDisabled = true;
	// Use this for initialization
	void Start () {
		if(sleepDisabled)
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		else
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	void OnDestroy() {
		if(sleepDisabled)
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		else
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
