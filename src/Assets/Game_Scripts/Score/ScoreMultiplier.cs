/*
 * Resets AffectScore.MULTIPLIER to 1 on start, then starts an unlimited ring multiplier once the
 * score reaches 5000.
 */
using UnityEngine;

public class ScoreMultiplier : MonoBehaviour {
	public static bool NEW_MULTIPLIER = false;

	private void Start () {
		AffectScore.MULTIPLIER = 1;
	}

	private void Update () {
		if (AffectScore.MULTIPLIER != 1) {
			return;
		}

		if (Player.Score >= 5000) {
			DisplayMultiplier ();
		}
	}

	private void DisplayMultiplier () {
		RingController.ActivateMultiplier (float.MaxValue);
	}
}
