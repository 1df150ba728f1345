/*
 * Shows demoText or nonDemoText, depending on the full-game flag.
 */
using UnityEngine;

public class DemoText : MonoBehaviour {
	
	public string demoText, nonDemoText;
	
	void Start () {
		if(GameData.FULL_GAME) {
			guiText.text = nonDemoText;
		} else {
			guiText.text = demoText;
		}
	}
}
