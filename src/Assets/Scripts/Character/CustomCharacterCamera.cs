/*
 * Eases the camera toward show while the MoveToPosition target is moveWhenActive and toward hide
 * otherwise, covering about 5 times deltaTime of the gap each frame.
 */
using UnityEngine;

public class CustomCharacterCamera : MonoBehaviour {
	
	public MoveToPosition moveTo;
	public Transform moveWhenActive;
	
	public Vector3 show, hide;
	
	void Start () {
		transform.localPosition = hide;
	}
	
	void Update () {
		if(moveTo.moveTo.Equals(moveWhenActive)) {
			transform.localPosition = Vector3.Lerp(transform.localPosition, show, 5.0f * Time.deltaTime);
		} else {
			transform.localPosition = Vector3.Lerp(transform.localPosition, hide, 5.0f * Time.deltaTime);
		}
	}
}
