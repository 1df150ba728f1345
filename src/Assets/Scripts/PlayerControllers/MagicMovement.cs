/*
 * Tilts this object about its local z axis each frame: it levels out when the player is dead, runs
 * a timed spin after ExecuteSpin, and otherwise banks with the turn. Spin state is static, so one
 * ExecuteSpin call reaches every instance.
 */
using UnityEngine;

public class MagicMovement : MonoBehaviour {
	private static bool shouldSpin = false;
	private static float elapsedTime = 0;
	public PlayerRotate playerRotation;
	private float timeToSpin;
	public float maxSpinSpeed = 1280;
	public float numSpins = 5;
	
	
	public static void ExecuteSpin(){
		//spin ball!
		shouldSpin = true;
		elapsedTime = 0;
	}
	
	// Use this for initialization
	void Start () {
		// With the defaults this is 720*5/1280 = 2.8125 seconds, which yields exactly numSpins
		// full turns.
		timeToSpin = (720*numSpins)/maxSpinSpeed;
		shouldSpin = false;
		elapsedTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.currentPlayerState == PlayerState.Dead){//ez
			Vector3 currentRot = transform.localEulerAngles;
			currentRot.z = Mathf.LerpAngle(currentRot.z,0, 2*Time.deltaTime);
			transform.localEulerAngles = currentRot;
		}
		else if(shouldSpin){//do more complicated logic
			//we want to change our transform.eulerAngles.z 
			float spinSpeed = 0;
			elapsedTime += Time.deltaTime;
			if(elapsedTime > timeToSpin){
				shouldSpin = false;
				elapsedTime = 0;
			}
			else{
				//spin backwards from maxSpinSpeed to -maxSpinSpeed
				spinSpeed = maxSpinSpeed - Mathf.Abs(Mathf.Lerp(maxSpinSpeed,-maxSpinSpeed, elapsedTime/timeToSpin));
			}
			// Speed climbs from 0 to maxSpinSpeed at the midpoint and falls back to 0, averaging
			// half the peak.
			transform.Rotate(new Vector3(0,0,(spinSpeed)*Time.deltaTime));
		}
		else{
			Vector3 currentRot = transform.localEulerAngles;
			float zComp = -Mathf.Rad2Deg*playerRotation.dRotation.y;
			if(zComp < -100){
				zComp = -100;
			}
			else if(zComp > 100){
				zComp = 100;
			}
			// The target is 60% of the clamped angle, so at most 60 degrees. The 0.08 cap keeps a
			// long frame from snapping the tilt.
			currentRot.z = Mathf.LerpAngle(currentRot.z, (0.6f*zComp), Mathf.Clamp(2*Time.deltaTime, 0, 0.08f));
			transform.localEulerAngles = currentRot;
		}
	}
}
