/*
 * A ButtonSelected whose click override takes no action.
 */
using UnityEngine;

public class PurchaseGameButton : ButtonSelected 
{
	protected override void ButtonClicked ()
	{
	}
}
