/*
 * Writes the localized death label and numDeaths to its GUI text every frame.
 */
using UnityEngine;

public class DeathScript : MonoBehaviour {
	
	public int numDeaths;
	
	void Update () {
		guiText.text = "Deaths:".Localize() + " " + numDeaths.ToString();
	}
}
