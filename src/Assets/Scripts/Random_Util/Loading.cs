using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

//purely for the loading screen.
public class Loading : MonoBehaviour {
	public static bool STARTED = false;
	public static string SCENE_TO_LOAD = "Title";
	private AsyncOperation async;
	public GameObject[] hiddenItems; //0 = touch, 1 = gyroscope
	public GUIText displayedText;

	// Use this for initialization
	IEnumerator Start () {
		string input = PlayerPrefs.GetString("Input", "Accelerometer");
		//to show off the gyroscope, it will be shown for a few seconds when in the game. Tutorial won't show certain content anyway
		if(SCENE_TO_LOAD == "Main Game"){
			if(GameData.FULL_GAME){
				if(input == "Gyroscope" && UnityEngine.Random.Range(0,4) == 0){
					hiddenItems[1].SetActive(true);
				}
				else{
					if(input == "Touch"){
						displayedText.text = "Loading Tutorial Touch".Localize();
					}
					hiddenItems[0].SetActive(true);
				}
			}
		}
		yield return new WaitForSeconds(1);
		
		async = Resources.UnloadUnusedAssets();
		yield return async;
		GC.Collect();
		
		Dictionary<string, string> parameters = new Dictionary<string, string>(){{"Scene", SCENE_TO_LOAD},{"Mode",input}};
		FlurryUtil.logEvent("Scene", parameters, false);
		
		if(SCENE_TO_LOAD == "Main Game" || SCENE_TO_LOAD == "Tutorial"){
			parameters = new Dictionary<string, string>(){{"Mode",input}};
			FlurryUtil.logEvent("Mode", parameters, false);
		}
		
		async = Application.LoadLevelAsync(SCENE_TO_LOAD);
        yield return async;
		
		FadeScreen.InstantlyHide(1);//the fade screen is activated to been black
	}
}
