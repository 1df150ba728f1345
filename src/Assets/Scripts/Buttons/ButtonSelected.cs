/*
 * Base for touch buttons drawn with a guiTexture. Update polls the first touch only while
 * FadeScreen.FadeIn is true, the texture is enabled and more than a second has passed since the
 * shared timeLastPressed. A touch that begins on the texture marks the button selected. When no
 * touch is on the texture any more, a short press logs an event, plays the button sound and calls
 * the subclass's ButtonClicked. SetColor then tints the texture every frame from the selected
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The base class for all of our buttons.
/// Supports touch, and uses guiTexture for display.
/// 
/// Child classes should implement ButtonClicked().
/// </summary>
[ExecuteInEditMode]
public abstract class ButtonSelected : MonoBehaviour
{
	/// <summary>
	/// Grey tints with alpha 0.3 when idle and 0.5 when held; ColorButton reuses just these alphas.
	/// </summary>
	protected static Color DESELECTED_COLOR = new Color(0.5f, 0.5f, 0.5f, 0.3f);
	protected static Color SELECTED_COLOR = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	
	protected static Color UNAVAILABLE_SELECTED_COLOR = new Color(0.0f, 0.0f, 0.0f, 0.5f);
	protected static Color UNAVAILABLE_DESELECTED_COLOR = new Color(0.0f, 0.0f, 0.0f, 0.25f);
	
	/// <summary>
	/// Static, so every button shares one value for the one-second input gate in Update.
	/// </summary>
	private static float timeLastPressed = 0.0f;
	
	public bool selected = false;
	/// <summary>
	/// startPos is where the touch began on the texture, and currentPos is the last point seen on
	/// it.
	/// </summary>
	private Vector2 startPos = new Vector2();
	private Vector2 currentPos = new Vector2();
	
	/// <summary>
	/// Set the color of the ButtonSelected image.
	/// </summary>
	protected virtual void Start() {
		SetColor();
	}
	
	protected virtual void Update() {
		// SetColor runs even when input is gated, so the tint always follows selected.
		if(FadeScreen.FadeIn && guiTexture.enabled && Time.realtimeSinceStartup - 1.0f > timeLastPressed) {
			CheckButtonPress();
		}
		SetColor();
	}
	
	protected virtual void SetColor() {
		if(selected) {
			if(guiTexture.color != SELECTED_COLOR) {
				guiTexture.color = SELECTED_COLOR;
			}
		} else {
			if(guiTexture.color != DESELECTED_COLOR) {
				guiTexture.color = DESELECTED_COLOR;
			}
		}
	}
	
	protected void SetInactiveColor() {
		if(selected) {
			if(guiTexture.color != UNAVAILABLE_SELECTED_COLOR) {
				guiTexture.color = UNAVAILABLE_SELECTED_COLOR;
			}
		} else {
			if(guiTexture.color != UNAVAILABLE_DESELECTED_COLOR) {
				guiTexture.color = UNAVAILABLE_DESELECTED_COLOR;
			}
		}
	}
	
	private void CheckButtonPress() {
		if(Input.touchCount > 0 && guiTexture.HitTest(Input.touches[0].position)) {
			
			currentPos = Input.touches[0].position;	
			
			// A finger sliding onto the texture updates currentPos but never selects the button;
			// only a touch that begins on it does.
			if(Input.touches[0].phase == TouchPhase.Began) {
				startPos = currentPos;
				selected = true;
			}
			
		} else {
			// A release is a click only if the touch moved less than 150 pixels while on the
			// texture. For example, a start at (100,100) and a last point at (200,100) gives 100
			// and clicks, while (300,100) gives 200 and is dropped.
			if(selected) {
				// Wait until the user lifts their finger
				if(Vector2.Distance(startPos, currentPos) < 150.0f) {
					
					string eventID = "Button Pressed";
					Dictionary<string, string> eventParameters = new Dictionary<string, string>();
					eventParameters.Add("name", Application.loadedLevelName + "." + name);
					FlurryUtil.logEvent(eventID, eventParameters, false);
					
					MusicController.PlayButton();
					ButtonClicked();
				}
			}
			// Cleared on every frame without a touch on the texture, so one press fires
			// ButtonClicked once.
			selected = false;
		}
	}
	
	protected abstract void ButtonClicked();
}
