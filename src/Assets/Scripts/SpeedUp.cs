/*
 * On collection, shows a message and calls PlayerRotate.SpeedUp.
 */
using UnityEngine;

public class SpeedUp : RingEffects
{
	protected override void Collected()
	{
		DisplayText3D.Show("Speed Up!");
		PlayerRotate.SpeedUp();
	}
}
