/*
 * Lets a touch drag spin the object. After timeToWait seconds without a touch, it eases back to a
 * reference rotation, which itself keeps turning by angularSpeed around axis. Touches are
 * normalised to 0–1 screen space and checked against the first two touchAreas entries, so that
 * array needs at least two entries.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Vector3 axis;
	public float angularSpeed;
	public Rect touchArea = new Rect(.3f, .8f, 0.4f, 0.5f);
	public float timeToWait = 5f;

	public Rect[] touchAreas;
	/// <summary>
	/// (-1, -1) marks that no touch was seen last frame, so the first frame of a drag produces no
	/// velocity jump.
	/// </summary>
	private Vector2 prevScreenPos = -Vector2.one;	
	private Vector2 rotateVelocity;
	private Quaternion originalAngle;
	
	private float untouchedDT;

	void Start()
	{
		originalAngle = transform.rotation;
		// untouchedDT starts at timeToWait, so the object begins in the automatic return-and-spin
		// mode.
		untouchedDT = timeToWait;
	}

	void OnEnable(){
		transform.rotation = originalAngle;
	}
	
	void Update()
	{
		if (Input.touchCount > 0 && Input.touches[0].phase != TouchPhase.Canceled && Input.touches[0].phase != TouchPhase.Ended) {
			Vector2 screenPos = Input.touches[0].position;
			screenPos.x /= Screen.width;
			screenPos.y /= Screen.height;
			
			if (touchAreas[0].Contains(screenPos) || touchAreas[1].Contains(screenPos)) {
				untouchedDT = 0;
				if (prevScreenPos != -Vector2.one) {
					rotateVelocity = screenPos - prevScreenPos;
				}
			}
			
			prevScreenPos = screenPos;
		}
		else{
			untouchedDT += Time.deltaTime;
			prevScreenPos = -Vector2.one;
		}
		
		originalAngle *= Quaternion.AngleAxis(Time.deltaTime * angularSpeed, axis);

		if (untouchedDT < timeToWait) {
			transform.RotateAround(Vector3.down, 10f * rotateVelocity.x);
			transform.RotateAround(Vector3.right, 10f * rotateVelocity.y);
			
			// The drag velocity decays each frame, so the spin slows to a stop after the finger
			// lifts.
			rotateVelocity = Vector2.Lerp(rotateVelocity, Vector2.zero, 5f * Time.deltaTime);
		}
		else {
			rotateVelocity = Vector2.zero;
			// The reference angle advances every frame even during a drag, so the object returns
			// to wherever the automatic spin has reached by then.
			transform.rotation = Quaternion.Lerp(transform.rotation, originalAngle, 5f*Time.deltaTime);
		}
	}

	void SpecialRotate(Vector2 inputVelocity){}
}
