/*
 * Shows the name, description and purchase state of the ring button chosen in the shop.
 * SetActiveRing stores the choice, refreshes its values and fires the static activeRingSet event;
 * each instance subscribes in Start and unsubscribes in OnDestroy, then fills its texts and sets
 * the purchase button's item and level.
 */
using UnityEngine;

public class RingInformation : MonoBehaviour {
	public static System.Action activeRingSet = null;
	private static RingButton activeRing;
	public static void SetActiveRing (RingButton ring) {
		activeRing = ring;
		// Refreshed before notifying so handlers read the current purchase index.
		activeRing.UpdateRingValues ();
		if (activeRingSet != null) {
			activeRingSet ();
		}
	}

	public GUIText ringNameText;
	public GUIText ringDescText;

	private void Start () {
		activeRingSet += ActiveRingSet;
	}
	private void OnEnable () {
		// Children stay hidden until a ring is selected and ActiveRingSet shows them again.
		transform.SetChildren (false);
	}
	private void OnDestroy () {
		activeRingSet -= ActiveRingSet;
	}
	private void ActiveRingSet () {
		if (activeRing != null) {
			transform.SetChildren (true);

			ringNameText.text = activeRing.ringName.Localize ();
			ringDescText.text = activeRing.ringDescription.Localize ();
			if (activeRing.Purchasable) {
				PurchaseButton.purchaseID = activeRing.ringName;
				// The next level to buy, e.g. purchaseIndex 0 sells level 1.
				PurchaseButton.purchaseValue = 1 + activeRing.purchaseIndex;
				if (activeRing.ringName != "Super Ring") {
					if (activeRing.purchaseIndex == 0) {
						ringDescText.text += "\n" + "Will Last For".Localize (activeRing.PurchaseValue.ToString ());
					} else {
						ringDescText.text += "\n" + "Upgrade Lasts For".Localize (activeRing.PurchaseValue.ToString ());
					}
				}
				// Progress line, e.g. purchaseIndex 2 with four upgrade levels gives "(2/4)".
				ringDescText.text += "\n(" + activeRing.purchaseIndex + "/" + ElevenElevenStore.ringUpgrades [activeRing.ringName].Length + ")";
			} else {
				PurchaseButton.purchaseID = null;
				PurchaseButton.purchaseValue = 0;
				if (activeRing.ringName != "Super Ring") {
					// CurrentUpgrade reads the value at purchaseIndex - 1, the last level bought.
					ringDescText.text += "\n" + "Lasts for".Localize (activeRing.CurrentUpgrade.ToString ());
				}
				ringDescText.text += "\n" + "Fully upgraded!".Localize ();
			}
		}
	}
}
