/*
 * Button that shows a character model and saves it as the player's choice only when it is owned.
 * An unowned button listens for store purchases while enabled and stops listening once its own
 * product is bought, or when it is disabled or destroyed.
 */
using UnityEngine;

public class ChangeCharacterButton : ButtonSelected{
	
	private static Color SAVED_DESELECTED_COLOR = new Color(1.0f, 0.85882354f, 0.0f, 0.25f);
	private static Color SAVED_SELECTED_COLOR = new Color(1.0f, 0.85882354f, 0.0f, 0.5f);
	
	public bool purchased = false;
	public string characterName = "Default";
	
	void OnEnable() {
		// "Default" counts as owned without asking the store.
		purchased = (characterName == "Default" || ElevenElevenStore.IsPurchased(characterName));
		if(!purchased) {
			ElevenElevenStore.itemPurchased += ProductPurchased;
		}
	}
	
	void OnDisable() {
		// Mirrors OnEnable: once ProductPurchased sets purchased, it has already removed itself.
		if(!purchased) {
			ElevenElevenStore.itemPurchased -= ProductPurchased;
		}
	}
	
	void OnDestroy() {
		if(!purchased) {
			ElevenElevenStore.itemPurchased -= ProductPurchased;
		}
	}
	
	void ProductPurchased (string productID)
	{
		if(characterName == productID) {
			ElevenElevenStore.itemPurchased -= ProductPurchased;
			purchased = true;
		}
	}
	
	protected override void ButtonClicked ()
	{
		if(purchased) {		
			PlayerPrefs.SetString("Character Model", characterName);
		}
		// The shown model changes whether or not it is owned; only owned choices persist.
		CustomCharacter.ChangeCharacter(characterName);
	}
	
	protected override void SetColor() {
		// The gold tint marks the owned model that is currently shown.
		if(purchased && CustomCharacter.currentMeshName.Equals(characterName)) {
			if(selected) {
				guiTexture.color = SAVED_SELECTED_COLOR;
			} else {
				guiTexture.color = SAVED_DESELECTED_COLOR;
			}
		} else {
			base.SetColor();
		}
	}
}
