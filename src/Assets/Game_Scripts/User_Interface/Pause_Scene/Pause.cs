/*
 * Pausing sets Time.timeScale to 0, shows pauseMenu and pauses the music; ResumeGame reverses each
 * step, and Awake clears isPaused.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public static bool isPaused;
	public GameObject pauseMenu;
	public MusicController musicController;

	void Awake () {
		isPaused = false;
	}

	public void PauseGame () {
		isPaused = true;
		Time.timeScale = 0f;
		pauseMenu.SetActive(true);
		musicController.Pause();
	}

	public void ResumeGame () {
		isPaused = false;
		Time.timeScale = 1f;
		pauseMenu.SetActive(false);
		musicController.Play();
	}
}
