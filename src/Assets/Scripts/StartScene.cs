/*
 * Restores normal time so the one-second wait can elapse, clears FadeScreen.FadeIn, then loads the
 * Loading scene with sceneName queued.
 */
using UnityEngine;
using System.Collections;

public class StartScene : MonoBehaviour {
	
	public string sceneName;
	
	public void OpenScene()
	{
		StartCoroutine(OpenSceneCoroutine());
	}
	
	IEnumerator OpenSceneCoroutine()
	{
		Time.timeScale = 1;
		FadeScreen.FadeIn = false;
		
		yield return new WaitForSeconds(1);
		
		Loading.SCENE_TO_LOAD = sceneName;
		Application.LoadLevel("Loading");
		
		yield return 0;
	}
}
