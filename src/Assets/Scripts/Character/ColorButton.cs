/*
 * Button base whose tints keep the texture's own RGB and vary only alpha with selection.
 */
using UnityEngine;

public abstract class ColorButton : ButtonSelected {
	
	private Color selectedColor;
	private Color deselectedColor;
	
	/// <summary>
	/// Read once here, so subclasses must set the texture colour first. For example, red (1,0,0)
	/// becomes (1,0,0,0.5) when held and (1,0,0,0.3) when idle.
	/// </summary>
	protected virtual void Awake() {
		selectedColor = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, SELECTED_COLOR.a);
		deselectedColor = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, DESELECTED_COLOR.a);
	}
	
	protected override void SetColor() {
		if(selected) {
			if(guiTexture.color != selectedColor) {
				guiTexture.color = selectedColor;
			}
		} else {
			if(guiTexture.color != deselectedColor) {
				guiTexture.color = deselectedColor;
			}
		}
	}
	
}
