/*
 * Loads the named level waitTime seconds after Start, using a coroutine.
 */
using System.Collections;
using UnityEngine;

public class WaitAndLoad : MonoBehaviour 
{
	public float waitTime = 3;
	public string level;

	private void Start () {
		StartCoroutine(Load());
	}

	private IEnumerator Load () {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(level);
	}
}
