/*
 * On collection shows "Shield" text and activates the shield for timeToLast.
 */
using UnityEngine;

public class ShieldRing : RingEffects {
	
	override protected void Collected()
	{
		DisplayText3D.Show("Shield");
		RingController.ActivateShield(timeToLast);
	}

}
