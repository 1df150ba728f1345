/*
 * On click, opens the scene of the required StartScene component.
 */
using UnityEngine;

[RequireComponent(typeof(StartScene))]
public class StartSceneButton : ButtonSelected
{
	protected override void ButtonClicked () {
		GetComponent<StartScene>().OpenScene();
	}
}
