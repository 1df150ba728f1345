/*
 * Builds a flat ring mesh in the XY plane from innerRadius, outerRadius and sides, and assigns it
 * to the object's MeshFilter. Awake names the mesh after those three values. Because of
 * ExecuteInEditMode, this also runs in the editor.
 */
using UnityEngine;

/* Creates a flat ring mesh */

[ExecuteInEditMode]
public class FlatRingMesh : MonoBehaviour
{
	private Mesh mesh;
	public float innerRadius = 1f;
	public float outerRadius = 2f;
	public int sides = 3;
	
	void Awake()
	{
		string nameOfMesh = "Ring_Inner" + innerRadius.ToString() + "_Outer" + outerRadius.ToString() + "_Sides" + sides.ToString() + ".asset";
		// A new mesh is generated only while the field is still null; the name is applied either
		// way.
		if (mesh == null) {
			CreateMesh(out mesh);
		}
		mesh.name = nameOfMesh;
		GetComponent<MeshFilter>().sharedMesh = mesh;
	}
	
	void CreateMesh(out Mesh mesh)
	{
		mesh = new Mesh();

		// There are sides+1 outer/inner vertex pairs, and the last pair repeats the first angle
		// (2π), so the v coordinate can run from 0 to 1 across the seam. For example, sides=3
		// gives 8 vertices.
		Vector3[] vertices = new Vector3[2 * (sides+1)];
		Vector3[] normals = new Vector3[vertices.Length];
		Vector2[] uv = new Vector2[vertices.Length];

		float increment = 2 * Mathf.PI / sides;
		for (int i = 0; i < sides+1; i++)
		{
			float xC = Mathf.Cos((i % (sides + 1)) * increment);
			float yC = Mathf.Sin((i % (sides + 1)) * increment);
			
			vertices[2*i] = new Vector3(outerRadius * xC, outerRadius * yC);
			vertices[2*i + 1] = new Vector3(innerRadius * xC, innerRadius * yC);
			
			normals[2*i] = new Vector3(xC, yC, 0);
			normals[2*i + 1] = new Vector3(xC, yC, 0);
			
			// u is 1 on the outer edge and 0 on the inner edge, and v is the pair's fraction
			// around the ring.
			uv[2*i] = new Vector2(1f, (float)i/sides);
			uv[2*i + 1] = new Vector2(0f, (float)i/sides);
		}
		
		// Each pair adds two triangles, which is six indices, so the total is 3 × vertices.Length.
		// The modulo wraps the last pair's indices back to pair 0.
		int[] triangles = new int[3 * vertices.Length];	
		for (int i = 0; i < vertices.Length; i += 2) {
			int pos = 3 * i;
			triangles[pos] = i;
			triangles[pos + 1] = i + 1;			
			triangles[pos + 2] = (i + 3) % vertices.Length;
			
			triangles[pos + 3] = i;
			triangles[pos + 4] = (i + 3) % vertices.Length;
			triangles[pos + 5] = (i + 2) % vertices.Length;
		}
		
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.uv = uv;
		mesh.triangles = triangles;
	}

}
