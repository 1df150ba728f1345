/*
 * Runs in edit mode too. Keeps a tutorial object within 2000 units of the main camera on each axis
 * by moving it 4000 units toward the camera, then turns it to face away from the camera.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RingTutorial : MonoBehaviour {
	public const float MAX_COMPONENT_DIFFERENCE = 2000;
	public int[] initialPos = new int[3];

	// Use this for initialization
	void Start () {
		Vector3 pos = transform.position;
		initialPos [0] = (int) pos.x;
		initialPos [1] = (int) pos.y;
		initialPos [2] = (int) pos.z;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		Vector3 pos = Camera.main.transform.position;
		
		Vector3 myDelta = Vector3.zero;
		// Example: object x 2500 and camera x 0 gives 2500 - 2000 > 0, so x moves to -1500.
		if (transform.position.x - MAX_COMPONENT_DIFFERENCE > pos.x) {
			myDelta.x = -4000;
		} else if (transform.position.x + MAX_COMPONENT_DIFFERENCE < pos.x) {
			myDelta.x = 4000;
		}
		
		if (transform.position.y - MAX_COMPONENT_DIFFERENCE > pos.y) {
			myDelta.y = -4000;
		} else if (transform.position.y + MAX_COMPONENT_DIFFERENCE < pos.y) {
			myDelta.y = 4000;
		}
		
		if (transform.position.z - MAX_COMPONENT_DIFFERENCE > pos.z) {
			myDelta.z = -4000;
		} else if (transform.position.z + MAX_COMPONENT_DIFFERENCE < pos.z) {
			myDelta.z = 4000;
		}
		
		transform.position += myDelta;
		// The point 2p - c lies on the line from the camera through the object, so its forward
		// axis points away from the camera.
		transform.LookAt (2 * transform.position - Camera.main.transform.position);
	}
}
