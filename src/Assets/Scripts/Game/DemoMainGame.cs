/*
 * In the demo, ends play once the score reaches scoreToStopDemo. It marks the player dead with no
 * lives left, then after five seconds stops time and pauses the music. Each frame it also calls
 * SetChildren(true) and advances orderedLerps, one per interval.
 */
using UnityEngine;
using System.Collections;

public class DemoMainGame : MonoBehaviour {
	
	public static int scoreToStop;
	
	public int scoreToStopDemo = 5000;
	public MusicController musicController;
	
	public TransformLerp[] orderedLerps;
	
	public float timeBetweenLerps = 1.0f;
	
	bool stoppedGame;
	
	float prevChangeTime;
	int lerpIndex;
	
	void Start () {
		scoreToStop = scoreToStopDemo;
		if(GameData.FULL_GAME) {
			Debug.Log("This game has been bought. Removing demo script.");
			DestroyImmediate(this.gameObject);
		} else {
			Debug.Log("Demo Version.");
		}
	}
	
	void Update () {
		if(!GameData.FULL_GAME && Player.Score >= scoreToStopDemo) {
			Player.currentPlayerState = PlayerState.Dead;
			Player.lives = 0;
			
			LerpInOrder();
			
			if(!stoppedGame) {
				stoppedGame = true;
				StartCoroutine(Pause());
				// Intervals use real time because the pause later sets timeScale to zero.
				prevChangeTime = Time.realtimeSinceStartup;
			}
		}
	}
	
	IEnumerator Pause() {
		yield return new WaitForSeconds(5.0f);
		Time.timeScale = 0.0f;
		musicController.Pause();
	}
	
	void LerpInOrder() {
		transform.SetChildren(true);
		if(lerpIndex < orderedLerps.Length && (Time.realtimeSinceStartup - prevChangeTime) >= timeBetweenLerps) {
			prevChangeTime = Time.realtimeSinceStartup;
			orderedLerps[lerpIndex].NextPosition();
			lerpIndex++;
		}
	}
}
