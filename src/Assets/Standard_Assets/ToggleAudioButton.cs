/*
 * Toggles music volume between 0 and 1 on click and saves it in PlayerPrefs. Each Update shows the
 * localized on or off label.
 */
using UnityEngine;

public class ToggleAudioButton : ButtonSelected
{
	public GUIText displayedText;
	
	private string AUDIO_ON = "Audio On";
	private string AUDIO_OFF = "Audio Off";
	
	protected override void Start () {
		AUDIO_ON = AUDIO_ON.Localize();
		AUDIO_OFF = AUDIO_OFF.Localize();
		base.Start();
	}
	
	protected override void Update () {
		if (MusicController.volume != 0) {
			if (displayedText.text != AUDIO_ON)
				displayedText.text = AUDIO_ON;
		} else if (displayedText.text != AUDIO_OFF)
			displayedText.text = AUDIO_OFF;
		
		base.Update();
	}
	
	protected override void ButtonClicked () {
		// Any nonzero volume counts as on, so a click sets it to zero.
		MusicController.volume = (MusicController.volume == 0) ? 1 : 0;
		PlayerPrefs.SetFloat("Audio Volume", MusicController.volume);
		PlayerPrefs.Save();
	}
}
