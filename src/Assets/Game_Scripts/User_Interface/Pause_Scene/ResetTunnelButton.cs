/*
 * Reapplies the saved tunnel material, or "Cross" by default, before the base button action.
 */
using UnityEngine;

public class ResetTunnelButton : ChangePositionButton {
	protected override void ButtonClicked () {
		RandomMaterial.ChangeMaterial (PlayerPrefs.GetString (
			"Tunnel Material",
			"Cross"
		));
		base.ButtonClicked ();
	}
}
