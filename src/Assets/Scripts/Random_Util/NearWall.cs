/*
 * Aims at HitWall's nearest segment point and scales wallEffect by closeness to the wall.
 */
using UnityEngine;

public class NearWall : MonoBehaviour {
	public GameObject wallEffect;
	public HitWall hitWall;
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(hitWall.segmentPosition);
		// A ratio of 0.55 gives scale 1, and 0.05 or below gives 0.
		float dist = 2*Mathf.Max((hitWall.distanceOverRadius-0.05f),0);
		wallEffect.transform.localScale = new Vector3(dist, dist, dist);
	}
}
