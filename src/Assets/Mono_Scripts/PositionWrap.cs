/*
 * Component with an inspector-set center transform and distance; Start and Update are empty.
 */
using UnityEngine;

public class PositionWrap : MonoBehaviour 
{
	public Transform center;
	public float distance;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

}
