using UnityEngine;

public class LivesScript : DisplayChange {
	
	
	// Use this for initialization
	protected override void Start () {
		val = Player.lives;
		base.Start();
	}
	
	//to overwrite
	protected override void Update () {
		val = Player.lives;
		base.Update();
	}
}
