/*
 * Cycles through frames, keeping only the current GameObject active and advancing one frame, with
 * wraparound, each timePerFrame seconds.
 */
using UnityEngine;

public class SimpleAnimation : MonoBehaviour {
	
	public float timePerFrame;
	public GameObject[] frames;
	private int frameIndex;
	private float elapsedTime;
	
	void Start () {
		elapsedTime = 0;
		
		frameIndex = 0;
		frames[0].SetActive(true);
		for(int i = 1; i < frames.Length; i++)
			frames[i].SetActive(false);
	}
	
	void Update () {
		elapsedTime += Time.deltaTime;
		if(elapsedTime >= timePerFrame){
			// Subtracting keeps leftover time, yet one Update advances at most a single frame.
			elapsedTime -= timePerFrame;
			frameIndex = (frameIndex + 1) % frames.Length;
		}
		for(int i = 0; i < frameIndex; i++)
			frames[i].SetActive(false);
		frames[frameIndex].SetActive(true);
		for(int i = frameIndex + 1; i < frames.Length; i++)
			frames[i].SetActive(false);
	
	}
}
