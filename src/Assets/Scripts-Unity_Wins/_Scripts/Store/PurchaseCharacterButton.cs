/*
 * Lets the player unlock the current custom character mesh, its color, or both, with rings.
 * SetDisplay runs each frame and hides the button when the mesh is "Default" or already bought and
 * the color is owned. Otherwise it labels the button and shows the total: the mesh's store price
 * plus 25 for the color. A click opens a Yes/No alert. Response works out the cost again and, if
 * Rings covers it, buys what is missing and saves it to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class PurchaseCharacterButton : ButtonSelected 
{	
	public static string purchaseID = null;
	public static int purchaseValue;

	public GUIText costText;
	public GUIText ringText;
	public Material characterMaterial;

	void OnEnable() 
	{
		purchaseID = null;
		this.SetDisplay ();
	}

	void OnDestroy() 
	{
		purchaseID = null;
		purchaseValue = 1;
	}

	protected override void Update ()
	{
		this.SetDisplay ();
		base.Update ();
	}
	
	private void SetDisplay ()
	{
		// showButton is true when the mesh needs no purchase, and showColorButton when the color
		// is owned.
		bool showButton = CustomCharacter.currentMeshName == "Default" || ElevenElevenStore.IsPurchased (CustomCharacter.currentMeshName);
		bool showColorButton = ElevenElevenStore.IsColorPurchased (CustomCharacter.currentColor);
		
		bool showObjects = !showButton || !showColorButton;
		
		this.transform.SetChildren(showObjects);
		this.guiTexture.enabled = showObjects;
		
		// Cost example: a mesh priced 100 with an unowned color gives 125; an owned mesh with an
		// unowned color gives 25.
		if (showObjects) {
			int cost = 0;
			this.costText.text = string.Empty;
			if (!showButton) {
				this.costText.text = "Unlock Character".Localize();
				cost += ElevenElevenStore.store[CustomCharacter.currentMeshName];
				if (!showColorButton) {
					this.costText.text = "Unlock Character and Unlock Color".Localize();
					cost += 25;			
				}
			}
			else {
				this.costText.text = "Unlock Color".Localize();
				cost += 25;
			}
			this.ringText.text = cost.ToString ();
		}
		else {
			this.ringText.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Waits one frame, then asks the ring text's TextRatio to recompute its size.
	/// </summary>
	private IEnumerator UpdateText() {
		yield return null;
		this.ringText.GetComponent<TextRatio>().UpdateSize ();
	}

	protected override void ButtonClicked ()
	{
		// Response removes itself from the event first, so each alert is handled once.
		EtceteraUtil.alertButtonClicked += Response;
		EtceteraUtil.showAlert( "Want this design?".Localize(), null, "Yes".Localize(), "No".Localize() );
	}
	
	void Response (string response) 
	{
		EtceteraUtil.alertButtonClicked -= Response;
		if (response == "Yes".Localize()) {
			// Ownership is read again at reply time instead of reusing the displayed cost.
			bool showButton = CustomCharacter.currentMeshName == "Default" || ElevenElevenStore.IsPurchased (CustomCharacter.currentMeshName);
			bool showColorButton = ElevenElevenStore.IsColorPurchased (CustomCharacter.currentColor);
			int cost = 0;
			if (!showButton)
				cost += ElevenElevenStore.store[CustomCharacter.currentMeshName];
			if (!showColorButton)
				cost += 25;
			
			// If the combined cost exceeds Rings, neither item is bought, even when one alone
			// would be affordable.
			if (ElevenElevenStore.Rings >= cost) 
			{
				if (!showButton) {
					ElevenElevenStore.ForcePurchase(CustomCharacter.currentMeshName, 1);
					PlayerPrefs.SetString ("Character Model", CustomCharacter.currentMeshName);
				}
				if (!showColorButton) {
					ElevenElevenStore.PurchaseColor (CustomCharacter.currentColor);
					PlayerPrefs.SetString ("Character Color", CustomCharacter.currentColor);
				}
			}
			else {
				SetChangePositionRingButton.NotEnoughRings();
			}
		}
	}
}
