/*
 * A click previews the button's tunnel texture and material, saving it only if purchased and
 * otherwise naming it for purchase.
 */
using UnityEngine;

public class SetTunnelButton : ButtonSelected {
	
	void OnEnable()
	{
		// When re-enabled, the saved tunnel's button restores its texture as the preview.
		if(PlayerPrefs.GetString("Tunnel Material").Equals(name)){
			TunnelPreviewer.tunnelTexture = transform.GetChild(0).guiTexture.texture;
		}
	}
	
	override protected void ButtonClicked()
	{
		TunnelPreviewer.tunnelTexture = transform.GetChild(0).guiTexture.texture;
		RandomMaterial.ChangeMaterial(name);
		if(ElevenElevenStore.IsTunnelPurchased(name)){
			PlayerPrefs.SetString("Tunnel Material", name);
			PlayerPrefs.Save();
			
			PurchaseTunnelButton.tunnelID = null;
		}else{
			PurchaseTunnelButton.tunnelID = name;
		}
	}
	
	private static Color SAVED_DESELECTED_COLOR = new Color(1, .85882354f, 0, .25f);
	private static Color SAVED_SELECTED_COLOR = new Color(1, .85882354f, 0, .5f);
	
	/// <summary>
	/// The saved tunnel is tinted yellow, at half alpha when selected and quarter alpha otherwise;
	/// other buttons use the base colors.
	/// </summary>
	override protected void SetColor()
	{
		if(PlayerPrefs.GetString("Tunnel Material").Equals(name)){
			if(selected)
				guiTexture.color = SAVED_SELECTED_COLOR;
			else
				guiTexture.color = SAVED_DESELECTED_COLOR;
		}else{
			base.SetColor();
		}
	}
}
