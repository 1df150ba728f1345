/*
 * Starts a regular game. On a first-ever play, when both PlayerPrefs keys are still 0, the button
 * is moved and narrowed and the listed objects are hidden. A click in that case also sets
 * RingsText.SHOULD_ASK and stores FirstTime as 1.
 */
using UnityEngine;

public class TutorialGameButton : StartSceneButton
{
	public GameObject[] deactivateOnFirstPlay;
	bool firstPlayEver;

	private void OnEnable () {
		firstPlayEver = PlayerPrefs.GetInt("First Play", 0) == 0
			&& PlayerPrefs.GetInt("FirstTime", 0) == 0;
		
		if (firstPlayEver) {
			Vector3 position = transform.localPosition;
			position.x = 0.734375f;
			transform.localPosition = position;
			position = transform.localScale;
			position.x = 0.3f;
			transform.localScale = position;
			for (int i = 0; i < deactivateOnFirstPlay.Length; i++)
				deactivateOnFirstPlay[i].SetActive(false);
		}
	}

	protected override void ButtonClicked () {
		if (firstPlayEver) {
			RingsText.SHOULD_ASK = true;
			PlayerPrefs.SetInt("FirstTime", 1);
		}
		
		GameData.CurrentGameType = GameType.Regular;
		base.ButtonClicked();
	}
}
