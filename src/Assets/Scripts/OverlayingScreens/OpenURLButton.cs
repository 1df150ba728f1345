/*
 * On click, opens URL in the external browser when outsideApp is set, otherwise through
 * EtceteraUtil's web page.
 */
using UnityEngine;

public class OpenURLButton : ButtonSelected {
	
	public string URL = "http://www.studio.example";
	public bool outsideApp = false;
	protected override void ButtonClicked(){
		if(outsideApp){
			Application.OpenURL(URL);
		}
		else{
			EtceteraUtil.showWebPage(URL, true);
		}
	}
}
