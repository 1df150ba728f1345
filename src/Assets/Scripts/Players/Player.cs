/*
 * Holds the player's lives, score, deaths, play time and state in static fields, which Awake
 * resets, giving startLives lives. The state setter takes lives: going to Dead from another state
 * with lives left costs one life and counts a death. Update ends invincibility after 3 seconds and
 * shows endScreen at 0 lives.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static int Score;
	public static int lives;
	public static int deaths;
	public static float timePlaying;
	public static Transform mainTrans;
	static PlayerState state = PlayerState.Alive;

	public int startLives = 3;
	public GameObject endScreen;
	float invincibleFor;

	public static PlayerState currentPlayerState {
		get { return state; }
		set {
			if (value == PlayerState.ChangedDirecting && (state == PlayerState.Dead || (state & PlayerState.Invincible) != 0)) return;
			if (value == PlayerState.Dead && state != PlayerState.Dead && lives > 0) {
				lives--;
				deaths++;
			}
			state = value;
		}
	}

	void Awake () {
		Score = deaths = 0;
		timePlaying = 0f;
		lives = startLives;
		state = PlayerState.Alive;
		mainTrans = transform;
	}

	void Update () {
		if (state == (PlayerState.Alive | PlayerState.Invincible)) {
			if ((invincibleFor += Time.deltaTime) > 3f) state = PlayerState.Alive;
		} else invincibleFor = 0f;
		if (state == PlayerState.ChangedDirecting && SectionedTunnel.IsTutorial != SpawnType.None) state = PlayerState.Alive;
		if (PlayerRotate.gameStarted && state != PlayerState.Dead) timePlaying += Time.deltaTime;
		if (lives <= 0 && !endScreen.activeSelf) endScreen.SetActive(true);
	}
}
