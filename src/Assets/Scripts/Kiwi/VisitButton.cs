/*
 * Opens the configured url in the browser when clicked.
 */
using UnityEngine;

public class VisitButton : ButtonSelected
{
	public string url = "http://www.studio.example";

	protected override void ButtonClicked () {
		Application.OpenURL(url);
	}
}
