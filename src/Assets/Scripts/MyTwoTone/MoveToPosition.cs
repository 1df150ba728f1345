/*
 * Slides this object so that the target ends up centered, by moving it to the negated
 * localPosition of moveTo. SetMoveTo starts a transition timed with real time since startup, so it
 * still animates while Time.timeScale is 0. Halfway through, the previous target is deactivated
 * and the new one activated. When idle, Update pins the object to the current target every frame,
 * so moveTo must not be null.
 */
using UnityEngine;

public class MoveToPosition : MonoBehaviour {
	public Transform moveTo;
	public bool moving = false;
	public float translateTime = 2f;
	public float power = 0.7f;
	private float lerpStartTime;
	private Vector3 positionStart;
	private Transform prevMoveTo;
	
	public void SetMoveTo(Transform value){
		// Passing the current target again is ignored, so the timer isn't restarted in the middle
		// of a move.
		if(moveTo != value){
			moving = true;
			lerpStartTime = Time.realtimeSinceStartup;
			positionStart = transform.position;
			prevMoveTo = moveTo;
			moveTo = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		lerpStartTime = Time.realtimeSinceStartup;
		positionStart = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(moving){
			float elapsedTransition = Time.realtimeSinceStartup - lerpStartTime;
			if(elapsedTransition < translateTime){
				transform.position = SinInterpolation(positionStart, -moveTo.localPosition, elapsedTransition/translateTime);
				//half way, set the active state
				if(prevMoveTo != null && (prevMoveTo.gameObject.activeSelf && elapsedTransition > .5f*translateTime)){
					prevMoveTo.gameObject.SetActive(false);
					moveTo.gameObject.SetActive(true);
				}
			}
			else{
				// Covers a frame that jumps past the halfway point straight to the end, so the
				// swap of active targets still happens.
				if(prevMoveTo != null && prevMoveTo.gameObject.activeSelf){
					prevMoveTo.gameObject.SetActive(false);
					moveTo.gameObject.SetActive(true);
				}
				moving = false;
			}
		}
		else{
			transform.position = -moveTo.localPosition;
		}
	}
	
	Vector3 SinInterpolation(Vector3 start, Vector3 end, float time){
		if(time < 0){
			//mainly because it will just return an array cast as NaN
			return start;
		}
		if(time >= 1){
			return end;
		}
		// The eased ratio runs from 0 at time 0 to 1 at time 1. At time 0.5 the sine is 0, giving
		// 0.5^0.7 ≈ 0.616, so a power below 1 moves the object ahead of a plain sine ease.
		float ratio = Mathf.Pow((0.5f+0.5f*Mathf.Sin(Mathf.PI*(time-0.5f))), power);
		return (1-ratio)*start + (ratio)*end;
	}
}
