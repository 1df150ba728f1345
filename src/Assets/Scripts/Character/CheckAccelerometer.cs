/*
 * Disables this object's SaveButton and darkens its texture on devices without an accelerometer.
 */
using UnityEngine;

public class CheckAccelerometer : MonoBehaviour {
	
	private static Color unusableColor = new Color(0.0f, 0.0f, 0.0f, 0.25f);
	
	void Awake () {
		if(!SystemInfo.supportsAccelerometer) {
			GetComponent<SaveButton>().enabled = false;
			guiTexture.color = unusableColor;
		}
	}
}
