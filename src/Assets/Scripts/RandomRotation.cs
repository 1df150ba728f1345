/*
 * Gives a ring a random start angle and a randomly signed Z spin, unless OverrideRandom ran first.
 * With overrideChildren set, the chosen speed is pushed to every RandomRotation beneath it.
 */
using UnityEngine;

public class RandomRotation : RingRotation
{
	public bool overrideChildren;
	private bool randomOverridden = false;
	
	void Start()
	{
		if (!randomOverridden) {
			SetRandom();
		}
	}
	
	public void OverrideRandom(Vector3 toSet)
	{
		rotationSpeed = toSet;
		randomOverridden = true;
	}
	
	public void SetRandom()
	{
		transform.Rotate(new Vector3(0, 0, Random.Range(0, 360)));
		// Integer Random.Range(0, 2) returns 0 or 1, so the factor is -1 or +1.
		rotationSpeed = new Vector3(rotationSpeed.x, rotationSpeed.y, 2 * (Random.Range(0, 2) - 0.5f) * rotationSpeed.z);
		
		if (overrideChildren) {
			RandomRotation[] rings = GetComponentsInChildren<RandomRotation>();
			for (int i = 0; i < rings.Length; i++) {
				rings[i].OverrideRandom(rotationSpeed);
			}
		}
	}
}
