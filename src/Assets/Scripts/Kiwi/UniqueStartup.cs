/*
 * Keeps the practice objects in practice games and the main-game objects in every other game type,
 * destroying the other set immediately.
 */
using UnityEngine;

public class UniqueStartup : MonoBehaviour 
{	
	public GameObject[] practiceObjects;
	public GameObject[] mainGameObjects;
	
	private void Awake () {
		if (GameData.CurrentGameType == GameType.Practice) {
			for (int i = 0; i < mainGameObjects.Length; i++)
				DestroyImmediate(mainGameObjects[i]);
		} else {
			for (int i = 0; i < practiceObjects.Length; i++)
				DestroyImmediate(practiceObjects[i]);
		}
		
		// Only the component is removed; its GameObject stays in the scene.
		Destroy(this);
	}
}
