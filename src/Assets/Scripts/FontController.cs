/*
 * Awake publishes this scene's font list through the static fonts array.
 */
using UnityEngine;

public class FontController : MonoBehaviour {
	public static Font[] fonts;
	public Font[] sceneFonts; //0 = Black, 1 = White (SetFont.FontColor)
	
	void Awake () {
		fonts = sceneFonts;
	}
}
