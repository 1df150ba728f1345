/*
 * Shows a store price and, on click, buys the item in the static purchaseID. Other code sets
 * purchaseID and purchaseValue. Each frame SetDisplay shows the button only while an ID is set,
 * reads the cost from the store, and otherwise resets the ID to null and the value to 1.
 */
using UnityEngine;

public class PurchaseButton : ButtonSelected 
{
	public GUIText costText;
	
	public static string purchaseID = null;
	public static int purchaseValue;
	
	void OnEnable() 
	{
		// Enabling clears any ID set before, so the button starts hidden.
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
		bool isEnabled = (purchaseID != null && purchaseID != string.Empty);

		this.transform.SetChildren(isEnabled);
		this.guiTexture.enabled = isEnabled;
		
		if (isEnabled) {
			this.costText.text = ElevenElevenStore.store[purchaseID].ToString();
		}
		else {
			purchaseID = null;
			purchaseValue = 1;
		}
	}

	protected override void ButtonClicked ()
	{
		if (purchaseID != null && purchaseID != string.Empty)
			ElevenElevenStore.Purchase(purchaseID, purchaseValue);
	}
}
