using UnityEngine;

public class MusicController : MonoBehaviour {
	
	
	/// <summary>
	/// Four colors per clip, one for each of the four colorSaturations entries set in
	/// SetSaturationColors.
	/// </summary>
	[System.Serializable]
	public class ClipColors{
		public Color[] colors = new Color[4];
	}
	
	
	
	public static bool musicPlaying = false;
	//for misc music, such as button clicks and story play, etc.
	public static float volume = 1;
	private static int buttonIndex = 0;
	public static AudioClip[] buttonClips;
	/// <summary>
	/// Set in Start and cleared in OnDestroy; while null, the static Play methods fall back to the
	/// main camera.
	/// </summary>
	private static MusicController musicController;
	
	//for transitions between songs
	public PitchColorSaturation[] colorSaturations;
	public MusicController.ClipColors[] colorsForClips;//holder for saturationColors
	
	
	//for the music within the game
	public AudioClip[] audioClips;
	/// <summary>
	/// The play order: positions into audioClips, filled by ShuffleClips.
	/// </summary>
	private int[] audioClipIndices;
	private AudioSource[] audioSources;
	private int activeSource = 0;
	private int audioIndex = 0;
	private bool transition = false;
	private float elapsedTransition = 5;
	
	/// Used for Achievement press - out of focus.NET and misc. buttons.
	public static void PlayButton(){
		//if it returns null, that means that it isn't playing from the title screen or from the game menu.
		//in that case, set the button volume to the main camera.
		if(musicController == null){
			Camera.main.audio.PlayOneShot(buttonClips[buttonIndex++], 0.75f);
		}
		else{ //it is playing through the music fine. grab the activeSource to play the correct clip.
			musicController.audioSources[musicController.activeSource].PlayOneShot(buttonClips[buttonIndex++], 0.75f);
		}
		// Wraps after playing so the next call stays in range and the clips cycle in order.
		if(buttonIndex >= buttonClips.Length){buttonIndex = 0;}
	}
	
	public static void Play(AudioClip clip){
		if(musicController == null){
			Camera.main.audio.PlayOneShot(clip, 0.75f);
		}
		else{ //it is playing through the music fine. grab the activeSource to play the correct clip.
			musicController.audioSources[musicController.activeSource].PlayOneShot(clip, 0.75f);
		}
	}
	
	// Use this for initialization
	void Start () {
		musicController = this;
		// Must run before audioClipIndices is indexed below.
		ShuffleClips();
		audioSources = GetComponents<AudioSource>();
		audioSources[activeSource].clip = audioClips[audioClipIndices[audioIndex]];
		audioSources[activeSource].Play();
		SetSaturationColors(1);
		CheckPlayer();
	}
	
	void OnDestroy(){
		musicController = null;
	}
	
	void ShuffleClips(){
		audioClipIndices = new int[audioClips.Length];
		for(int i = 0; i < audioClipIndices.Length; i++) audioClipIndices[i] = i;
		// Without the full game only clips 0 and 8 alternate, in random order, so audioClips needs
		// at least nine entries.
		if(!GameData.FULL_GAME){
			if (UnityEngine.Random.Range(0,2) == 0){
				audioClipIndices[0] = 0;
				audioClipIndices[1] = 8;
			}
			else{
				audioClipIndices[0] = 8;
				audioClipIndices[1] = 0;
			}
			return;
		}
		
		//shuffle time
		for(int i=audioClipIndices.Length-1; i>=1; i--){
			int j = UnityEngine.Random.Range(0, i+1);
			int tmp = audioClipIndices[j];
			audioClipIndices[j] = audioClipIndices[i];
			audioClipIndices[i] = tmp;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(transition){ //make the transition between clips
			elapsedTransition += Time.deltaTime;
			
			if(elapsedTransition > 5){
				transition = false;
				audioSources[activeSource].volume = volume;
				audioSources[(activeSource+1)%2].volume = 0;
				SetSaturationColors(1);
			}
			else{
				// Linear crossfade, e.g. at 2.5 s both sources sit at half of volume.
				audioSources[activeSource].volume = Mathf.Lerp(0, volume, elapsedTransition/5f);
				audioSources[(activeSource+1)%2].volume = Mathf.Lerp(volume, 0, elapsedTransition/5f);
				SetSaturationColors(elapsedTransition/5f);
			}
		}
		else if(audioSources[activeSource].clip.length-audioSources[activeSource].time <= 5){//a duration of 5 seconds is used for the transition between clips.
			activeSource = (activeSource+1)%2;
			audioIndex = (audioIndex+1)%(GameData.FULL_GAME ? audioClipIndices.Length : 2);
			audioSources[activeSource].clip = audioClips[audioClipIndices[audioIndex]];
			// Starts silent so the fade rises from zero.
			audioSources[activeSource].volume = 0;
			audioSources[activeSource].Play();
			transition = true;
			elapsedTransition = 0;
		}
		else{
			audioSources[activeSource].volume = volume;
			audioSources[(activeSource+1)%2].volume = 0;
		}
	}
	
	void OnApplicationPause(bool paused){
		//only need to check if its allowed to play (that WE BUSY LOGO) will change
		if(!GameData.BUSY){
			CheckPlayer();
		}
	}
	
	
	public void CheckPlayer(){
		musicPlaying = OBJCPlugin.IsMusicPlaying();
		volume = PlayerPrefs.GetFloat("Audio Volume", 1);
		// Mutes the game music while other music is playing on the device.
		volume = (musicPlaying) ? 0 : volume;
		for(int i = 0; i < audioSources.Length; i++){
			audioSources[i].volume = volume;
		}
	}
	
	public float Pitch{
		set{
			for(int i = 0; i < audioSources.Length; i++){
				audioSources[i].pitch = value;
			}
		}
		get{ return audioSources[0].pitch; }
	}
	
	public void Play(){
		audioSources[activeSource].Play();
	}
	
	public void Pause(){
		for(int i = 0; i < audioSources.Length; i++){
			audioSources[i].Pause();
		}
	}
	
	private void SetSaturationColors(float ratio){
		if(colorSaturations == null || colorSaturations.Length == 0){ return; }
		int played = GameData.FULL_GAME ? audioClipIndices.Length : 2;
		// Adding played before subtracting keeps the modulo non-negative, e.g. audioIndex 0 with
		// played 2 gives prev 1.
		int prev = (audioIndex+played-1)%(played);
		for(int i = 0; i < 4; i++){
			colorSaturations[i].InitialColor = Color.Lerp(colorsForClips[audioClipIndices[prev]].colors[i], colorsForClips[audioClipIndices[audioIndex]].colors[i], ratio);
		}
	}
}
