/*
 * At start, initialises the Facebook and Twitter helpers and gives MusicController the button
 * sound clips.
 */
using UnityEngine;

public class Default : MonoBehaviour {
	public AudioClip[] buttonClips;
	
	void Start () {
		FacebookUtil.init();
		TwitterUtil.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
		MusicController.buttonClips = buttonClips;
	}
}
