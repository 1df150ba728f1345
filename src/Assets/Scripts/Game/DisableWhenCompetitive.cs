/*
 * Calls SetChildren(false) on its transform when the game type is Competitive.
 */
using UnityEngine;

public class DisableWhenCompetitive : MonoBehaviour {
	
	void Start () {
		if(GameData.CurrentGameType == GameType.Competitive) {
			transform.SetChildren(false);
		}
	}
}
