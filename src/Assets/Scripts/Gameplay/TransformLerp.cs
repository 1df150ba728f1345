/*
 * Eases the object's local x and y toward one of localLerpPositions while keeping z. NextPosition
 * or the LerpIndex setter picks a new target, restarts the timer and waits three frames before
 * motion resumes.
 */
using UnityEngine;

public class TransformLerp : MonoBehaviour 
{
	private const byte FRAMES_TO_SKIP = 3;
	public Vector2[] localLerpPositions;
	public float lerpTime;
	
	private byte framesSkipped;
	private float startTime;
	private int lerpIndex;
	
	public int LerpIndex {
		get {
			return lerpIndex;
		} set {
			lerpIndex = value;
			startTime = Time.realtimeSinceStartup;
			framesSkipped = 0;
		}
	}
	
	private void OnEnable () {
		transform.localPosition = localLerpPositions[lerpIndex];
		startTime = Time.realtimeSinceStartup;
	}
	
	protected virtual void Update () {
		if (framesSkipped < FRAMES_TO_SKIP)
			framesSkipped++;
		else {
			Vector3 pos = transform.localPosition;
			// The factor is elapsed real time over lerpTime, applied to the current position, so
			// motion eases out; with lerpTime 2, after 0.5 s the factor is 0.25.
			pos = Vector2.Lerp(transform.localPosition, localLerpPositions[lerpIndex], (Time.realtimeSinceStartup - startTime)/lerpTime);
			pos.z = transform.localPosition.z;
			transform.localPosition = pos;
		}
	}
	
	public void NextPosition () {
		lerpIndex = (lerpIndex + 1) % localLerpPositions.Length;
		startTime = Time.realtimeSinceStartup;
		framesSkipped = 0;
	}
}
