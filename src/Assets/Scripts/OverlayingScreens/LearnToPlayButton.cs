/*
 * Sets the tutorial flag first, so it is in place before the base click behavior runs.
 */
using UnityEngine;

public class LearnToPlayButton : StartSceneButton {
	
	protected override void ButtonClicked(){
		GameData.PLAY_TUTORIAL = true;
		base.ButtonClicked();
	}
	
}
