/*
 * A button whose click does nothing, because ButtonClicked is overridden with an empty body.
 */
using UnityEngine;

public class AlreadyPurchased : ButtonSelected
{
	protected override void ButtonClicked()
	{}
}
