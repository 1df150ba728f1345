/*
 * Shows the character preview. The static currentMeshName and currentColor track the shown choice,
 * and character points at the live instance so ChangeCharacter can swap its mesh. OnEnable reloads
 * the saved model and colour, using White for an unbought colour. ChangeCharacter needs an
 * awakened instance and a name from CHARACTER_NAMES.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomCharacter : MonoBehaviour {
	
	/// <summary>
	/// The order matches the mesh fields in Awake and the meshes array order in CharacterLoader.
	/// </summary>
	public static string[] CHARACTER_NAMES = { 
		"Default", 
		"Angel",
		"Superman"
	};
	
	public static string currentMeshName = "Default";
	public static string currentColor = "White";
	private static CustomCharacter character;
	
    public Mesh defaultMesh, angel, superman;
	
	/// <summary>
	/// Filled in Awake; any name outside CHARACTER_NAMES throws KeyNotFoundException on lookup.
	/// </summary>
	private Dictionary<string, Mesh> meshDictionary = new Dictionary<string,Mesh>();
	
	void Awake () {
		character = this;
		meshDictionary.Add(CHARACTER_NAMES[0], defaultMesh);
		meshDictionary.Add(CHARACTER_NAMES[1], angel);
		meshDictionary.Add(CHARACTER_NAMES[2], superman);
	}
	
	void Start() {
		currentMeshName = PlayerPrefs.GetString("Character Model", "Default");
		currentColor = PlayerPrefs.GetString("Character Color", "White");
	}
	
	void OnEnable() {
		currentMeshName = PlayerPrefs.GetString("Character Model", "Default");
		GetComponent<MeshFilter>().mesh = meshDictionary[currentMeshName];
		currentColor = PlayerPrefs.GetString("Character Color", "White");
		if(!ElevenElevenStore.IsColorPurchased(currentColor)) {
			currentColor = "White";
		}
		renderer.sharedMaterial.color = ElevenElevenStore.colors[currentColor];
	}
	
	void OnDestroy() {
		character = null;
	}
	
	public static void ChangeCharacter(string characterName) {
		currentMeshName = characterName;
		character.GetComponent<MeshFilter>().mesh = character.meshDictionary[characterName];
	}
}
