/*
 * Puts a texture on every mesh of the sibling tunnel. The texture is chosen by the material name:
 * "Random" picks one from the store's available tunnels, and any other name loads "Tunnel
 * Materials/" plus the name plus the saved glass suffix from Resources. The static ChangeMaterial
 * only sets a flag and the name, and Update applies the texture on the next frame; Start reads the
 * saved name and applies it at once.
 */
using UnityEngine;

[RequireComponent (typeof (SectionedTunnel))]
public class RandomMaterial : MonoBehaviour {
	public bool allowChange = true;
	/// <summary>
	/// Static: set by ChangeMaterial and cleared by the first instance whose Update sees it.
	/// </summary>
	private static bool changeMaterial = false;
	private static string currentMaterialValue = string.Empty;
	private string glass;
	private SectionedTunnel tunnel;
	private Texture tunnelTexture;

	public static void UpdateMaterial () {
		ChangeMaterial (currentMaterialValue);
	}

	public static void ChangeMaterial (string material) {
		changeMaterial = true;
		currentMaterialValue = material;
	}

	// Use this for initialization
	void Start () {
		tunnel = GetComponent<SectionedTunnel> ();
		// Replaces any name set earlier with the saved preference.
		currentMaterialValue = PlayerPrefs.GetString ("Tunnel Material");
		
		AssignMaterial ();
	}
	
	void OnDestroy () {
		// Unloads the last texture this instance loaded.
		Resources.UnloadAsset (tunnelTexture);
	}
	
	// Update is called once per frame
	void Update () {
		if (changeMaterial) {
			changeMaterial = false;
			AssignMaterial ();
		}
	}

	void AssignMaterial () {
		if (currentMaterialValue.Equals ("Random")) {
			tunnelTexture = GetRandomTexture ();
		} else if (currentMaterialValue.Equals ("Custom")) {
			LoadCustom ();
		} else {
			glass = PlayerPrefs.GetString ("Glass");
			// Example: name "Cross" with saved glass "Glass" loads "Tunnel Materials/CrossGlass".
			tunnelTexture = (Texture) Resources.Load (
				"Tunnel Materials/" + currentMaterialValue + glass, 
				typeof (Texture));
		}
		
		for (int i = 0; i < tunnel.meshFilters.Length; i++) {
			tunnel.meshFilters [i].renderer.material.mainTexture = tunnelTexture;
		}
	}
	
	void LoadCustom () {
		
	}
	
	Texture GetRandomTexture () {
		string material = ElevenElevenStore.AvailableTunnels [Random.Range (
			0, ElevenElevenStore.AvailableTunnels.Count)];
		// A "Random" entry in the list is replaced with "Cross".
		if (material == "Random") {
			material = "Cross";
		}
		// The free version always uses the glass variant; the full game picks it at a 50% chance.
		string glass = !GameData.FULL_GAME || Random.Range (0, 2) == 0 ? "Glass" : string.Empty;
		return (Texture) Resources.Load ("Tunnel Materials/" + material + glass, 
			typeof (Texture));
	}
}
