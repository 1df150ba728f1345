/*
 * Tracks the timed ring power-ups (multiplier, freeze, magnet, shield) in static state and shows
 * an icon for each active one. Rings start effects through the static Activate and Freeze methods,
 * which record a duration and a start time. Each frame Update compares Time.time against start
 * plus duration to end effects, eases the ring time scale toward 0 during a freeze and back to 1
 * afterwards, and lays out the active icons left to right. Because the state is static, it
 * outlives the scene, so Start back-dates every start time to make leftover effects expire.
 */
using UnityEngine;
using System.Collections.Generic;

public class RingController : MonoBehaviour {
	public static float PAUSE_TIME;
	public static float MULTIPLIER_TIME;
	public static float MAGNET_TIME;
	public static float freezeRingTime;
	/// <summary>
	/// Factor applied to ring rotation speed; Update eases it between 1 and 0 depending on whether
	/// a freeze is active.
	/// </summary>
	private static float ringTimeScale = 1.0f;
	public static float SHIELD_TIME;
	public static float multiplierStart;
	public static float timeRingScaleChanged;
	public static bool SpecialActive {
		get {
			// True while any effect, including the player's speed-up, is running.
			return MagnetActive || ShieldActive || FreezeRingActive || MultiplierActive || PlayerRotate.SpedUp;
		}
	}
	public static bool MultiplierActive {
		get {
			// Read from the score multiplier rather than a timer; Update sets it back to 1 when
			// the multiplier time runs out.
			return AffectScore.MULTIPLIER != 1;
		}
	}
	public static void ActivateMultiplier (float multTime) {
		MULTIPLIER_TIME = multTime;
		multiplierStart = Time.time;
		AffectScore.MULTIPLIER = 2;
	}
	
	public static float RingTimeScale {
		get {
			return ringTimeScale;
		}
	}
	public static bool FreezeRingActive {
		get {
			// Example: frozen at 10s with freezeRingTime 5 gives true until Time.time reaches 15.
			return Time.time < timeRingScaleChanged + freezeRingTime;
		}
	}

	public static void FreezeRing (float timeToLast) {
		freezeRingTime = timeToLast;
		timeRingScaleChanged = Time.time;
	}

	private static bool magnetActive = false;
	private static float magnetRingStartTime;
	public static bool MagnetActive {
		get {
			return magnetActive;
		}
	}
	public static float MagnetStartTime {
		get {
			return magnetRingStartTime;
		}
	}
	public static void ActivateMagnetRing (float timeToLast) {
		MAGNET_TIME = timeToLast;
		magnetActive = true;
		magnetRingStartTime = Time.time;
	}

	private static bool shieldActive = false;
	private static float shieldStartTime;
	public static bool ShieldActive {
		get {
			return shieldActive;
		}
	}
	public static float ShieldStartTime {
		get {
			return shieldStartTime;
		}
	}
	public static void ActivateShield (float timeToLast) {
		SHIELD_TIME = timeToLast;
		shieldActive = true;
		shieldStartTime = Time.time;
	}

	public List<TextureRatio> activeRings = new List<TextureRatio> ();
	public TextureRatio shieldTexture;	
	public TextureRatio magnetTexture;
	public TextureRatio speedUpTexture;
	public TextureRatio freezeTexture;
	public TextureRatio multiplierTexture;

	// Use this for initialization
	void Start () {
		ringTimeScale = 1.0f;
		// Back-dating each start by its duration puts every window exactly at its end, e.g.
		// Time.time 3 and freezeRingTime 5 gives -2, and 3 < 3 is false; flags still set from
		// earlier expire on the first Update.
		timeRingScaleChanged = Time.time - freezeRingTime;
		multiplierStart = Time.time - MULTIPLIER_TIME;
		magnetRingStartTime = Time.time - MAGNET_TIME;
		shieldStartTime = Time.time - SHIELD_TIME;
	}
	
	void OnDestroy () {
		ringTimeScale = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (FreezeRingActive) {
			AddRing (freezeTexture);
			if (ringTimeScale != 0.0f) {
				// Lerp by deltaTime closes that fraction of the gap each frame (about 1.7% at 60
				// fps). It only approaches the target, so the snap below makes it reach 0 exactly.
				ringTimeScale = Mathf.Lerp (
					ringTimeScale, 
					0.0f,
					Time.deltaTime);
				if (ringTimeScale < 0.05f) {
					ringTimeScale = 0.0f;
				}
			}
		} else {
			RemoveRing (freezeTexture);
			if (ringTimeScale != 1.0f) {
				ringTimeScale = Mathf.Lerp (
					ringTimeScale, 
					1.0f,
					Time.deltaTime);
				if (ringTimeScale > 0.95f) {
					ringTimeScale = 1.0f;
				}
			}
		}
		
		if (AffectScore.MULTIPLIER != 1) {
			AddRing (multiplierTexture);
			// Only checked while the multiplier is not 1, so the icon stays until the time runs
			// out.
			if (Time.time > multiplierStart + MULTIPLIER_TIME) {
				RemoveRing (multiplierTexture);
				AffectScore.MULTIPLIER = 1;
			}
		}
		
		if (magnetActive) {
			AddRing (magnetTexture);
			if (Time.time > MAGNET_TIME + magnetRingStartTime) {
				RemoveRing (magnetTexture);
				magnetActive = false;
			}
		}
		
		if (shieldActive) {
			AddRing (shieldTexture);
			// A shield also ends at once when the player dies, regardless of time left.
			if (Player.currentPlayerState == PlayerState.Dead || Time.time > SHIELD_TIME + shieldStartTime) {
				RemoveRing (shieldTexture);
				shieldActive = false;
			}
		}
		
		if (PlayerRotate.SpedUp) {
			AddRing (speedUpTexture);
		} else {
			RemoveRing (speedUpTexture);
		}
		
		UpdateDisplay ();
	}

	private void UpdateDisplay () {
		for (int i = 0; i < activeRings.Count; i++) {
			// Icons are placed by list position, e.g. 0.2, 1.4, 2.6 for three, so removing one
			// shifts later icons left.
			activeRings [i].offsetPercentage.x = .2f + 1.2f * i;
		}
	}

	private void AddRing (TextureRatio ring) {
		// The Contains checks make the per-frame Add and Remove calls no-ops when nothing changed.
		if (!activeRings.Contains (ring)) {
			ring.gameObject.SetActive (true);
			activeRings.Add (ring);
		}
	}
	private void RemoveRing (TextureRatio ring) {
		if (activeRings.Contains (ring)) {
			ring.gameObject.SetActive (false);
			activeRings.Remove (ring);
		}
	}
}
