/*
 * Keeps this GUI texture showing the shared static tunnelTexture.
 */
using UnityEngine;

public class TunnelPreviewer : MonoBehaviour 
{
	public static Texture tunnelTexture;

	private void Update () {
		if (guiTexture.texture != tunnelTexture)
			guiTexture.texture = tunnelTexture;
	}
}
