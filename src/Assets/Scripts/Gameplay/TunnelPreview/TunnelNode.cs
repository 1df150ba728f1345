/*
 * A linked-list node holding a tunnel ring's pose and radius; GetMatrix leaves radius out.
 */
using System;
using UnityEngine;

[Serializable]
public class TunnelNode
{
	public Vector3 position;
	public Quaternion rotation;
	public float radius;
	public TunnelNode nextNode;
	
	public Matrix4x4 GetMatrix()
	{
		return Matrix4x4.TRS(position, rotation , Vector3.one);
	}
}
