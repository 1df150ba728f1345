/*
 * Scores ring pickups through static state shared by all rings. Each ring takes a sequential index
 * at Start; collecting rings in index order raises the per-ring value, and breaking the order
 * lowers it. The value times MULTIPLIER is added to the player's score and can trigger text, sound
 * and light feedback.
 */
using UnityEngine;

public class AffectScore : MonoBehaviour
{
	public bool doEffect = true;
	public bool canDeactivate = true;

	private const int START_RING_VALUE = 100;
	public static int RINGS_COLLECTED;
	public static int MULTIPLIER = 1;
	
	public static int SCORE_VALUE;
	private static int PREV_SCORE_VALUE;

	public static int MAX_GAME_SCORE_VALUE;

	public AudioClip clip;
	public bool goldRing;

	private static int CURRENT_INDEX = -1;
	private static int RING_MAX_INDEX;
	private int index;
	
	public static void NewGameStart(){
		RINGS_COLLECTED = 0;
		MAX_GAME_SCORE_VALUE = 0;
		SCORE_VALUE = START_RING_VALUE;
		PREV_SCORE_VALUE = START_RING_VALUE;
	}
	
	void Start()
	{
		// NewGameStart does not reset RING_MAX_INDEX, so indices keep rising across games.
		index = RING_MAX_INDEX;
		RING_MAX_INDEX++;
	}

	void OnDestroy(){
		Ring ring = GetComponent<Ring>();
		// A magnetized ring destroyed before being collected still scores.
		if (ring.Magnetized && !ring.Collected){
			Collected();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8) {
			Collected();
		}
	}
	
	void Collected(){
		RINGS_COLLECTED += goldRing ? 4 : 1;
		// When the next expected ring is taken, a value of 100 becomes 125, or 150 for gold,
		// capped at 1000.
		if (CURRENT_INDEX == index) {
			CURRENT_INDEX++;
			SCORE_VALUE += goldRing ? 50 : 25;
			SCORE_VALUE = Mathf.Min(1000, SCORE_VALUE);
		}
		else {
			// When out of order, a value of 900 drops to 600, 700 to 500, and 300 to 200, never
			// falling below 100.
			CURRENT_INDEX = index+1;
			if (SCORE_VALUE > 800) {
				SCORE_VALUE -= 300;
			}
			else if (SCORE_VALUE > 600) {
				SCORE_VALUE -= 200;
			}
			else {
				SCORE_VALUE -= START_RING_VALUE;
				SCORE_VALUE = Mathf.Max(START_RING_VALUE, SCORE_VALUE);
			}
		}
		CheckMaxRingScore();
		Player.Score += MULTIPLIER * SCORE_VALUE;
		RingScoreChange.ScoreChange = MULTIPLIER * SCORE_VALUE;
		if (doEffect) {
			// In free-fly mode the text shows the ring count instead of the value.
			if (PlayerRotate.FreeFly)
				DisplayText3D.Show(RINGS_COLLECTED.ToString());
			else
				DisplayText3D.Show(SCORE_VALUE.ToString()+ (MULTIPLIER != 1 ? "x"+MULTIPLIER : string.Empty));
			MusicController.Play(clip);
			MagicMovement.ExecuteSpin();
			PitchLightColorSaturation.ExecuteScoreEffect();
		}
	}

	void CheckMaxRingScore(){
		if (SCORE_VALUE > MAX_GAME_SCORE_VALUE){
			MAX_GAME_SCORE_VALUE = SCORE_VALUE;
		}
		PREV_SCORE_VALUE = SCORE_VALUE;
	}

	void Removing(){
		gameObject.SetActive(false);
	}
}
