/*
 * Shop entry for one ring: its purchase index is the number of upgrade levels bought, and it reads
 * durations from the store's upgrade table. Clicking asks the scroller to center it.
 */
using UnityEngine;

public class RingButton : ColorButton {
	public string ringName;
	public string ringDescription;
	public int purchaseIndex;
	public int PurchaseValue {
		get {
			// Value of the next level to buy; valid only while Purchasable.
			return ElevenElevenStore.ringUpgrades [ringName] [purchaseIndex];
		}
	}
	public int CurrentUpgrade {
		get {
			// Value of the last level bought; needs purchaseIndex of at least 1.
			return ElevenElevenStore.ringUpgrades [ringName] [purchaseIndex - 1];
		}
	}
	public bool Purchasable {
		get {
			return purchaseIndex < ElevenElevenStore.ringUpgrades [ringName].Length;
		}
	}

	protected override void Start () {
		purchaseIndex = ElevenElevenStore.PurchaseValue (ringName);
		base.Start ();
	}

	public void UpdateRingValues () {
		// Reruns Start to read the purchase index again after a purchase.
		Start ();
	}

	protected override void ButtonClicked () {
		RingScroller.ToCenter = this;
	}
}
