/*
 * Button for "Competitive Mode", labelled Hardcore Mode. When owned, a click sets the game type
 * and opens a scene through StartScene; otherwise a click starts a purchase. OnEnable reads
 * ownership and lays out the button to match. When not owned, it also subscribes to purchases, and
 * a matching purchase unsubscribes and reruns OnEnable to switch the layout.
 */
using UnityEngine;

public class CompetitiveButton : ButtonSelected {
	
	public GameObject[] purchaseObjects;
	public Transform displayContainer;
	public GUIText costText;
	public GUIText displayText;
	
	private bool hardcorePurchased;
	
	void OnEnable() {
		costText.text = ElevenElevenStore.store["Competitive Mode"].ToString().Localize();
		hardcorePurchased = ElevenElevenStore.IsPurchased("Competitive Mode");
		
		for(int i = 0; i < purchaseObjects.Length; i++) {
			purchaseObjects[i].SetActive(!hardcorePurchased);
		}
		
		// When owned, the label container is centred and the button narrowed to an x scale of 0.3.
		if(hardcorePurchased) {
			displayText.text = "Hardcore Mode".Localize();
			displayContainer.localPosition = Vector3.zero;
			
			Vector3 scale = transform.localScale;
			scale.x = 0.3f;
			transform.localScale = scale;
		} else {
			displayText.text = "Get Hardcore Mode".Localize();
			ElevenElevenStore.itemPurchased += ItemPurchased;
		}
	}
	
	void OnDisable() {
		// Removing a handler that was never added does nothing, so this is fine in either state.
		ElevenElevenStore.itemPurchased -= ItemPurchased;
	}
	
	void ItemPurchased (string purchasedID)
	{
		if(purchasedID == "Competitive Mode") {
			ElevenElevenStore.itemPurchased -= ItemPurchased;
			OnEnable();
		}
	}
	
	protected override void ButtonClicked ()
	{
		if(hardcorePurchased) {
			GameData.CurrentGameType = GameType.Competitive;
			GetComponent<StartScene>().OpenScene();
		} else {
			ElevenElevenStore.Purchase("Competitive Mode", 1);
		}
	}
}
