/*
 * On Start, loads the scene named in scene, "Title" by default.
 */
using UnityEngine;

public class QuickStartScene:MonoBehaviour
{
	public string scene = "Title";
	
	void Start()
	{
		Application.LoadLevel(scene);
	}
	
}
