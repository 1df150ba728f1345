using UnityEngine;

/// <summary>
/// On collection, shows the magnet label and activates the magnet for timeToLast.
/// </summary>
public class MagnetRing : RingEffects  {
	
	protected override void Collected(){
		DisplayText3D.Show("Magnet");
		RingController.ActivateMagnetRing(timeToLast);
	}
	
}
