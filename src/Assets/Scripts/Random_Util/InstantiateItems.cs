using UnityEngine;
using System.Collections;

/// Performance enhancing technique sets _so_ much else in the scene to be inactive,
/// we can then load the items we want to be instantiated gradually in our next scene
/// to show the user that the load is actually happening. 
public class InstantiateItems : MonoBehaviour {
	public GameObject[] gameObjectSchematics;
	//list of objects we want to instantiate
	
	// Use this for initialization
	IEnumerator Start () {
		yield return null;
		yield return null;//wait one frame for these conditions to be right
		for(int i = 0; i < gameObjectSchematics.Length; i++){
			Instantiate(gameObjectSchematics[i]);
			yield return null;//wait one frame for everything to work normal
		}
	}
	
	

}
