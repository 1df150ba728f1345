/*
 * Removes itself on start: after base setup it deactivates and destroys its own object, and clicks
 * do nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MoveToGetRingsButton : ButtonSelected {
	public MoveToPosition positionToChange;

	
	// Use this for initialization
	protected override void Start () {
		base.Start();
		gameObject.SetActive(false);
		Destroy(gameObject);
	}
	
	protected override void ButtonClicked(){
	}
}
