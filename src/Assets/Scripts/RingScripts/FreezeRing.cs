/*
 * On collection, shows "Freeze" and starts RingController's freeze for timeToLast.
 */
using UnityEngine;

public class FreezeRing : RingEffects  {
	
	protected override void Collected(){
		DisplayText3D.Show("Freeze");
		RingController.FreezeRing(timeToLast);
	}
	
}
