/*
 * Rotates an object by rotationSpeed per second, scaled by the ring time scale so freezes stop it.
 */
using UnityEngine;

public class RingRotation : MonoBehaviour {
	public Vector3 rotationSpeed;
	
	protected virtual void Update () {
		transform.Rotate (RingController.RingTimeScale * Time.deltaTime * rotationSpeed);
	}
}
