/*
 * Shows the shield mesh while RingController reports an active shield, blinking it over the final
 * three seconds.
 */
using UnityEngine;

public class ShieldObject : MonoBehaviour {
	
	private MeshRenderer meshRenderer;
	
	void Start () {
		meshRenderer  = GetComponent<MeshRenderer>();
		meshRenderer.enabled = false;
	}
	
	void Update () {
		
		if(RingController.ShieldActive){
			float timeto = RingController.ShieldStartTime + RingController.SHIELD_TIME - 3;
			if(Time.time > timeto){
				// Squaring speeds the blink: at t=.5, 2t²=.5 floors to 0, so shown; at t=.8, 1.28
				// floors to 1, so hidden.
				float value = Time.time - timeto;
				value *= value;
				meshRenderer.enabled = (int)(2*value) % 2 == 0;
			}else{
				if(!meshRenderer.enabled)
					meshRenderer.enabled = true;
			}
		}else{
			if(meshRenderer.enabled)
				meshRenderer.enabled = false;
		}
	}
}
