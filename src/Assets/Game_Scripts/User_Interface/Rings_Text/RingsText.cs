/*
 * Shows the count of collected rings and redraws it only when the count changes. If SHOULD_ASK was
 * set before Start, it plays a timed series of localized tutorial messages once the game starts.
 * After 10 rings it shows an alert asking whether to play, and a Yes answer opens the StartScene's
 * scene.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (StartScene))]
public class RingsText : MonoBehaviour {
	public static bool SHOULD_ASK = false;
	private bool ask;
	private bool asked;
	public GUIText displayedText;
	private StartScene ss;
	public GUIText otherText;
	private int prevRings = -1;

	// Use this for initialization
	void Start () {
		// The static flag is used up here, so only this one load runs the tutorial and the
		// question.
		ask = SHOULD_ASK;
		SHOULD_ASK = false;
		ss = GetComponent<StartScene> ();
		
		displayedText.text = "Rings:".Localize (AffectScore.RINGS_COLLECTED.ToString ());
		prevRings = AffectScore.RINGS_COLLECTED;
		if (ask) {
			StartCoroutine (Tutorial ());
		}
	}

	IEnumerator Tutorial () {
		while (!PlayerRotate.gameStarted) {
			yield return null;
		}
		
		// This hides the text on this object itself, while otherText carries the tutorial
		// messages.
		guiText.enabled = false;
		guiText.GetComponent<TextRatio> ().maxRatio.x = .4f;
		yield return new WaitForSeconds (2);
		otherText.enabled = true;
		otherText.gameObject.SetActive (true);
		otherText.text = "Free Fly 1".Localize ();
		yield return new WaitForSeconds (3);
		// The doubled height ratio is applied to messages 2 and 3 and undone before the last
		// message.
		otherText.GetComponent<TextRatio> ().maxRatio.y *= 2;
		otherText.text = "Free Fly 2".Localize ();
		yield return new WaitForSeconds (3);
		otherText.text = "Free Fly 3".Localize ();
		yield return new WaitForSeconds (3);
		otherText.GetComponent<TextRatio> ().maxRatio.y /= 2;
		otherText.text = "Have fun!".Localize ();
		yield return new WaitForSeconds (3);
		otherText.enabled = false;
	}

	void Update () {
		if (PlayerRotate.gameStarted) {
			guiText.enabled = false;
		}
		
		if (prevRings != AffectScore.RINGS_COLLECTED) {
			prevRings = AffectScore.RINGS_COLLECTED;
			displayedText.text = "Rings:".Localize (AffectScore.RINGS_COLLECTED.ToString ());
		}

		// The asked flag keeps the alert from being shown more than once per load.
		if (AffectScore.RINGS_COLLECTED >= 10 && ask && !asked) {
			asked = true;
			StartCoroutine (Ask ());
		}
	}
	
	IEnumerator Ask () {
		yield return new WaitForSeconds (2);
		// BUSY stays set while the alert is open and is cleared in Response.
		GameData.BUSY = true;
		EtceteraUtil.alertButtonClicked += Response;
		EtceteraUtil.showAlert (
			"Nice Job!".Localize (), 
			"Ready to Play?".Localize (), 
			"Yes".Localize (), 
			"Not Yet".Localize ()
		);
	}

	private void Response (string response) {
		// Unsubscribing stops later alerts from calling this handler again.
		EtceteraUtil.alertButtonClicked -= Response;
		GameData.BUSY = false;
		// The callback passes the button label, so the answer is checked against the localized Yes
		// text.
		if (response == "Yes".Localize ()) {
			ss.OpenScene ();
		}
	}
}
