/*
 * Downloads an audio clip from downloadURL at start and plays it on the attached audio source;
 * clicking does nothing.
 */
using UnityEngine;
using System.Collections;

public class MusicButton : ColorButton {
	public string songName;
	public string downloadURL;
	public AudioType audioType;
	private AudioClip audioClip;
	
	// Use this for initialization
	protected override void Start () {
		StartCoroutine(DownloadSong());
		base.Start();
	}
	
	IEnumerator DownloadSong(){
		WWW www = new WWW(downloadURL);
        // Suspends the coroutine until the download finishes.
        yield return www;
		Debug.Log("Finished!");
		audio.clip = www.audioClip;
		audio.Play();
	}
	
	protected override void ButtonClicked(){
	}
}
