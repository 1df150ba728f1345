/*
 * Steers the camera along tunnel nodes found by HitWall. While the player has control nothing
 * changes until death, when control is dropped and the camera eases toward the nearest back node
 * while turning to face two nodes ahead. Without control it looks two nodes ahead and then turns
 * toward the fifth node ahead.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	public DynamicTunnel dynamicTunnel;
	public PlayerRotate playerRotation;
	private HitWall hitWall;

	private void Start () {
		hitWall = GetComponent<HitWall> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (playerRotation.HaveControl) {
			if (Player.currentPlayerState != PlayerState.Dead) {
				playerRotation.HaveControl = true;
			} else {
				playerRotation.HaveControl = false;
				Vector3 lookAt = hitWall.closestBackNode.nextNode.nextNode.position;
				Quaternion newRot = Quaternion.LookRotation ((lookAt - transform.position), Vector3.up);
				// Slerp and Lerp by deltaTime cover part of the remaining gap each frame, so the
				// motion slows as it nears the node.
				transform.rotation = Quaternion.Slerp (transform.rotation, newRot, Time.deltaTime);
				
				Vector3 currentPos = transform.position;
				currentPos.x = Mathf.Lerp (currentPos.x, hitWall.closestBackNode.position.x, Time.deltaTime);
				currentPos.y = Mathf.Lerp (currentPos.y, hitWall.closestBackNode.position.y, Time.deltaTime);
				currentPos.z = Mathf.Lerp (currentPos.z, hitWall.closestBackNode.position.z, Time.deltaTime);
				transform.position = currentPos;
			}
		} else {
			transform.LookAt (hitWall.closestBackNode.nextNode.nextNode.position);
			Vector3 lookAt = hitWall.closestBackNode.nextNode.nextNode.nextNode.nextNode.nextNode.position;
			Quaternion newRot = Quaternion.LookRotation ((lookAt - transform.position), Vector3.up);
			
			// 15x deltaTime turns quickly toward the far node after LookAt set the near one,
			// smoothing direction changes.
			transform.rotation = Quaternion.Slerp (transform.rotation, newRot, 15.0f * Time.deltaTime);
		}
	}
}
