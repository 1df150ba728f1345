using UnityEngine;

public class OverlayingScreen : MonoBehaviour {
	public Texture blankTexture;
	public Color backgroundColor;
	public Transform genericParent;
	public GUIText[] labels;
	public GUITexture[] textures;
	public ButtonSelected[] buttons;
	public bool isOpen;//if it is open
	//the fourth text for top score will never change, so we don't need to update the contents
	
	// Use this for initialization
	protected virtual void Start () {
		//instantiate the items and change their parents (signifies what they will do when they are destroyed
		for(int i = 0; i < labels.Length; i++){
			labels[i] = (GUIText)Instantiate(labels[i]);
			labels[i].transform.parent = genericParent;
		}
		
		for(int i = 0; i < textures.Length; i++){
			textures[i] = (GUITexture)Instantiate(textures[i]);
			textures[i].transform.parent = genericParent;
		}
		
		for(int i = 0; i < buttons.Length; i++){
			buttons[i] = (ButtonSelected)Instantiate(buttons[i]);
			buttons[i].transform.parent = genericParent;
		}
		SetObjects(isOpen);
	}
	
	public virtual void OpenWindow(){
		Time.timeScale =  0;
		SetObjects(true);
		isOpen = true;
	}
	
	public virtual void CloseWindow(){
		isOpen = false;
		SetObjects(false);
		Time.timeScale = 1;
	}
	
	void OnDestroy(){
		//should be done by allowing a prompt to close this window, but just in case
		//there is a rare instance where we need to close it on a Home-Button Quit
		Time.timeScale = 1;
	}
	
	//overwrite this to go to the active/in-active state for one item
	protected virtual void SetObjects(bool isActive){
		genericParent.gameObject.SetActive(isActive);
	}
}
