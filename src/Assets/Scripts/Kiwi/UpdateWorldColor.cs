using UnityEngine;

public class UpdateWorldColor : MonoBehaviour 
{
	private static float setPitchTime;
	private MusicController musicController;
	private float elapsedTime;

	#region MaxPitch
	private static float MAX_PITCH = 1.0f;
	
	public static float MaxPitch {
		get {
			return MAX_PITCH;
		} set {
			MAX_PITCH = value;
			setPitchTime = Time.time;
		}
	}
	#endregion
	
	public float timeToDecrementPitch = 1f; // The time to wait before turning off the music as a result of a player going out of the ring
	public float timeAllowedAtOffPitch = 5f;
	public float minPitch = 0.01f; // The minimum pitch the music can be turned down to
	public float timeToIncrementPitch = 1f;
	public float timeToWaitAtLowPitch = 1f; // The time to spend at low pitch before transitioning the player to invincible state

	private void Start () {
		setPitchTime = Time.time;
		musicController = Camera.main.GetComponent<MusicController>();
	}
	
	#region Pitch Control
	private void Update () {
		if (Time.time - setPitchTime >= timeAllowedAtOffPitch)
			MAX_PITCH = 1f;
		
		float pitch = musicController.Pitch;
		
		// When we've transitioned off increase the elapsed timer. When it finally passes
		// the time required to wait set by the inspector, make the player invincible
		if (Player.currentPlayerState == PlayerState.Dead) {
			pitch = Mathf.Lerp(pitch, minPitch , Time.deltaTime);
			elapsedTime += Time.deltaTime;

			if (Player.lives > 0 && elapsedTime > timeToDecrementPitch + timeToWaitAtLowPitch) {
				Player.currentPlayerState = PlayerState.Alive | PlayerState.Invincible;
				elapsedTime = 0;
			}
		} else {
			if (PlayerRotate.SpedUp)
				pitch = Mathf.Lerp(pitch , MAX_PITCH , Time.deltaTime);
			else
				pitch = Mathf.Lerp(pitch , MAX_PITCH , 0.3f * Time.deltaTime);
		}
		
		musicController.Pitch = pitch;
	}
	#endregion
}
