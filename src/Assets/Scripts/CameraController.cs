/*
 * Eases the camera's local position off its starting offset in proportion to the player's rotation
 * change, clamped to a small box.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	Vector3 initialOffset = new Vector3();
    public PlayerRotate player;
	
	void Start () {
		// Caps the fog and the far clip plane at 1500 when the fog reaches further.
		if(RenderSettings.fogEndDistance > 1500.0f) {
			RenderSettings.fogEndDistance = 1500.0f;
			Camera.main.farClipPlane = 1500.0f;
		}
        initialOffset = transform.localPosition;
	}
	
	void Update () {
        Vector3 offset = transform.localPosition - initialOffset;
        // Each frame moves a deltaTime fraction toward the target. Upward pitch is weighted 1.5
        // and downward pitch 1.0, so a dRotation.x of 1 aims y at -1.5.
        offset.x = Mathf.Lerp(offset.x, 1.0f * player.dRotation.y, Time.deltaTime);
        if (player.dRotation.x > 0.0f) {
            offset.y = Mathf.Lerp(offset.y, -1.5f * player.dRotation.x, Time.deltaTime);
        } else {
            offset.y = Mathf.Lerp(offset.y, -1.0f * player.dRotation.x, Time.deltaTime);
        }
        
        offset.x = Mathf.Clamp(offset.x, -1.0f, 1.0f);
        offset.y = Mathf.Clamp(offset.y, -1.5f, 1.0f);

        transform.localPosition = offset + initialOffset;
	}
}
