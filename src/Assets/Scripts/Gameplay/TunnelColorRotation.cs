/*
 * Briefly speeds up ring rotation when a life is gained. LifeGained sets static state shared by
 * all instances, and Update eases rotationSpeed from fastSpeed back to normalSpeed over two
 * seconds before the base rotation runs.
 */
using UnityEngine;

public class TunnelColorRotation : RingRotation
{
	private const float MAX_EFFECT_TIME = 2f;
	private static float elapsedLifeEffect;
	private static bool lifeEffect;
	public Vector3 normalSpeed;
	public Vector3 fastSpeed;

	public static void LifeGained () {
		lifeEffect = true;
		elapsedLifeEffect = 0;
	}

	private void Start () {
		lifeEffect = false;
		elapsedLifeEffect = 0;
	}

	#region Update ()
	protected override void Update () {
		if (lifeEffect) {
			elapsedLifeEffect += Time.deltaTime;

			rotationSpeed = Vector3.Lerp(fastSpeed, normalSpeed, elapsedLifeEffect/MAX_EFFECT_TIME);

			if (elapsedLifeEffect > MAX_EFFECT_TIME) {
				elapsedLifeEffect = 0;
				lifeEffect = false;
			}
		}
		base.Update();
	}
	#endregion
}
