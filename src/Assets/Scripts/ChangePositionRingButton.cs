/*
 * Registers the latest awakened instance statically, so PreviousPosition can retarget its
 * destination.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChangePositionRingButton : ChangePositionButton {
	
	public static ChangePositionRingButton ringButton;
	
	public static Transform PreviousPosition {
		set {
			ringButton.moveTo = value;
		}
	}
	
	void Awake() {
		ringButton = this;
	}
	
	void OnDestroy() {
		// Clears only when this is still the registered instance, so a newer one is kept.
		if(ringButton == this) {
			ringButton = null;
		}
	}
}
