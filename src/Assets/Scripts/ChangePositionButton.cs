/*
 * Sends a MoveToPosition toward a target transform, and ignores clicks while it is already moving.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChangePositionButton : ButtonSelected {

	public MoveToPosition positionToChange;
	public Transform moveTo;

	protected override void ButtonClicked ()
	{
		if(positionToChange.moving == false) {
			positionToChange.SetMoveTo(moveTo);
		}
	}
}
