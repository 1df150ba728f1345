/*
 * Shows the time since level load as minutes:seconds.milliseconds; 75.25 s gives 01:15.250.
 */
using UnityEngine;

public class TimeScript : MonoBehaviour 
{
	private void Update () {
		int timeSince = (int) Time.timeSinceLevelLoad;
		guiText.text = "Time:".Localize()
			+ " " + (timeSince / 60).ToString("00") + ":" 
			+ (timeSince % 60).ToString("00") + (Time.timeSinceLevelLoad - timeSince).ToString(".000");
	} 
}
