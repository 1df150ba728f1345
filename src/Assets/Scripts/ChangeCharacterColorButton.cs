/*
 * Colour button that takes its tint from the store colour named after its object, makes that
 * colour current and saves it if bought.
 */
using UnityEngine;

public class ChangeCharacterColorButton : ChangeColorButton {
	
	/// <summary>
	/// Sets the colour before base.Awake, which derives the tints from it.
	/// </summary>
	protected override void Awake() {
		guiTexture.color = ElevenElevenStore.colors[name];
		base.Awake();
	}
	
	protected override void ButtonClicked ()
	{
		CustomCharacter.currentColor = name;
		if(ElevenElevenStore.IsColorPurchased(CustomCharacter.currentColor)) {
			PlayerPrefs.SetString("Character Color", CustomCharacter.currentColor);
		}
		base.ButtonClicked();
	}
}
