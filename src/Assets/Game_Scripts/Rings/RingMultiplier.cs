/*
 * Multiplier ring: when collected, shows a message and doubles the score for its duration.
 */
using UnityEngine;

public class RingMultiplier : RingEffects {
	protected override void Collected () {
		DisplayText3D.Show ("x2 Multiplier!");
		RingController.ActivateMultiplier (timeToLast);
	}
}
