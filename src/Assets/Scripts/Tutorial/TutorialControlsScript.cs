/*
 * Adds additionalText on a new line unless GameData.FULL_GAME is set.
 */
using UnityEngine;

public class TutorialControlsScript : MonoBehaviour
{
	public string additionalText;
	
	private void Start () {
		if (!GameData.FULL_GAME)
			guiText.text += "\n" + additionalText;
	}
}
