/*
 * Moves this object forward at a steady speed while it tumbles at random, keeping it loosely near
 * toFollow. Each frame it measures the squared distance to the target: past sqrdTeleportDistance
 * it jumps ahead of the target, past maxSqrdDistance it turns back toward it, and otherwise it
 * wanders. Start caches the unsquared distance that Teleport uses.
 */
using UnityEngine;

public class RainbowLine : MonoBehaviour {
	public float maxSqrdDistance = 10000.0f;
	public float sqrdTeleportDistance = 20000.0f;
	public Transform toFollow;
	private float maxDistance;
	public float speed = 100.0f;
	public float minRotationSpeed = 30.0f;
	public float maxRotationSpeed = 30.0f;
	
	private Vector3 dRotation;

	// Use this for initialization
	protected virtual void Start () {
		// With the default of 10000 this gives 100, the distance ahead of the target that Teleport
		// places the object.
		maxDistance = Mathf.Sqrt (maxSqrdDistance);
		transform.eulerAngles = new Vector3 (
			Random.Range (0, 360), 
			Random.Range (0, 360), 
			Random.Range (0, 360)
		);
	}
	
	// Update is called once per frame
	void Update () {
		float sqrdMagnitude = Vector3.SqrMagnitude (transform.position - toFollow.position);
		// The larger teleport threshold has to be tested first, or every far object would only
		// steer back.
		if (sqrdMagnitude > sqrdTeleportDistance) {
			Teleport ();
		} else if (sqrdMagnitude > maxSqrdDistance) {
			// Using deltaTime as the blend factor turns the object a small share of the way toward
			// the target each frame.
			transform.rotation = Quaternion.Lerp (
				transform.rotation, 
				Quaternion.LookRotation (toFollow.position - transform.position), 
				Time.deltaTime
			);
		}
		
		// The integer Range excludes 60, so this is a 1 in 60 chance per frame.
		if (Random.Range (0, 60) == 0) {
			dRotation = new Vector3 (
				Random.Range (-1.0f, 1.0f), 
				Random.Range (-1.0f, 1.0f), 
				Random.Range (-1.0f, 1.0f)
			);
			dRotation.Normalize ();
			dRotation *= Random.Range (minRotationSpeed, maxRotationSpeed);
		}
		
		transform.Rotate (Time.deltaTime * dRotation);
		// The object moves along its own z axis, so its current rotation sets its heading.
		transform.Translate (0, 0, Time.deltaTime * speed);
	}
	
	protected virtual void Teleport () {
		// The integer offsets run from -300 to 299 on each axis.
		transform.position = maxDistance * toFollow.forward + toFollow.position + new Vector3 (
			Random.Range (-300, 300), 
			Random.Range (-300, 300), 
			Random.Range (-300, 300)
		);
		transform.eulerAngles = new Vector3 (
			Random.Range (0, 360), 
			Random.Range (0, 360), 
			Random.Range (0, 360)
		);
	}
}
