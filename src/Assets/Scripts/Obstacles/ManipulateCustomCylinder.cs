/*
 * Warps the mesh once at start into a twist. Each vertex is shifted by a radius-3 offset in XY
 * whose angle is 5 times its z. Normals and bounds are recalculated, and the collider gets the
 * warped mesh.
 */
using UnityEngine;

public class ManipulateCustomCylinder : CustomCylinder {

	// Use this for initialization
	void Start () {
		ManipulateCylinder();
	}
	
	void ManipulateCylinder(){
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
        Vector3[] vertices = mesh.vertices;
        Vector3[] circles = new Vector3[vertices.Length];
        for(int i = 0; i < circles.Length; i++){
            circles[i] = new Vector3(20*Mathf.Cos(0.01f*i), 20*Mathf.Sin(0.01f*i));
        }
        for(int i = 0; i < vertices.Length; i++){
            // At z = 0 the shift is +3 in x. At z ≈ 0.314 the angle is π/2, so the shift is +3 in
            // y.
            vertices[i]+= 3*(new Vector3(Mathf.Cos(5*vertices[i].z), Mathf.Sin(5*vertices[i].z)));
        }
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		
		MeshCollider meshCollider = (MeshCollider)GetComponent(typeof(MeshCollider));
		meshCollider.sharedMesh = mesh;
	}
}
