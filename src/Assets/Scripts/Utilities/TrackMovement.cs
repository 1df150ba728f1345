/*
 * Slides a marker along one axis in proportion to the player's rotation rate over MaxDRotation,
 * within offset ± width/2. While the player is dead the target returns to offset.
 */
using UnityEngine;

public class TrackMovement : MonoBehaviour 
{
	public PlayerRotate playerRotate;
	public float width;
	public bool horizontal;
	public float offset = 0.5f;

	#region Update()
	private void Update () {
		Vector3 currentPosition = transform.localPosition;
		float maxDRotation = playerRotate.MaxDRotation;
		Vector3 dRotation = playerRotate.dRotation;
		
		if (Player.currentPlayerState == PlayerState.Dead) {
			dRotation.x = 0;
			dRotation.y = 0;
		}
		
		bool shouldTranslate = false;
		if (horizontal) {
			// The ease factor is 2 * deltaTime capped at 0.08; a dRotation.y of maxDRotation
			// targets offset + width/2.
			currentPosition.x = Mathf.Lerp(currentPosition.x, offset + 0.5f * width * Mathf.Clamp(dRotation.y, -maxDRotation, maxDRotation) / maxDRotation, Mathf.Clamp(2 * Time.deltaTime, 0f, 0.08f));
			// Outside (-10, 10) both the clamp and the write are skipped.
			shouldTranslate = -10 < currentPosition.x && currentPosition.x < 10;
			
			if (shouldTranslate)
				currentPosition.x = Mathf.Clamp(currentPosition.x, offset - 0.5f * width, offset + 0.5f * width);
		} else {
			// The vertical axis negates dRotation.x, so positive rotation moves the marker down.
			currentPosition.y = Mathf.Lerp(currentPosition.y, offset - 0.5f * width * Mathf.Clamp(dRotation.x, -maxDRotation, maxDRotation) / maxDRotation, Mathf.Clamp(2 * Time.deltaTime, 0f, 0.08f));
			shouldTranslate = -10 < currentPosition.y && currentPosition.y < 10;
			
			if (shouldTranslate)
				currentPosition.y = Mathf.Clamp(currentPosition.y, offset - 0.5f * width, offset + 0.5f * width);
		}
		
		if (shouldTranslate)
			transform.localPosition = currentPosition;
	}
	#endregion
}
