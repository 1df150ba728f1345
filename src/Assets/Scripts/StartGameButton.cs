/*
 * On click, starts the main game directly for the full game or tilt input. Otherwise it shows an
 * alert offering Play Game or Free Fly and waits for the answer.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartGameButton : ButtonSelected {
	
	private const string LEARN_CONTROLS = "Free Fly";
	private const string PLAY_GAME = "Play Game";
	
	public string tutorialModeSceneName = "Tutorial";
	public string mainGameSceneName = "Main Game";
	
	private StartScene startScene;
	
	protected override void Start () {
		startScene = GetComponent<StartScene>();
		base.Start();
	}
	
	private bool ask;
	
	override protected void ButtonClicked()
	{
		string inputMode = PlayerPrefs.GetString("Input", "Accelerometer");
		if(GameData.FULL_GAME || inputMode == "Accelerometer"){
			startScene.sceneName = mainGameSceneName;
			startScene.OpenScene();
		}else{
			ask = false;
			// The handler removes itself when it first runs, so only one answer is handled per
			// alert.
			EtceteraUtil.alertButtonClicked += PlayModeResponse;
			EtceteraUtil.showAlert(PlayerRotate.GetInputMode(inputMode) + " Mode", "This mode is only playable in \"Free Fly\" in the Free version. \"Play Game\" will switch to Tilt Mode.", PLAY_GAME, LEARN_CONTROLS);
		}
	}
	
	private void PlayModeResponse(string response)
	{
		EtceteraUtil.alertButtonClicked -= PlayModeResponse;
		string flurryKey = "First Play Advice";
		Dictionary<string, string> flurryParams = new Dictionary<string, string>(){ {"response", response} };
		FlurryUtil.logEvent(flurryKey, flurryParams, false);
		// The choice is logged, then Free Fly opens the tutorial scene and any other answer opens
		// the main game.
		if(response == LEARN_CONTROLS){
			if(ask)
				RingsText.SHOULD_ASK = true;
			startScene.sceneName = tutorialModeSceneName;
			startScene.OpenScene();
		}else{
			startScene.sceneName = mainGameSceneName;
			startScene.OpenScene();
		}
	}
}
