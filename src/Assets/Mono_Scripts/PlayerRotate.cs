/*
 * Steers the player through the tunnel each frame, choosing touch, tilt or gyroscope input from
 * the stored "Input" preference. Before the player has control, the current tilt is captured in
 * zeroedAngle as a neutral pose, and the player is eased toward nodes ahead of
 * hitWall.closestBackNode. Once control is granted, Player.currentPlayerState decides whether to
 * keep easing along the tunnel or to apply the input-derived dRotation. The static SpeedUp state
 * overrides steering with a timed boost. Label text is driven by UpdateLabel and by the chain
 * ShowRecentering, HereWeGo and TutorialScripts. Restart, which Awake calls, resets the start time
 * that HaveControl depends on.
 */
using UnityEngine;
using System.Collections;

public class PlayerRotate : MonoBehaviour 
{
	public static float SPEED_UP_TIME;	
	static bool freeFly = false;
	/// <summary>
	/// Only read while speedUp is true, and SpeedUp overwrites it, so the value set in Awake has no
	/// effect on the boost phases.
	/// </summary>
	public static float startSpeedUpTime = 0.0f;
	static float lerpSpeed = 0f;
	static bool speedUp = false;
	public static bool FreeFly { get { return PlayerRotate.freeFly; } }
	public static bool SpedUp { get { return speedUp; } }
	public static bool gameStarted = false;
	public static bool countingDown = false;

	public static void SpeedUp()
	{
		speedUp = true;
		startSpeedUpTime = Time.time;
		// The shield outlasts the whole boost: SpeedingUp ends its speed ramp at SPEED_UP_TIME + 5
		// seconds, which matches this duration.
		RingController.ActivateShield(SPEED_UP_TIME + 5.0f);
		RingController.ActivateMagnetRing(SPEED_UP_TIME + 3.0f);
	}

	public float maxVelocityChange = 120.0f;
	public float maxReticuleChange = 60.0f;
	public float timeUntilFullChange = 20f;
	public float startUpTime = 2.0f;
	public float hideLabelTime = 3.0f;

	bool hideLabel;
	
	public GUIText zeroeingOutLabel;
	public HitWall hitWall;
	public GameObject overlay;
	public GameObject[] belowOverlay;

	public Vector3 dRotation;
	
	enum MoveType 
	{
		TouchControls,
		Accelerometer,
		Gyro,
	}

	MoveType movementType;
	public bool haveControl = true;
	
	public Texture centerTexture;
	public float textureRadius;
	public Texture reticuleTexture;
	public float reticuleRadius;
	
	private int touchID = -1;
	
	static public float maxTouchChange = 100.0f;
	static public float maxAccelerometerChange = 160.0f;
	
	/// <summary>
	/// Gives the per-frame rotation limit for the active input mode. In the main game the
	/// accelerometer scale grows with score, for example 0.5 at Score 0, 0.75 at 750, and a cap of
	/// 1.0 from 1500 upward.
	/// </summary>
	public float MaxDRotation
	{
		get 
		{
			if( movementType == MoveType.Accelerometer)
			{
				float scale = 1.0f;
				
				if (sensitiveControls)
					scale = 0.5f + Mathf.Min( 0.5f, Player.Score / 3000.0f);
					return Time.deltaTime * scale * maxAccelerometerChange;
			}
			else if( movementType == MoveType.TouchControls )
			{
				return Time.deltaTime * maxTouchChange;
			}
			
			return Time.deltaTime * maxAccelerometerChange;
		}
	}
	
	Vector2 zeroedAngle;
	
	float startTime;
	
	public bool HaveControl 
	{ 
		// Before a tap, UpdateLabel keeps resetting startTime every frame, so the startUpTime
		// window cannot elapse until countingDown starts.
		get { return haveControl && (gameStarted || Time.time > startTime + startUpTime); }
		set { haveControl = true; }
	}
	
	private bool sensitiveControls = false;
	private bool tutorialScriptActive = false;
	
