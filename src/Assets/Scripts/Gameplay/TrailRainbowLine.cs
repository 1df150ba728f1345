/*
 * Keeps a trail renderer attached to a RainbowLine. Start parents a copy of trailSchematic at the
 * object's origin. Each Teleport destroys the old trail before the base jump and makes a fresh
 * copy afterwards, so no trail streak spans the jump.
 */
using UnityEngine;

public class TrailRainbowLine : RainbowLine
{
	public TrailRenderer trailSchematic;
	private TrailRenderer trail;
	
	#region Start ()
	protected override void Start () {
		trail = (TrailRenderer) Instantiate(trailSchematic);
		trail.transform.parent = transform;
		trail.transform.localPosition = Vector3.zero;
		trail.transform.localRotation = Quaternion.identity;
		base.Start();
	}
	#endregion
	
	#region Teleport ()
	protected override void Teleport () {
		trail.transform.parent = null;
		trail.autodestruct = true;
		DestroyImmediate(trail.gameObject);
		
		base.Teleport();
		
		trail = (TrailRenderer) Instantiate(trailSchematic);
		trail.transform.parent = transform;
		trail.transform.localPosition = Vector3.zero;
		trail.transform.localRotation = Quaternion.identity;
	}
	#endregion
}
