/*
 * Shows a power-up's GUI texture while that power-up is active, and flashes it during its last
 * three seconds. Each frame Update asks SetValues for the active flag, start time and duration,
 * which it reads from static state on RingController or PlayerRotate. It then shows the texture
 * steadily, flashes it once the warning window begins, and hides it when the power-up is inactive.
 */
using UnityEngine;

public class PowerupDisplay : MonoBehaviour 
{
	public Powerup powerup;
	
	public enum Powerup
	{
		Speedup,
		Shield,
		Magnet,
		Multiplier,
		Freeze,
	}
	
	void Update () 
	{
		bool isActive;
		float startTime;
		float timeToLast;
		
		SetValues (out isActive, out startTime, out timeToLast);
			
		if (isActive) 
		{
			// Moment the warning flash begins: three seconds before startTime plus timeToLast.
			float t = (startTime + timeToLast - 3.0f);
				
			if (Time.time > t)
			{
				// Squares the seconds since the warning began, so the flashes get faster; visible
				// while floor(2·t²) is even, e.g. at 0.5 s 2·0.25=0.5 gives 0, shown, and at 0.8 s
				// 2·0.64=1.28 gives 1, hidden.
				t = Time.time - t;
				t *= t;
				guiTexture.enabled = ( (int) (2.0f * t) % 2) == 0;
			}
			else if (!guiTexture.enabled)
				guiTexture.enabled = true;
		}
		else if (guiTexture.enabled)
			guiTexture.enabled = false;
	}
	
	private void SetValues (out bool isActive, out float startTime, out float timeToLast) 
	{
		switch (powerup)
		{
		
			case Powerup.Freeze:
				isActive = RingController.FreezeRingActive;
				startTime = RingController.timeRingScaleChanged;
				timeToLast = RingController.freezeRingTime;
				break;
		
			case Powerup.Magnet:
				isActive = RingController.MagnetActive;
				startTime = RingController.MagnetStartTime;
				timeToLast = RingController.MAGNET_TIME;
				break;
			
			case Powerup.Multiplier:
				isActive = RingController.MultiplierActive;
				startTime = RingController.multiplierStart;
				timeToLast = RingController.MULTIPLIER_TIME;
				break;
			
			case Powerup.Shield:
				isActive = RingController.ShieldActive;
				startTime = RingController.ShieldStartTime;
				timeToLast = RingController.SHIELD_TIME;
				break;
		
			// Speedup, and any other value, reads PlayerRotate's speed-up state.
			default:
				isActive = PlayerRotate.SpedUp;
				startTime = PlayerRotate.startSpeedUpTime;
				timeToLast = PlayerRotate.SPEED_UP_TIME;
				break;
		
		}
	}
}
