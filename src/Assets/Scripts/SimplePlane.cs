/*
 * Gives every object with this component one shared quad spanning −1 to 1 in X and Y, with normals
 * facing −Z. The mesh is stored in a static field, so it is built only on the first Awake and
 * reused afterward. The attribute makes this run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SimplePlane : MonoBehaviour {
	
	private static Mesh mesh;
	
	void Awake () {
		if(mesh == null)
			CreateMesh(out mesh);
		GetComponent<MeshFilter>().sharedMesh = mesh;
	}
	
	void CreateMesh(out Mesh mesh)
	{
		mesh = new Mesh();
		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(-1,-1, 0);
		vertices[1] = new Vector3(-1, 1, 0);
		vertices[2] = new Vector3( 1, 1, 0);
		vertices[3] = new Vector3( 1,-1, 0);
		
		Vector2[] uvs = new Vector2[4];
		uvs[0] = new Vector2(0, 0);
		uvs[1] = new Vector2(0, 1);
		uvs[2] = new Vector2(1, 1);
		uvs[3] = new Vector2(1, 0);
		
		int[] triangles = new int[6];
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		
		triangles[3] = 0;
		triangles[4] = 2;
		// Both triangles turn clockwise as seen from −Z, which matches the normals.
		triangles[5] = 3;
		
		mesh.vertices = vertices;
		mesh.normals = new Vector3[] { Vector3.back, Vector3.back, Vector3.back, Vector3.back };
		mesh.uv = uvs;
		mesh.triangles = triangles;
	}
}
