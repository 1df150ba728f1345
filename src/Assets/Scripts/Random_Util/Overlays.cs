/*
 * Enables or disables every listed GUI texture and text together to match the static OVERLAYS_ON
 * flag. The flag is read at start from the saved setting, which defaults to on, and is applied
 * again whenever it changes.
 */
using UnityEngine;

public class Overlays : MonoBehaviour {
	
	public static bool OVERLAYS_ON = false;
	private bool prevOverlayValue;
	
	public GUITexture[] textures;
	public GUIText[] texts;
	
	// Use this for initialization
	void Start () {
		OVERLAYS_ON = !(PlayerPrefs.GetInt("Overlays", 1) == 0);
		prevOverlayValue = OVERLAYS_ON;
		SetItems();
	}
	
	void Update(){
		// Comparing with the last applied value means SetItems runs only on a change, not every
		// frame.
		if(prevOverlayValue != OVERLAYS_ON){
			prevOverlayValue = OVERLAYS_ON;
			SetItems();
		}
	}
	
	private void SetItems(){
		for(int i = 0; i < textures.Length; i++){
			textures[i].enabled = OVERLAYS_ON;
		}
		for(int i = 0; i < texts.Length; i++){
			texts[i].enabled = OVERLAYS_ON;
		}
	}
}
