/*
 * Pattern button that saves its value only when it is usable: the game must be full, and patterns
 * listed in tunnelAchievements need their achievement. Start works out the achieved flag before
 * base setup; unusable buttons get unavailable colours and an alert when clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveAchievedButton : SaveButton {
	/// <summary>
	/// Maps pattern to the achievement id passed to GameCenter.Achieved, also shown as the points
	/// needed.
	/// </summary>
	public static Dictionary <string, string> tunnelAchievements = 
		new Dictionary<string, string> {
			{ "Horizontal", "1000" }, 
			{ "Vertical", "2000" }, 
			{ "Spiral", "3000" },
			{ "Circle", "4000" },
			{ "Sin", "5000" },
			{ "AngledSin", "7000" },
			{ "Flower", "10000" },
			{ "MagicCircle", "12500" },
			{ "MagicSin" , "15000"}
	};

	public bool achieved = false;
	protected override void Start () {
		string achievement;
		if (tunnelAchievements.TryGetValue (saveValue, 
			out achievement)) {
			achieved = GameCenter.Achieved (tunnelAchievements [saveValue]);
		} else {
			// Patterns not in the map count as achieved.
			achieved = true;
		}
		base.Start ();
	}
	protected override void SetColor () {
		if (!GameData.FULL_GAME || !achieved) {
			if (selected) {
				guiTexture.color = UNAVAILABLE_SELECTED_COLOR;
			} else {
				guiTexture.color = UNAVAILABLE_DESELECTED_COLOR;
			}
		} else {
			base.SetColor ();
		}
	}

	protected override void ButtonClicked () {
		// The full-game check comes first, so free players see that alert rather than the points
		// needed.
		if (!GameData.FULL_GAME) {
			EtceteraUtil.showAlert (
				"Not Full Game".Localize (), 
				"This pattern is only available in the full version.", 
				"Ok");
		} else if (!achieved) {
			string value = tunnelAchievements [saveValue];
			EtceteraUtil.showAlert (
				"Points Needed".Localize (value), 
				"Unlock At Points".Localize (value), 
				"It will be soon!".Localize ());
		} else {
			base.ButtonClicked ();
		}
	}
}
