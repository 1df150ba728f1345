/*
 * Toggles a glass setting stored in PlayerPrefs as "Glass" or empty, on by default, and refreshes
 * materials after each click.
 */
using UnityEngine;

public class SetGlassButton : ButtonSelected {
	
	bool glassOn = false;
	
	protected override void Start () {
		glassOn = PlayerPrefs.GetString("Glass", "Glass") == "Glass";
		base.Start();
	}
	
	override protected void ButtonClicked()
	{
		glassOn = !glassOn;
		
		PlayerPrefs.SetString("Glass", glassOn ? "Glass" : string.Empty);
		RandomMaterial.UpdateMaterial();
	}
}
