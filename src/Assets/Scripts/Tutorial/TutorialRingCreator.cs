/*
 * At Start, places numRings copies of a tutorial ring, random in x and y within ±2000 and evenly
 * spaced in z.
 */
using System.Collections;
using UnityEngine;

public class TutorialRingCreator : MonoBehaviour
{
	public RingTutorial ringSchematic;
	public int numRings;
	
	private RingTutorial[] rings;
	
	#region Start ()
	private void Start () {
		rings = new RingTutorial[numRings];
		float boxWidth = 2000f;
		// numRings/2 is integer division; with numRings 4, z is (i - 2) * 1000, giving -2000,
		// -1000, 0 and 1000.
		for (int i = 0; i < numRings; i++)
			rings[i] = (RingTutorial) Instantiate(ringSchematic,
				new Vector3 (Random.Range(-boxWidth, boxWidth),
						     Random.Range(-boxWidth, boxWidth),
						     (i - numRings/2) * 2 * boxWidth / numRings),
				Quaternion.identity
			);			
	}
	#endregion

	private void Update () {
	}
	
	#region Visible Ring Avoider Thing IEnumerator
	/// <summary>
	/// Waits 2.5 s, then until the renderer is off screen, before reactivating the object.
	/// </summary>
	private IEnumerator EnableAgain (GameObject go) {
		Debug.Log("enabling " + Time.time);
		yield return new WaitForSeconds(2.5f);
		while (go.renderer.isVisible) {
			yield return null;
		}
		go.SetActive(true);
	}
	#endregion
}
