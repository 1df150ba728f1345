using UnityEngine;

public class PromptGyroscopePlay : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
}
