/*
 * Assigns the shared font for fontColor, swaps in a localized font when not English, then sizes
 * the text by its line count.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetFont : TextRatio {

	public enum FontColor : byte { Black, White };
	public FontColor fontColor;
	
	protected override void Start () {
		if(FontController.fonts != null){
			guiText.font = FontController.fonts[(byte)fontColor];
			if(!Localization.IsEnglish){
				guiText.font = Localization.GetLocalizedFont(guiText.font.name);
			}
		}
		
		base.Start();
	}
	
	public override void UpdateSize()
	{
		// At 800x600, 800/900 < 1 gives .7, and two newlines give a height of .7*.15 = .105.
		float scale = (Screen.width / (1.5f*Screen.height) < 1) ? .7f : 1;
		maxRatio = new Vector2(1, scale * (.05f + .05f * guiText.text.CountOccurrences('\n')));
		base.UpdateSize();
	}
}
