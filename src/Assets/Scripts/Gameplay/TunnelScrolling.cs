/*
 * Scrolls the tunnel texture sideways faster as the score rises. On the title scene Start sets a
 * fixed 0.7 of maxXSpeed and slows vertical scrolling. Elsewhere, Update picks a step of maxXSpeed
 * from the score and scales it by the ring time scale.
 */
using UnityEngine;

public class TunnelScrolling : TextureOffsetScrolling 
{
	public int jump = 1000;
	public int partitions = 4;
	public float maxXSpeed;
	bool mainMenu;
	
	#region Start ()
	private void Start () {
		mainMenu = Application.loadedLevelName == "Title";
		if (mainMenu) {
			offSetSpeed.x = 0.7f * maxXSpeed;
			offSetSpeed.y *= 0.3f;
		}
	}
	#endregion

	protected override void Update () {
		if (!mainMenu) {
			// The steps are exclusive, so a score of 3000 gives half of maxXSpeed and exactly 1000
			// gives zero.
			if (Player.Score > 8000) {
				offSetSpeed.x = maxXSpeed;
			} else if (Player.Score > 4000) {
				offSetSpeed.x = 0.75f * maxXSpeed;
			} else if (Player.Score > 2000) {
				offSetSpeed.x = 0.50f * maxXSpeed;
			} else if (Player.Score > 1000) {
				offSetSpeed.x = 0.25f * maxXSpeed;
			} else {
				offSetSpeed.x = 0;
			}
			offSetSpeed.x *= RingController.RingTimeScale;
		}
		
		base.Update();
	}
}
