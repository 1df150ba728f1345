/*
 * Applies the saved character model and colour to this object at start. The first instance fills a
 * static name-to-mesh table from meshes in the order Default, Angel, Superman, and later instances
 * reuse it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterLoader : MonoBehaviour {
	
	private static bool charactersLoaded = false;
	private static Dictionary<string, Mesh> meshDictionary = new Dictionary<string, Mesh>();
	
	public Mesh[] meshes;
	
	void Start () {
		if(!charactersLoaded) {
			charactersLoaded = true;
			
			meshDictionary.Add("Default", meshes[0]);
			meshDictionary.Add("Angel", meshes[1]);
			meshDictionary.Add("Superman", meshes[2]);
		} {
			GetComponent<MeshFilter>().mesh = meshDictionary[PlayerPrefs.GetString("Character Model", CustomCharacter.CHARACTER_NAMES[0])];
			
			string savedColor = PlayerPrefs.GetString("Character Color", "White");
			// An unbought saved colour falls back to White.
			if(!ElevenElevenStore.IsColorPurchased(savedColor)) {
				savedColor = "White";
			}
			renderer.sharedMaterial.color = ElevenElevenStore.colors[savedColor];
		}
	}
}
