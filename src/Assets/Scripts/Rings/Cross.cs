/*
 * Handles a ring variant that sizes and places itself like Ring but moves in its own Update
 * without RingController's time scale. It can also adopt another Ring as a child before running
 * its own creation step.
 */
using UnityEngine;

public class Cross : Ring
{
	public Ring[] sideRings;
	
	public Vector3 childLocalScale = new Vector3(0.5f, 0.5f, 0.5f);
	public Vector3 childPositioning;
	
	void Update()
	{
		distance += Time.deltaTime * linearVelocity;
		// Dividing by |distance| keeps the sideways speed roughly constant whatever the radius.
		// When distance is 0 the result is infinite, and SetPosition then skips the update.
		angle += Time.deltaTime * radialVelocity / Mathf.Abs(distance);

		// On reaching either wall, the ring is clamped inside the tunnel and its linear velocity
		// is reversed so it bounces back.
		if (distance + ringRadius > tunnelRadius) {
			distance = tunnelRadius - ringRadius;
			linearVelocity = -linearVelocity;
		} else if (distance - ringRadius < -tunnelRadius) {
			distance = -tunnelRadius + ringRadius;
			linearVelocity = -linearVelocity;
		}
		
		SetPosition();
	}
	
	void SetPosition()
	{
		// The position stays unchanged until forward has been assigned (it is non-zero) and the
		// angle is finite.
		if (forward != Matrix4x4.zero && !float.IsInfinity(angle))
			transform.position = forward.MultiplyPoint (distance * new Vector3(Mathf.Cos(angle), Mathf.Sin(angle)));
	}
	
	public void CreateItem(Ring addItem, Transform tunnelTransform, float tunnelRadius)
	{
		Ring[] buffer = GetComponentsInChildren<Ring>();
		Ring[] newBuffer = new Ring[buffer.Length + 1];
		for (int i = 0; i < buffer.Length; i++) {
			newBuffer[i] = buffer[i];
		}
		newBuffer[buffer.Length] = addItem;
		
		// The added ring is reparented under this one, with the configured local offset and scale
		// and no rotation of its own. The cross is then created as normal.
		addItem.transform.parent = transform; 
		addItem.transform.localPosition = childPositioning;
		addItem.transform.localScale = childLocalScale;
		addItem.transform.rotation = Quaternion.identity;
		
		CreateItem(tunnelTransform, tunnelRadius);
	}

	public override void CreateItem(Transform tunnelTransform, float tunnelRadius)
	{
		base.CreateItem(tunnelTransform, tunnelRadius);

		// The ring is twice the usual size. For example, tunnelRadius 10 gives ringRadius 4 to 8,
		// and the scale is halved to 2 to 4.
		ringRadius = 2f * tunnelRadius * Random.Range(Ring.minRadius, Ring.maxRadius);
		transform.localScale = 1f/2f * new Vector3(ringRadius, ringRadius, 1);
		angle = Random.Range(-Mathf.PI, Mathf.PI);
		distance = Random.Range(0, tunnelRadius - ringRadius);

		SetPosition();
		transform.localRotation = tunnelTransform.rotation;
	}
}
