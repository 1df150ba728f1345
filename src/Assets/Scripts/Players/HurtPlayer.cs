/*
 * Kills the player when a layer 8 object enters this trigger without a ring shield or the
 * Invincible flag, then disables this object.
 */
using UnityEngine;

public class HurtPlayer : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8 && !RingController.ShieldActive && ((Player.currentPlayerState & PlayerState.Invincible) != PlayerState.Invincible)) {

			Player.currentPlayerState = PlayerState.Dead;
			gameObject.SetActive(false);
		}
	}
}
