/*
 * Asks for confirmation, then zeroes every stored stat, saves preferences and refreshes the stats
 * display.
 */
using UnityEngine;

public class ResetStatsButton : ButtonSelected {
	public DisplayStats displayStats;

	protected override void ButtonClicked () {
		// Subscribes before showing the alert; ShouldReset unsubscribes first so each response is
		// handled once.
		EtceteraUtil.alertButtonClicked += ShouldReset;
		EtceteraUtil.showAlert (
			"Resetting Stats".Localize (), 
			"Are you sure?".Localize (), 
			"Yes".Localize (), 
			"No".Localize ()
		);
	}
	
	private void ShouldReset (string response) {
		EtceteraUtil.alertButtonClicked -= ShouldReset;
		// Compared with the localized label because the alert buttons are localized.
		if (response == "Yes".Localize ()) {
			GameCenter.SetData ("HighScoresTouch", 0);
			GameCenter.SetData ("HighScoresAccelerometer", 0);
			GameCenter.SetData ("HighScoresGyroscope", 0);
			GameCenter.SetData ("Ring Score", 0);
			GameCenter.SetData ("Longest Run", 0);
			GameCenter.SetData ("Time Played", 0);
			GameCenter.SetData ("Times Played", 0);
			GameCenter.SetData ("Deaths", 0);
			PlayerPrefs.Save ();
			displayStats.Reset ();
		}
	}
}