	private void UpdateControlType() 
	{
		// Outside the full game, only the Tutorial scene honours the stored preference; every
		// other case is forced to accelerometer. Any unrecognised stored value selects the
		// gyroscope.
		if (GameData.FULL_GAME || Application.loadedLevelName.Equals("Tutorial")) 
		{
			if (PlayerPrefs.GetString("Input").Equals("Touch"))
				movementType = MoveType.TouchControls;
			else if (PlayerPrefs.GetString("Input").Equals("Accelerometer"))
				movementType = MoveType.Accelerometer;
			else
				movementType = MoveType.Gyro;
		}
		else 
			movementType = MoveType.Accelerometer;
	}
	
	void Awake() 
	{
		lerpSpeed = 0f;
		Time.timeScale = 1.0f;
		SPEED_UP_TIME = ElevenElevenStore.GetRingUpgrade("Speed Up Ring");
		speedUp = false;
		startSpeedUpTime = Time.time + SPEED_UP_TIME;
		// Free flight skips TutorialMovement and TutorialScripts, so tutorial steering constraints
		// apply only outside the Tutorial scene.
		freeFly = (Application.loadedLevelName == "Tutorial");
		
		// Landscape autorotation is disabled while this component exists, so tilt axes keep a
		// fixed meaning; OnDestroy turns it back on.
		Screen.autorotateToLandscapeRight = false;
		Screen.autorotateToLandscapeLeft = false;
		
		sensitiveControls = (Application.loadedLevelName == "Main Game");
		countingDown = false;
		
		Restart();
	}
	
	void OnDestroy() 
	{
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
	}
	
	private Vector2 initialPosition;
	
	public void Restart() 
	{
		UpdateControlType();
		gameStarted = false;
		
		startTime = Time.time;
		// Shows the start prompt and hides the belowOverlay objects. HereWeGo later hides the
		// overlay and shows them again.
		this.zeroeingOutLabel.gameObject.SetActive (true);
		this.overlay.SetActive(true);
		for (int i = 0; i < this.belowOverlay.Length; i++)
			belowOverlay[i].SetActive(false);
		this.zeroeingOutLabel.text = "Tap Screen to Start".Localize();
	}
	
