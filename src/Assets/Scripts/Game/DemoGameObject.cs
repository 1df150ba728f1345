/*
 * Destroys this object whenever isDemoObject equals the full-game flag.
 */
using UnityEngine;

public class DemoGameObject : MonoBehaviour {
	
	public bool isDemoObject = true;
	
	void Start () {
		if(isDemoObject == GameData.FULL_GAME) {
			DestroyImmediate(this.gameObject);
		}
	}
}
