/*
 * Disables this object's SaveButton and darkens its texture on devices without a gyroscope.
 */
using UnityEngine;

public class CheckGyroscope : MonoBehaviour {
	
	private static Color unusableColor = new Color(0.0f, 0.0f, 0.0f, 0.25f);
	
	void Awake () {
		if(!SystemInfo.supportsGyroscope) {
			GetComponent<SaveButton>().enabled = false;
			guiTexture.color = unusableColor;
		}
	}
}
