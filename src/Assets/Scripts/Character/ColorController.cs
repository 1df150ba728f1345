/*
 * Holds a colors array; its Start and Update are empty.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {
	
	public GameObject[] colors;
	
	void Start () {
	}
	
	void Update () {
	}
}
