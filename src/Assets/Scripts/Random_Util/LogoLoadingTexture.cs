using UnityEngine;

public class LogoLoadingTexture : MonoBehaviour {
	
	/// <summary>
	/// Nothing in this class reads textures; Start is empty.
	/// </summary>
	public Texture2D[] textures;

	// Use this for initialization
	void Start () {
	}
	
}
