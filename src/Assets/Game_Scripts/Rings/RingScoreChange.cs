/*
 * Shows the latest score change with a prefix: "x" and the multiplier while a new multiplier is
 * announced, "+" for a positive change, and nothing otherwise. The static value is reset once the
 * base display time has passed.
 */
using UnityEngine;
using System.Collections;

public class RingScoreChange : DisplayChange {
	private static int scoreChange;
	public static int ScoreChange {
		get {
			return scoreChange;
		}
		set {
			scoreChange = value;
		}
	}

	protected override void Start () {
		scoreChange = 0;
		base.Start ();
	}

	protected override void Update () {
		if (ScoreMultiplier.NEW_MULTIPLIER) {
			if (preAppended != "x") {
				// The coroutine sets the prefix to "x" before its first yield, so it starts once
				// per new multiplier.
				StartCoroutine (SetPreAppended ());
			}
		} else if (scoreChange <= 0) {
			if (preAppended != string.Empty) {
				preAppended = string.Empty;
			}
		} else if (!ScoreMultiplier.NEW_MULTIPLIER && preAppended != "+") {
			preAppended = "+";
		}
		
		val = scoreChange;
		base.Update ();

		// After the display time the value drops back to 0 so the next change starts fresh.
		if (elapsedTime > timeDisplayedWithChange) {
			scoreChange = 0;
			val = 0;
			prevVal = 0;
		}
	}
	
	private IEnumerator SetPreAppended () {
		scoreChange = AffectScore.MULTIPLIER;
		preAppended = "x";
		yield return new WaitForSeconds (timeDisplayedWithChange);
		ScoreMultiplier.NEW_MULTIPLIER = false;
	}
}
