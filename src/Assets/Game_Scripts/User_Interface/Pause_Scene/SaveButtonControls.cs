/*
 * Control-mode button that, in the free version, alerts once per instance after a changed setting
 * is saved.
 */
using UnityEngine;
using System.Collections;

public class SaveButtonControls : SaveButton {
	private bool notifiedPlayer;

	protected override void ButtonClicked () {
		if (PlayerPrefs.GetString (saveKey) != saveValue) {
			base.ButtonClicked ();
			if (!GameData.FULL_GAME && !notifiedPlayer) {
				StartCoroutine (ShowView ());
			}
		}
	}
	
	private IEnumerator ShowView () {
		// Waits one frame before showing the alert.
		yield return null;
		EtceteraUtil.showAlert ("Free Version", "This mode is only available in \"Learn the Controls.\"", "Ok");
		notifiedPlayer = true;
	}
}
