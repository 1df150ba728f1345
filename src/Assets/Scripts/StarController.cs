/*
 * Each LateUpdate, even in edit mode, sets local z to scale times movement speed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StarController : MonoBehaviour {
	
	public float scale = 3;
	public Movement movement;
	void LateUpdate () {
		Vector3 temp = transform.localPosition;
		temp.z = scale * movement.speed;
		transform.localPosition = temp;
	}
}
