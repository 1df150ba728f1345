/*
 * Offers the tunnel named by the static tunnelID for 25 rings. Each frame SetDisplay shows the
 * button only while an ID is set and not yet bought. A click with enough rings opens a Yes/No
 * alert whose "Yes" calls PurchaseTunnel; otherwise NotEnoughRings is called.
 */
using UnityEngine;

public class PurchaseTunnelButton : ButtonSelected 
{
	public static string tunnelID = null;
	
	void OnEnable() 
	{
		tunnelID = null;
		this.SetDisplay ();
	}
	
	void OnDestroy() 
	{
		tunnelID = null;
	}
	
	protected override void Update() 
	{
		this.SetDisplay ();
		base.Update ();
	}

	private void SetDisplay ()
	{
		bool isEnabled = (tunnelID != null && tunnelID != string.Empty && !ElevenElevenStore.IsTunnelPurchased(tunnelID));
		
		this.transform.SetChildren(isEnabled);
		this.guiTexture.enabled = isEnabled;
	}

	protected override void ButtonClicked ()
	{
		if (ElevenElevenStore.IsTunnelPurchased (tunnelID))
			return;

		if (25 <= ElevenElevenStore.Rings) 
		{
			EtceteraUtil.alertButtonClicked += ShouldPurchase;
			EtceteraUtil.showAlert( "Want this tunnel?".Localize(), null, "Yes".Localize(), "No".Localize() );
		}
		else
			SetChangePositionRingButton.NotEnoughRings();
	}
	
	private void ShouldPurchase (string response) 
	{
		// Unsubscribing before checking the reply means one alert leads to at most one purchase.
		EtceteraUtil.alertButtonClicked -= ShouldPurchase;
		if (response == "Yes".Localize()) {
			ElevenElevenStore.PurchaseTunnel (tunnelID);
		}
	}
}
