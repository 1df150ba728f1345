/*
 * Timed ring power-ups: at Start each reads its duration from the store upgrade for ringID.
 */
using UnityEngine;

public abstract class RingEffects : RingCollected {
	protected float timeToLast;
	public string ringID;

	private void Start () {
		timeToLast = ElevenElevenStore.GetRingUpgrade (ringID);
	}
}
