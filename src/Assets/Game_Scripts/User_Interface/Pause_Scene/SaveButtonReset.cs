/*
 * Saves a setting and restarts player rotation only when the value actually changes.
 */
using UnityEngine;

public class SaveButtonReset : SaveButton {
	public PlayerRotate playerRotate;

	protected override void ButtonClicked () {
		if (PlayerPrefs.GetString (saveKey) != saveValue) {
			base.ButtonClicked ();
			playerRotate.Restart ();
		}
	}
}
