/*
 * Pause overlay: a double tap or Escape opens it and pauses the music. The continue button closes
 * it and resumes the music. The exit button fades out and loads the Title scene. The cursor is
 * unlocked while the overlay is shown.
 */
using UnityEngine;
using System.Collections;

public class Preferences : OverlayingScreen 
{
	public ButtonSelected continueButton;
	public ButtonSelected exitButton;
	
	protected override void Start() 
	{
		// Replaces the assigned prefab references with new instances under genericParent before
		// the base setup runs.
		this.continueButton = (ButtonSelected) Instantiate(this.continueButton);
		this.continueButton.transform.parent = this.genericParent;
		this.exitButton = (ButtonSelected) Instantiate(this.exitButton);
		this.exitButton.transform.parent = this.genericParent;
		base.Start();
	}
	
	protected void Update()
	{
		if(!isOpen)
		{
			// && binds tighter than ||, so either a double tap or Escape opens the window.
			if(Input.touchCount > 0 && Input.GetTouch(0).tapCount == 2 || Input.GetKeyDown(KeyCode.Escape))
			{
				this.OpenWindow();
				return;
			}
		}
		if(this.continueButton.selected)
		{
			this.CloseWindow();
		}
		else if(this.exitButton.selected)
		{
			// The flag is cleared first, so the exit coroutine starts only once.
			this.exitButton.selected = false;
			StartCoroutine(this.ExitGame());
		}
	}
	
	IEnumerator ExitGame()
	{
		FadeScreen.FadeIn = false;
		// WaitForSeconds uses scaled time, so timeScale is restored first. Otherwise the wait
		// would not finish while paused.
		Time.timeScale = 1.0f;
		yield return new WaitForSeconds(1.0f);
		Screen.lockCursor = false;
		Application.LoadLevel("Title");
	}
	
	public override void CloseWindow()
	{
		base.CloseWindow();
		this.continueButton.selected = false;
		GetComponent<MusicController>().Play();
	}
	
	public override void OpenWindow()
	{
		base.OpenWindow();
		GetComponent<MusicController>().Pause();
	}
	
	protected override void SetObjects (bool isActive)
	{
		Screen.lockCursor = !isActive;
		base.SetObjects(isActive);
	}
}
