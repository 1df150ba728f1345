/*
 * Drifts the attached light's color, with each channel moving at a random fixed rate chosen in
 * Start and reversing direction when it reaches 0 or 1.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {

	public float maxChange = 0.1f;
	
	float[] change = new float[3];
	
	void Start () {
		for(int i = 0; i < change.Length; i++) {
			// Rates are per second, between -maxChange and maxChange.
			change[i] = Random.Range(-maxChange, maxChange);
		}
	}
	
	void Update () {
		Color color = light.color;
		
		color.r += Time.deltaTime * change[0];
		if(color.r <= 0.0f || color.r >= 1.0f) {
			change[0] = -change[0];
		}
		
		color.g += Time.deltaTime * change[1];
		if(color.g <= 0.0f || color.g >= 1.0f) {
			change[1] = -change[1];
		}
		
		color.b += Time.deltaTime * change[2];
		if(color.b <= 0.0f || color.b >= 1.0f) {
			change[2] = -change[2];
		}
		
		light.color = color;
	}
}
