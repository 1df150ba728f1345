/*
 * Base for collectible rings: collection happens when a layer-8 collider enters the trigger, or
 * when the ring is destroyed while magnetized and not yet collected, and then plays shared
 * effects, an optional clip and the subclass's Collected hook.
 */
using UnityEngine;

public abstract class RingCollected : MonoBehaviour {
	public AudioClip clip;
	private bool entered;

	private void OnDestroy () {
		Ring ring = GetComponent<Ring> ();
		if (ring.Magnetized && !ring.Collected) {
			Collect ();
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == 8 && !entered) {
			Collect ();
		}
	}

	private void Collect () {
		// Set before anything else so a second trigger entry on this ring does not collect it
		// again.
		entered = true;

		MagicMovement.ExecuteSpin ();
		PitchLightColorSaturation.ExecuteScoreEffect ();

		if (clip != null) {
			MusicController.Play (clip);
		}

		Collected ();
	}

	protected abstract void Collected ();
}
