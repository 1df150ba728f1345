/*
 * Button that resumes the game through the assigned Pause object.
 */
using UnityEngine;

public class ResumeButton : ButtonSelected {
	public Pause pause;

	protected override void ButtonClicked () {
		pause.ResumeGame ();
	}
}
