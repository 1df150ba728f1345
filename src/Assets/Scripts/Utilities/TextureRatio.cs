/*
 * In edit mode too, sizes a GUITexture's pixel inset to the largest rectangle of the texture's
 * aspect that fits within a fraction of the screen. The screen limits are measured once in Start,
 * and Update reapplies the rectangle.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TextureRatio : MonoBehaviour 
{
	public bool invertX;
	
	private float aspectRatio;
	public Vector2 textureSize = new Vector2(512, 512);
	public Vector2 maxScreenPercentage = new Vector2(1f, 1f);
	public Vector2 offsetPercentage = new Vector2(0.5f, 0.5f);
	private float maxPixelWidth;
	private float maxPixelHeight;
	
	private void Start () {
		// A zero size on either axis falls back to the texture's own size.
		if (textureSize.x == 0 || textureSize.y == 0) {
			textureSize.x = guiTexture.texture.width;
			textureSize.y = guiTexture.texture.height;
		}
		aspectRatio = textureSize.x / textureSize.y;
		maxPixelWidth = maxScreenPercentage.x * Screen.width;
		maxPixelHeight = maxScreenPercentage.y * Screen.height;
		Update();
	}
	
	private void Update () {
		Rect pixelInsetRect = guiTexture.pixelInset;
		
		if (maxPixelWidth > aspectRatio * maxPixelHeight) {
			pixelInsetRect.height = maxPixelHeight;
			pixelInsetRect.width = aspectRatio * maxPixelHeight;
		} else {
			pixelInsetRect.width = maxPixelWidth;
			pixelInsetRect.height = maxPixelWidth / aspectRatio;
		}
		
		// Offsets are fractions of the computed size, so 0.5 shifts by half the width and half the
		// height. invertX then mirrors the texture with a negative width.
		pixelInsetRect.x = offsetPercentage.x * pixelInsetRect.width;
		pixelInsetRect.y = offsetPercentage.y * pixelInsetRect.height;
		
		if (invertX)
			pixelInsetRect.width = -pixelInsetRect.width;
		
		guiTexture.pixelInset = pixelInsetRect;
	}
}
