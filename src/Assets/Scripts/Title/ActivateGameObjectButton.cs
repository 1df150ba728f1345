/*
 * On click, activates the GameObject assigned in the inspector.
 */
using UnityEngine;

public class ActivateGameObjectButton : ButtonSelected
{
	public GameObject toActivate;

	protected override void ButtonClicked()
	{
		toActivate.SetActive(true);
	}
}
