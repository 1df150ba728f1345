/*
 * Shows the player's ring count in a child text and redraws it whenever the store reports a ring
 * or item purchase; handlers are removed on destroy.
 */
using UnityEngine;

public class RingViewer : MonoBehaviour {
	private GUIText childText;

	// Use this for initialization
	void Start () {
		childText = GetComponentInChildren <GUIText> ();
		SetText (ElevenElevenStore.Rings);
		ElevenElevenStore.ringsPurchased += RingsPurchased;
		ElevenElevenStore.itemPurchased += ItemPurchased;
	}

	void OnDestroy () {
		ElevenElevenStore.ringsPurchased -= RingsPurchased;
		ElevenElevenStore.itemPurchased -= ItemPurchased;
	}

	void ItemPurchased(string itemName) {
		SetText (ElevenElevenStore.Rings);
	}
	
	void RingsPurchased () {
		SetText (ElevenElevenStore.Rings);
	}
	
	void SetText (int rings) {
		// Zero shows "None"; otherwise it is padded to five digits, e.g. 42 shows "00042".
		childText.text = rings == 0 ? "None".Localize () : rings.ToString ("00000");
	}
}
