/*
 * Base for components whose colour blends between an assigned colour and a dim grey according to
 * the music controller's pitch. Subclasses read interpolatedColor after calling base Update.
 */
using UnityEngine;

public abstract class PitchColorSaturation : MonoBehaviour
{
	protected MusicController musicController;
	
	private Color initialColor;
	private Color saturatedColor;
	protected Color interpolatedColor;

	public Color InitialColor
	{
		get
		{
			return initialColor;
		}
		set
		{
			initialColor = value;
			
			// Weighted luminance is scaled to a tenth, so white (luminance 1.0) gives a 0.1 grey.
			float luminance = initialColor.r * 0.3f + initialColor.g * 0.59f + initialColor.b * 0.11f;
			luminance = luminance * 0.1f;
			saturatedColor = new Color(luminance, luminance, luminance);
		}
	}
	
	protected virtual void Start()
	{
		// This copies the colour already assigned through InitialColor, so the property must be
		// set before Start.
		interpolatedColor = new Color(initialColor.r, initialColor.g, initialColor.b);
		musicController = Camera.main.GetComponent<MusicController>();
	}

	protected virtual void Update()
	{
		float pitch = musicController.Pitch;
		// Pitch 0 gives the grey and 1 gives the initial colour. Color.Lerp clamps pitches above
		// 1.
		interpolatedColor = Color.Lerp(saturatedColor, initialColor, pitch);
	}
}
