/*
 * Sets the shared font for fontColor without localization, then fixes screenScale and maxRatio
 * before the base Start runs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetFont2 : TextRatio {
	
	public enum FontColor : byte { Black, White };
	public FontColor fontColor;
	
	override protected void Start () {
		if(FontController.fonts != null)
			guiText.font = FontController.fonts[(byte)fontColor];
		
		screenScale = new Vector2(212, 205);
		maxRatio = new Vector2(1, .24f);
		base.Start();
	}
}
