/*
 * Shows a rotating, flickering yellow field only while the ring magnet is active. It blinks faster
 * and faster during the magnet's last three seconds and hides once the magnet ends.
 */
using UnityEngine;

public class ElectricField : MonoBehaviour
{
	private MeshRenderer meshRenderer;
	
	void Start()
	{
		meshRenderer = GetComponent<MeshRenderer>();
		meshRenderer.enabled = false;
	}
	
	void Update()
	{
		if (RingController.MagnetActive)
		{
			transform.Rotate(new Vector3(90f, 90f, 0.0f) * Time.deltaTime);
			
			// Writes to the shared material, so every renderer using it gets the random alpha
			// between 0 and 0.2.
			renderer.sharedMaterial.color = new Color(1.0f, 1.0f, 0.0f, Random.Range(0f, 0.2f));
			
			float removalTime = RingController.MagnetStartTime + RingController.MAGNET_TIME - 3f;
			
			if (Time.time > removalTime)
			{
				removalTime = Time.time - removalTime;
				removalTime *= removalTime;
				
				// Visible while floor(2t²) is even, where t is seconds into the last three: t=0.5
				// shows, t=0.8 hides and t=1 shows again.
				meshRenderer.enabled = (int) (2f * removalTime) % 2 == 0;
			}
			
			else if (!meshRenderer.enabled)
				meshRenderer.enabled = true;
		}
		
		else
		{
			if (meshRenderer.enabled)
				meshRenderer.enabled = false;
		}
	}
}
