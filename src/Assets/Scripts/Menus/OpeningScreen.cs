using UnityEngine;

public class OpeningScreen : MonoBehaviour {
	public float timeToChangeVisibility = 3f;
	public float timeVisible = 5f;
	private float elapsedTime = 0;
	private bool loading = false;
	
	void Start(){
		//we don't want to load anything until it is needed. Reduces the initial load time & keeps memory less cluttered.
		Application.backgroundLoadingPriority = ThreadPriority.Low;
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime+=Time.deltaTime;
		GUITexture gui = GetComponent<GUITexture>();
		Color currentVisibility = gui.color;
		if(elapsedTime < timeToChangeVisibility){//let's fade this shit in
			currentVisibility.a = Mathf.Lerp(0,0.5f,elapsedTime/timeToChangeVisibility);
		}
		else if(elapsedTime < timeVisible + timeToChangeVisibility){
			//half way through, let's go ahead. We can use this much 
			//time to load a scene these days. Granted this doesn't need to be loaded till the title screen, we are doing 
			//it to increase loading time.
			if(!loading){
				loading = true;
				Application.LoadLevelAdditiveAsync("Title");
			}
			currentVisibility.a = .5f;
		}
		else if(elapsedTime < timeVisible + 2*timeToChangeVisibility){
			currentVisibility.a = Mathf.Lerp(0.5f, 0, (elapsedTime - timeVisible - timeToChangeVisibility)/timeToChangeVisibility);
		}
		Debug.Log(currentVisibility);
		gui.color = currentVisibility;
	}
}
