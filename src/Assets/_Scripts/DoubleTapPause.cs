/*
 * Pauses the game on every frame in which the first touch counts more than one tap.
 */
using UnityEngine;

public class DoubleTapPause : MonoBehaviour
{
	public Pause pause;
	
	void Update()
	{
		if (Input.touchCount > 0)
		{
			if (Input.touches[0].tapCount > 1)
				pause.PauseGame();
		}
	}
}