	void Update() 
	{		
		if (HaveControl) 
		{
			switch(Player.currentPlayerState) 
			{
			// This case matches only when the state equals the combined flag value exactly, not
			// when just one of the two flags is set.
			case PlayerState.Alive | PlayerState.Invincible:
				// An inactive label here means the previous sequence has finished. Recentering
				// restarts, and startTime is reset with it.
				if (Player.lives > 0 && !this.zeroeingOutLabel.gameObject.activeSelf)
				{
					StartCoroutine(ShowRecentering());
					startTime = Time.time;
				}
				if (this.hitWall != null)
				{
					TunnelNode target = this.hitWall.closestBackNode.nextNode.nextNode;
					TunnelNode lookingAt = target.nextNode.nextNode.nextNode.nextNode;
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation((lookingAt.position - transform.position)), 2.0f * Time.deltaTime);
					transform.position = Vector3.Lerp(transform.position, target.position, 2.0f * Time.deltaTime);
				}
				break;
			case PlayerState.ChangedDirecting:
					if (this.hitWall != null)
					{
						TunnelNode target = this.hitWall.closestBackNode.nextNode.nextNode.nextNode.nextNode;
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation((target.position - transform.position)), Time.deltaTime);
					}
					break;
			default:
					UpdateMobileMovement();
					if (speedUp) SpeedingUp();
					else
					{
						if (!freeFly && SectionedTunnel.IsTutorial != SpawnType.Any)
							dRotation = TutorialMovement(dRotation);
						transform.Rotate(dRotation);
					}
					break;
			}
		}
		
		else 
		{
			// While the player has no control, the tilt is recorded as the neutral pose. For the
			// pitch, atan(-y/z) is chosen so that UpdateMovementAccelerometer's term sin(a)·z +
			// cos(a)·y equals zero at this same tilt. The x component is likewise subtracted
			// later, so holding still yields zero rotation.
			float yMove = -Input.acceleration.y;
			float zMove = Input.acceleration.z;
			zeroedAngle.x = Mathf.Clamp(Input.acceleration.x, -1, 1);
			zeroedAngle.y = Mathf.Atan(yMove / zMove);
			
			if (this.hitWall != null)
			{
				TunnelNode position = this.hitWall.closestBackNode.nextNode.nextNode;
				TunnelNode target = position.nextNode.nextNode.nextNode;
				
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation((target.position - transform.position)), 2.0f * Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, position.position, 2.0f * Time.deltaTime);
			}
		}
		
		UpdateLabel();
	}
	
	private void SpeedingUp()
	{
		if (speedUp) {
			// Reads hitWall without a check, so a speed-up needs hitWall assigned.
			TunnelNode position = this.hitWall.closestBackNode.nextNode.nextNode;
			TunnelNode target = position.nextNode.nextNode.nextNode.nextNode.nextNode.nextNode;
			
			// Runs four phases, for example with SPEED_UP_TIME = 8. From 0 to 5 s, forward
			// movement is stopped and the player is dragged along the path at a rate easing toward
			// 23. From 5 to 8 s, the rate eases toward 2.5. From 8 to 13 s, normal steering
			// returns and speedScale ramps linearly from 0 to 1. After that, the state is cleared.
			if (Time.time < startSpeedUpTime + SPEED_UP_TIME - 3.0f)
			{
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation((target.position - transform.position)), 2.0f * Time.deltaTime);
				Movement.speedScale = 0.0f;
				UpdateWorldColor.MaxPitch = 1.2f;
				lerpSpeed = Mathf.Lerp(lerpSpeed, 23.0f, Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, position.position, lerpSpeed * Time.deltaTime);
			}
			else if (Time.time < startSpeedUpTime + SPEED_UP_TIME)
			{
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation((target.position - transform.position)), 2.0f * Time.deltaTime);
				UpdateWorldColor.MaxPitch = 1.0f;
				lerpSpeed = Mathf.Lerp(lerpSpeed, 2.5f, Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, position.position, lerpSpeed * Time.deltaTime);
			}
			else if( Time.time < startSpeedUpTime + SPEED_UP_TIME + 5.0f )
			{
				transform.Rotate(dRotation);
				Movement.speedScale = Mathf.Lerp(0.0f, 1.0f, (Time.time - startSpeedUpTime - SPEED_UP_TIME) / 5.0f );
			}
			else
			{
				transform.Rotate(dRotation);
				Movement.speedScale = 1.0f;
				lerpSpeed = 0.0f;
				speedUp = false;
			}
		}
	}
	
	/// <summary>
	/// A horizontal section cancels pitch input, so the pitch angle and height are eased toward the
	/// path. A vertical section instead cancels yaw, easing the yaw angle and x position. The
	/// adjusted dRotation is returned for Update to apply.
	/// </summary>
	private Vector3 TutorialMovement(Vector3 dRotation) 
	{
			TunnelNode position = this.hitWall.closestBackNode.nextNode.nextNode;
			TunnelNode target = hitWall.closestBackNode.nextNode.nextNode.nextNode.nextNode;
			
			Vector3 tempRot = this.transform.eulerAngles;
			Vector3 tempPos = this.transform.position;
			
			Quaternion newRot = Quaternion.Lerp (this.transform.rotation, Quaternion.LookRotation (target.position - this.transform.position), Time.deltaTime);
			
			if (SectionedTunnel.IsTutorial == SpawnType.Horizontal || SectionedTunnel.IsTutorial == SpawnType.Any) 
			{
				dRotation.x = 0;
				tempRot.x = newRot.eulerAngles.x;
				tempPos.y = Mathf.Lerp (tempPos.y, position.position.y, 2.0f * Time.deltaTime);
			}
			
			if (SectionedTunnel.IsTutorial == SpawnType.Vertical || SectionedTunnel.IsTutorial == SpawnType.Any) 
			{
				dRotation.y = 0;
				tempRot.y = newRot.eulerAngles.y;
				tempPos.x = Mathf.Lerp (tempPos.x, position.position.x, 2.0f * Time.deltaTime);
			}
			
			this.transform.eulerAngles = tempRot;
			this.transform.position = tempPos;
			
			return dRotation;
	}
	
	IEnumerator ShowRecentering() 
	{
		this.zeroeingOutLabel.gameObject.SetActive (true);
		float dt = 0.0f;
		while (dt < 2.0f) 
		{
			// Shows a countdown from the remaining whole seconds. For example, dt 0.5 gives
			// (int)1.5 + 1 = 2, and dt 1.5 gives 1. The clamp keeps the value between 0 and 2.
			zeroeingOutLabel.text = "Recentering".Localize((Mathf.Clamp((int) (2.0f - dt) + 1, 0, 2)).ToString());
			dt += Time.deltaTime;
			yield return null;
		}
		
		StartCoroutine (HereWeGo ());
	}
	
	private IEnumerator HereWeGo() 
	{
		if (overlay.activeSelf)
			overlay.SetActive(false);
		for (int i = 0; i < this.belowOverlay.Length; i++)
			belowOverlay[i].SetActive(true);
		this.zeroeingOutLabel.text = "Here we go!".Localize();
		yield return new WaitForSeconds (this.hideLabelTime);
		zeroeingOutLabel.gameObject.SetActive (false);
		yield return new WaitForSeconds (1.0f);
		// The tutorialScriptActive flag, set inside TutorialScripts, keeps later HereWeGo runs
		// from starting the tutorial sequence again.
		if (!this.tutorialScriptActive && !freeFly && SectionedTunnel.IsTutorial != SpawnType.Any)
			StartCoroutine( TutorialScripts());
	}
	
	private IEnumerator TutorialScripts() 
	{
		tutorialScriptActive = true;

		zeroeingOutLabel.gameObject.SetActive (true);
		this.zeroeingOutLabel.text = "Horizontal Tutorial".Localize();
		yield return new WaitForSeconds (3.0f);
		zeroeingOutLabel.gameObject.SetActive (false);
		// Each tutorial stage advances only when the score reaches that section's threshold. The
		// script then counts down five one-second steps.
		while (Player.Score < SectionedTunnel.HORIZONTAL_CHANGE)
			yield return null;
		this.zeroeingOutLabel.gameObject.SetActive (true);
		this.zeroeingOutLabel.text = "Vertical Tutorial".Localize("5");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Vertical Tutorial".Localize("4");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Vertical Tutorial".Localize("3");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Vertical Tutorial".Localize("2");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Vertical Tutorial".Localize("1");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Here we go!".Localize();
		yield return new WaitForSeconds (3.0f);
		zeroeingOutLabel.gameObject.SetActive (false);
		while (Player.Score < SectionedTunnel.VERTICAL_CHANGE)
			yield return null;
		this.zeroeingOutLabel.gameObject.SetActive (true);
		this.zeroeingOutLabel.text = "Ready to Play".Localize("5");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Ready to Play".Localize("4");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Ready to Play".Localize("3");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Ready to Play".Localize("2");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Ready to Play".Localize("1");
		yield return new WaitForSeconds (1.0f);
		this.zeroeingOutLabel.text = "Here we go!".Localize();
		yield return new WaitForSeconds (3.0f);
		zeroeingOutLabel.gameObject.SetActive (false);
	}
	
	void UpdateLabel() 
	{
		if (Time.time > startTime + startUpTime) gameStarted = true;

		if (HaveControl)
		 {
			if (hideLabel)
			 {
				hideLabel = false;
				StartCoroutine(HereWeGo());
			 }
		}
		
		else
		{
			// hideLabel records that control was lost, so regaining it in the branch above starts
			// HereWeGo exactly once.
			if (!hideLabel)
				hideLabel = true;
			if (!gameStarted)
				{
				if (!countingDown) 
				{
					startTime = Time.time;
					// A new touch starts the countdown, but not while time is frozen. After that,
					// startTime stays fixed for startUpTime seconds.
					if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began && Time.timeScale != 0)
					 countingDown = true;
				} 
				else {
					// The countdown is capped at 3. For example, with startUpTime 2 and 0.4 s
					// elapsed, (int)1.6 + 1 gives 2.
					zeroeingOutLabel.text = "Please hold steady".Localize() + " " + Mathf.Min (3, ((int) (startUpTime - (Time.time - startTime)) + 1)).ToString();
				} 
			}
		} 
	}
	
	private void UpdateMobileMovement() 
	{
		if (movementType == MoveType.Accelerometer)
			UpdateMovementAccelerometer();
		else if (movementType == MoveType.TouchControls)
			UpdateMovementTouch();
		else 
			UpdateMovementGyroscope();
	}

	private void UpdateMovementTouch() 
	{
		if (Input.touches.Length == 0)
		{
			dRotation = Vector3.zero;
			touchID = -1;
		}
		else
		{
			// A new finger, or the first touch, sets the anchor. Later frames steer by the offset
			// from that anchor: with the default maxTouchChange of 100, a 150-pixel drag gives 50
			// degrees per second, clamped to ±100.
			if (touchID == -1 || touchID != Input.touches[0].fingerId)
			{
				touchID = Input.touches[0].fingerId;
				initialPosition = Input.touches[0].position;
			}
			else
			{
				Vector2 pos = Input.touches[0].position;
				dRotation = new Vector3(Time.deltaTime * -Mathf.Clamp(maxTouchChange/300.0f * (pos.y - initialPosition.y), -maxTouchChange, maxTouchChange),
 										Time.deltaTime * Mathf.Clamp(maxTouchChange/300.0f * (pos.x - initialPosition.x), -maxTouchChange, maxTouchChange), 0.0f);
			}
		}
	}

	private void UpdateMovementGyroscope() 
	{
		if(Pause.isPaused)
		{
			this.dRotation = Vector3.zero;
		}
		else
		{
			// Pitch and yaw rates are negated while roll is kept, and all are doubled. Pausing
			// zeroes rotation instead.
			dRotation = 2.0f * new Vector3(-Input.gyro.rotationRate.x, -Input.gyro.rotationRate.y, Input.gyro.rotationRate.z);
		}
	}

	private void UpdateMovementAccelerometer() 
	{
		float deltaRotation;
		float yMove = Input.acceleration.y;
		float zMove = Input.acceleration.z;
		Vector3 accelerateRot = new Vector2((Mathf.Sin (zeroedAngle.y)) * zMove + Mathf.Cos (zeroedAngle.y) * yMove, Input.acceleration.x - zeroedAngle.x);
		
		float scale = 1.0f;
		
		if (sensitiveControls)
			scale = 0.5f + Mathf.Min (0.5f, Player.Score / 3000.0f);
		
		deltaRotation = Time.deltaTime * scale * maxAccelerometerChange; 
		dRotation = new Vector3 (deltaRotation * accelerateRot.x, deltaRotation * accelerateRot.y, 0.0f);
	}

	private void UpdateComputerMovement() 
	{
			UpdateByVelocityRotation();
	}
	
	void UpdateByVelocityRotation()
	{
		dRotation = Time.deltaTime * 2 * maxAccelerometerChange * new Vector3(Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0.0f);
	}
	
	void UpdateByPositionalRotation()
	{
		Vector2 mouseRot = 0.1f * new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
		float angle = Mathf.Atan2(mouseRot.y, mouseRot.x);
		float scale = Mathf.Clamp(mouseRot.magnitude, 0.0f, 1.0f);
		mouseRot = scale * new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
		float deltaRotation = Time.deltaTime * maxReticuleChange;
		dRotation = new Vector3(-deltaRotation * mouseRot.y, deltaRotation * mouseRot.x, 0.0f);
	}
	
	/// <summary>
	/// Maps a stored input name to its display label. Any other string, including "Touch", maps to
	/// "Touch".
	/// </summary>
	public static string GetInputMode(string input) 
	{
		if (input == "Gyroscope")
			return "Body";
		else if (input == "Accelerometer")
			return "Tilt";
		else
			return "Touch";	
	}
}
