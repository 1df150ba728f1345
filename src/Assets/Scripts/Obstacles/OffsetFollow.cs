/*
 * Keeps this object at the target's position plus offset scaled by the target's x scale, and
 * destroys itself without a target or after 30 seconds.
 */
using UnityEngine;

public class OffsetFollow : MonoBehaviour {
	public Transform toFollow;
	public Vector3 offset;
	private float elapsedTime = 0;
	
	public Transform ToFollow{
		set{
			toFollow = value;
			// Snaps into place at once on assignment.
			Update();
		}
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime+=Time.deltaTime;
		if(toFollow == null || elapsedTime > 30){
			Destroy(this.gameObject);
		}
		else{
			transform.position = (toFollow.position + toFollow.transform.localScale.x*offset);
		}
	}
}
