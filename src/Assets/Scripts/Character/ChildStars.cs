/*
 * Attaches the shared "Stars" object under this object at a fixed offset, and detaches it when
 * this object is destroyed.
 */
using UnityEngine;

public class ChildStars : MonoBehaviour {
	
	private static Vector3 starLocalPosition = new Vector3(0.0f, 0.0f, 600.0f);
	
	private Transform starTransform;
	
	void Start () {
		starTransform = DontDestroy.objects["Stars"].transform;
		starTransform.parent = transform;
		starTransform.localPosition = starLocalPosition;
	}
	
	void OnDestroy () {
		// Unity reports a destroyed stars object as null.
		if(starTransform != null) {
			starTransform.parent = null;
			starTransform.localPosition = starLocalPosition;
		}
	}
}
