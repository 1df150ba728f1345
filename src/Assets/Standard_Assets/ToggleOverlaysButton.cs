/*
 * Flips the shared Overlays.OVERLAYS_ON flag on click, stores it in PlayerPrefs as 1 or 0, and
 * keeps the label in step.
 */
using UnityEngine;

public class ToggleOverlaysButton : ButtonSelected
{
	private const string OVERLAY_ON = "Overlay\nOn";
	private const string OVERLAY_OFF = "Overlay\nOff";
	
	public GUIText displayedText;
	
	protected override void Update () {
		if (Overlays.OVERLAYS_ON) {
			// The text is set only when it differs.
			if (displayedText.text != OVERLAY_ON)
				displayedText.text = OVERLAY_ON;
		} else if (displayedText.text != OVERLAY_OFF)
			displayedText.text = OVERLAY_OFF;
		
		base.Update();
	}
	
	protected override void ButtonClicked () {
		Overlays.OVERLAYS_ON = !Overlays.OVERLAYS_ON;
		PlayerPrefs.SetInt("Overlays", Overlays.OVERLAYS_ON ? 1 : 0);
		PlayerPrefs.Save();
	}
}
