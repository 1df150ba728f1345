/*
 * When clicked, copies the button's current texture colour onto the material.
 */
using UnityEngine;

public class ChangeColorButton : ColorButton {
	
	public Material materialToChange;
		
	protected override void ButtonClicked ()
	{
		materialToChange.color = guiTexture.color;
	}
}
