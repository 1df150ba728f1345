/*
 * Sets up a segment of random width: after the base item setup, it stretches its x scale, places
 * itself at the origin mapped through forward, and copies the tunnel's rotation.
 */
using UnityEngine;

public class DeathSegment : Item
{
	public float minWidth = 10f;
	public float maxWidth = 30f;
	
	public override void CreateItem(Transform tunnelTransform, float tunnelRadius)
	{
		base.CreateItem(tunnelTransform, tunnelRadius);
		
		Vector3 tempScale = transform.localScale;
		// Random.Range with floats includes both ends, so the width falls anywhere from minWidth
		// to maxWidth.
		tempScale.x = Random.Range(minWidth, maxWidth);
		transform.localScale = tempScale;
		
		transform.position = forward.MultiplyPoint (Vector3.zero);
		transform.localRotation = tunnelTransform.rotation;
	}
}
