/*
 * Keeps only the first object of each GameObject name alive across scene loads, and destroys any
 * later object that arrives with a name already in the static map.
 */
using UnityEngine;
using System.Collections.Generic;

public class DontDestroy : MonoBehaviour
{
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	
	void Awake()
	{
		if (objects.ContainsKey(name)) Destroy(gameObject);
		
		else
		{
			DontDestroyOnLoad(this);
			objects.Add(name, gameObject);
		}
	}
}
