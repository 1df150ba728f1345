/*
 * Places a ring target inside a tunnel and moves it each frame. It slides along a line through the
 * tunnel centre, bounces off the walls, and turns around the centre, or snaps toward a fixed axis
 * in tutorial modes. CreateItem picks the size and starting position, and Start may add motion
 * depending on the level and score. When the magnet is active and the player is close, the ring
 * leaves this path and follows the player instead.
 */
using UnityEngine;
using System.Collections;

public class Ring : Item
{
	public static float maxRadius = 0.4f;
	public static float finalMaxRadius = 0.6f;
	public static float minRadius = 0.2f;
	public static float maxLinearVelocity = 80;
	public static float maxRadialVelocity = 40;

	protected float ringRadius;
	protected float angle;
	protected float distance;
	protected float linearVelocity;
	protected float radialVelocity;

	public float RingRadius{
		get{return ringRadius;}
		set{ ringRadius = value;
			// Setting the radius also rescales the object, so the size and scale stay in step.
			transform.localScale = new Vector3(ringRadius, ringRadius, 1);
		}
	}

	public bool canBeMagnetized = false;
	private bool magnetized = false;
	public bool Magnetized{
		get{ return magnetized; }
	}

	protected virtual void Start()
	{
		bool isTitle = Application.loadedLevelName == "Title";
		if (isTitle || (SectionedTunnel.IsTutorial == SpawnType.Any && Player.Score > 5000)) {
			// The integer Random.Range excludes 3, so rand is 0, 1 or 2. A value of 1 enables
			// linear motion and 2 enables radial motion, so a ring never gets both.
			int rand = Random.Range(0, 3);
			if ((rand & 0x1) == 0x1) {
				linearVelocity = Random.Range(-maxLinearVelocity, maxLinearVelocity);
			}
			
			if (isTitle || (Player.Score > 7000)) {
				if ((rand & 0x2) == 0x2) {
					radialVelocity = Random.Range(-maxRadialVelocity, maxRadialVelocity);
				}
			}
		}
	}
	
	void Update(){
		if (canBeMagnetized) {
			if (!magnetized) {
				if (RingController.MagnetActive) {
					if (Vector3.Distance(transform.position, Player.mainTrans.position) < 500f) {
						// StartCoroutine runs MagnetUpdate up to its first yield at once, which
						// sets magnetized. After that, Update does nothing more for this ring.
						StartCoroutine(MagnetUpdate());
					}
					else{
						NormalUpdate();
					}
				}
				else{
					NormalUpdate();
				}
			}
		}
		else{
			NormalUpdate();
		}
	}
	
	/// <summary>
	/// The ring is parented to the player and eased toward the player's origin until Collected.
	/// After that it drifts 50 units behind the player indefinitely.
	/// </summary>
	IEnumerator MagnetUpdate(){
		magnetized = true;
		transform.parent = Player.mainTrans;
		while (!Collected) {
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0,0,0), 5f*Time.deltaTime);
			yield return null;
		}
		while (true) {
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0,0,-50f), 5f*Time.deltaTime);
			yield return null;
		}
	}
	
	void NormalUpdate(){
		// RingController.RingTimeScale scales ring movement, but the tutorial angle easing still
		// uses the unscaled frame time.
		float dT = RingController.RingTimeScale * Time.deltaTime;
		distance += dT * linearVelocity;
		
		if (SectionedTunnel.IsTutorial == SpawnType.Any) {
			angle += dT * radialVelocity / Mathf.Abs (distance);
		}
		else
		{
			// In Horizontal mode the angle eases to 0, and otherwise to π/2, matching the angles
			// CreateItem uses for those modes.
			angle = Mathf.Lerp(angle, SectionedTunnel.IsTutorial == SpawnType.Horizontal ? 0 : Mathf.PI/2f, 5f*Time.deltaTime);
		}
		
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
		if (forward != Matrix4x4.zero && !float.IsInfinity(angle)) {
			transform.position = forward.MultiplyPoint
							(distance * new Vector3(Mathf.Cos(angle), Mathf.Sin(angle)));
		}
	}

	public override void CreateItem(Transform tunnelTransform, float tunnelRadius)
	{
		base.CreateItem(tunnelTransform, tunnelRadius);
		
		// Mathf.Lerp clamps its fraction, so scores up to 15000 cap the size at 0.4. A score of
		// 22500 gives 0.5, and 30000 or more gives 0.6.
		float radMax = Mathf.Lerp(maxRadius, finalMaxRadius, (Player.Score - 15000) / 15000f);
		ringRadius = tunnelRadius * Random.Range(minRadius, radMax);
		transform.localScale = new Vector3(ringRadius, ringRadius, 1);
		
		// A margin of 1.5 ring radii keeps the ring away from the wall. For example, tunnelRadius
		// 10 and ringRadius 3 give distance within ±5.5.
		float maxDistance = tunnelRadius - 1.5f * ringRadius;
		distance = Random.Range(-maxDistance, maxDistance);
		
		switch (SectionedTunnel.IsTutorial) {
		case SpawnType.Vertical:
			angle = Mathf.PI/2f;
			break;
		case SpawnType.Horizontal:
			angle = 0;
			break;
		default:
			angle = Random.Range(-Mathf.PI, Mathf.PI);
			break;
		}

		SetPosition();
		transform.localRotation = tunnelTransform.rotation;
	}
}
