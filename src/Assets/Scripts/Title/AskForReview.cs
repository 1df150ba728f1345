/*
 * After Start waits timeUntilDisplayed seconds, passes the configured limits to
 * EtceteraUtil.AskForReview, at most once per app session.
 */
using UnityEngine;
using System.Collections;

public class AskForReview : MonoBehaviour
{
	private const string GAME_VERSION = "1.3";
    public int launchCount = 0;
    public int hoursBeforeFirstPrompt = 0;
	public float timeUntilDisplayed = 5f;
	public int hoursBetweenPrompts = 24;
	public string title = "Like Warp Tunnel?";
    public string message = "Help support us by reviewing this version :D";
    public string iTunesUrl = "http://www.studio.example/warptunnelapple.html";
    
    private static bool ASKED_ALREADY = false;

	System.Collections.IEnumerator Start()
	{
		// When the stored version differs from GAME_VERSION, the helper's review prompt state is
		// reset.
		if (PlayerPrefs.GetString ("Game Version", string.Empty) != GAME_VERSION) {
			PlayerPrefs.SetString ("Game Version", GAME_VERSION);
			EtceteraUtil.ResetAskForReview();
		}
		
		if (!ASKED_ALREADY) {
			yield return new WaitForSeconds(timeUntilDisplayed);
			EtceteraUtil.AskForReview (launchCount, hoursBeforeFirstPrompt, hoursBetweenPrompts, title, message, iTunesUrl);
			// The flag is static, so reloading this scene skips the request. It is set only after
			// the wait, so an object destroyed during the wait leaves it false.
			ASKED_ALREADY = true;
		}
	}
}
