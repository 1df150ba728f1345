/*
 * Button that writes saveValue under saveKey in PlayerPrefs and shows a yellow tint while that
 * value is the stored one.
 */
using UnityEngine;

public class SaveButton : ButtonSelected {
	public string saveKey;
	public string saveValue;
	/// <summary>
	/// RGB (1, 0.86, 0), with half the alpha when not selected.
	/// </summary>
	private static Color SAVED_DESELECTED_COLOR = new Color (0xFF / (float) 0xFF, 0xDB / (float) 0xFF, 0x00 / (float) 0xFF, 0.25f);
	private static Color SAVED_SELECTED_COLOR = new Color (0xFF / (float) 0xFF, 0xDB / (float) 0xFF, 0x00 / (float) 0xFF, 0.5f);
	
	
	protected override void SetColor () {
		if (PlayerPrefs.GetString (saveKey).Equals (saveValue)) {
			if (selected) {
				guiTexture.color = SAVED_SELECTED_COLOR;
			} else {
				guiTexture.color = SAVED_DESELECTED_COLOR;
			}
		} else {
			base.SetColor ();	
		}
	}
	
	protected override void ButtonClicked () {
		// Writes only when the stored value differs.
		if (PlayerPrefs.GetString (saveKey) != saveValue) {
			PlayerPrefs.SetString (saveKey, saveValue);
		}
	}
}
