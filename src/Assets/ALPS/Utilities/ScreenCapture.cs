using UnityEngine;

public class ScreenCapture : MonoBehaviour {
	
	public int scale = 1;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P))
		{
			Application.CaptureScreenshot("Screenshot.png", scale);
		}
	}
}
