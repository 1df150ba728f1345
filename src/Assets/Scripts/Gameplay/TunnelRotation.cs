/*
 * Aims the object along the tunnel using the nodes that follow HitWall's closest back node. The
 * player state is checked only while the player has control; whenever control is off, the object
 * looks down the node chain each frame.
 */
using UnityEngine;

public class TunnelRotation : MonoBehaviour 
{
	public DynamicTunnel dynamicTunnel;
	public PlayerRotate playerRotation;
	private HitWall hitWall;
	
	private void Start () {
		hitWall = GetComponent<HitWall>();
	}
	
	#region Update ()
	private void Update () {
		if (playerRotation.HaveControl) {
			if (Player.currentPlayerState == PlayerState.Dead) {
				playerRotation.HaveControl = false;
				// This branch runs once, on the frame death is seen; clearing HaveControl sends
				// later frames to the else branch, so this position and rotation ease is a single
				// step.
				Vector3 rotatePoint = hitWall.closestBackNode.nextNode.nextNode.position;
				
				Quaternion newRotation = Quaternion.LookRotation(rotatePoint - transform.position, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime);
				
				// Interpolate position into back detected ring
				Vector3 newPos = transform.position;
				newPos.x = Mathf.Lerp(newPos.x, hitWall.closestBackNode.position.x, Time.deltaTime);
				newPos.y = Mathf.Lerp(newPos.y, hitWall.closestBackNode.position.y, Time.deltaTime);
				newPos.z = Mathf.Lerp(newPos.z, hitWall.closestBackNode.position.z, Time.deltaTime);
				transform.position = newPos;
			}
		} else {
			// Snaps to face two nodes ahead, then turns part way toward five nodes ahead so the
			// view leads into curves; at 60 fps, 15 * deltaTime covers 0.25 of the turn. Every
			// node in the chain must be non-null.
			transform.LookAt(hitWall.closestBackNode.nextNode.nextNode.position);
			Vector3 futurePosition = hitWall.closestBackNode.nextNode.nextNode
				.nextNode.nextNode.nextNode.position;
			
			Quaternion newRotation = Quaternion.LookRotation(futurePosition - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 15 * Time.deltaTime);
		}
	}
	#endregion
}
