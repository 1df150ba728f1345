using UnityEngine;

/// Using it to make our one color slowly flicker between red, green and blue.
/// Changes its color values at a certain rate.
public class LightSpectrum : MonoBehaviour {
	public int colorIndex;
	private const float MAX_CHANGE = 0.5f;
	
	private float[] dColor = new float[3];//change in colors for each color (r, g, b)
	
	// Use this for initialization
	void Start () {
		light.color = new Color(Random.Range(0f,1f), Random.Range(0f,1f), Random.Range(0f,1f), 1);
		for(int i =0; i < dColor.Length; i++){
			dColor[i] = Random.Range(-MAX_CHANGE, MAX_CHANGE);//some amount between these 
		}
	}
	
	// Update is called once per frame
	void Update () {
		Color temp = light.color;
		
		temp.r += dColor[0]*SpectrumData.colors[colorIndex]*Time.deltaTime;
		if(temp.r <= 0 || temp.r >= 1){ dColor[0] = -dColor[0];  } //change the direction
		
		temp.g += dColor[1]*SpectrumData.colors[colorIndex]*Time.deltaTime;
		if(temp.g <= 0 || temp.g >= 1){ dColor[1] = -dColor[1];  } //change the direction
				
		temp.b += dColor[2]*SpectrumData.colors[colorIndex]*Time.deltaTime;
		if(temp.b <= 0 || temp.b >= 1){ dColor[2] = -dColor[2];  } //change the direction
		light.color = temp;
		//this doesn't change light intensity. it is still white until it reaches this threshold.
		light.intensity = Mathf.Clamp(100f*SpectrumData.colors[colorIndex], 0, 1);
	}
}
