/*
 * Places a collectable at a tunnel transform's origin and rotation. On a layer 8 trigger hit it
 * marks itself collected and destroys itself one second later.
 */
using UnityEngine;

public class Item : MonoBehaviour
{	
	public Matrix4x4 forward;
	public float tunnelRadius;

	private bool collected = false;
	public bool Collected{
		get{ return collected; }
	}

	public virtual void CreateItem(Transform tunnelTransform, float tunnelRadius)
	{
		forward = tunnelTransform.localToWorldMatrix;
		this.tunnelRadius = tunnelRadius;
		
		transform.position = forward.MultiplyPoint (Vector3.zero);
		transform.localRotation = tunnelTransform.rotation;
	}

	void OnTriggerEnter(Collider other)
	{
		// The collected flag stops repeat hits within that second from counting again.
		if (other.gameObject.layer == 8 && !collected) {
			collected = true; 
			Destroy (gameObject, 1f);
		}
	}
}
