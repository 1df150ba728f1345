/*
 * On a trigger hit from layer 8, adds a life while the player has any left, then plays feedback
 * effects.
 */
using UnityEngine;

public class AddLife : MonoBehaviour
{
	public AudioClip clip;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8 && Player.lives > 0) {
			Player.lives++;
			DisplayText3D.Show("+1 Life");
			MusicController.Play(clip);
			MagicMovement.ExecuteSpin();
			TunnelColorRotation.LifeGained();
		}
	}
}
