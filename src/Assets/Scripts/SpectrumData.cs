/*
 * Each frame, reads the attached audio source's 1024-bin spectrum and averages it into four equal
 * bands of 256 bins, scaled by 50, in static arrays any script can read.
 */
using UnityEngine;

public class SpectrumData : MonoBehaviour {

	public static float[] spectrum = new float[1024];
	public static float[] colors = new float[4]; 
	
	void Update () {
		audio.GetSpectrumData(spectrum, 0, FFTWindow.Rectangular);
		
		int distance = spectrum.Length / colors.Length;
		
		for(int i = 0; i < colors.Length; i++){
			colors[i] = 0;
			for(int j = distance * (i + 1), k = distance * i; k < j; k++)
				colors[i] += spectrum[k];
			colors[i] /= distance;
			colors[i] *= 50;
		}
	}
}
