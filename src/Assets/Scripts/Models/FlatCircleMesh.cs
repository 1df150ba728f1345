/*
 * Builds a flat regular polygon in the XY plane at Start. It makes a centre vertex and a ring of
 * rim vertices, fans them into triangles around the centre, and writes the result into the
 * attached MeshFilter's mesh.
 */
using UnityEngine;

public class FlatCircleMesh : MonoBehaviour
{
	public float radius = 1f;
	public int sides = 3;
	
	private Vector3[] vertices;
	private Vector3[] normals;
	private Vector2[] uv;
	private int[] triangles;
	
	void Start()
	{
		CreateVerticesAndNormals();
		CreateTriangles();
		
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		mesh.Clear();
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.triangles = triangles;
		mesh.uv = uv;
	}

	void CreateVerticesAndNormals()
	{
		// The array holds the centre plus sides + 1 rim points. The last rim point repeats the
		// first at 2π, so the rim UV runs from 0 to 1.
		vertices = new Vector3[sides + 2];
		normals = new Vector3[vertices.Length];
		uv = new Vector2[vertices.Length];

		vertices[0] = new Vector3(0, 0, 0);
		normals[0] = Vector3.zero;
		uv[0] = new Vector2(0f, 0f);
		
		float increment = 2 * Mathf.PI / sides;
		for (int i = 0; i < sides + 1; i++)
		{
			// Because i stays below sides + 1, the modulo leaves it unchanged. With sides = 4 the
			// angles are 0, 90, 180, 270 and 360 degrees.
			float xC = Mathf.Cos((i % (sides+1)) * increment);
			float yC = Mathf.Sin((i % (sides+1)) * increment);
			
			vertices[i + 1] = new Vector3(radius * xC, radius * yC);
			normals[i + 1] = new Vector3(xC, yC);
			
			uv[i + 1] = new Vector2(1f, (float)i/sides);
		}
	}

	void CreateTriangles()
	{
		triangles = new int[3 * sides];
		for (int i = 0; i < sides; i++) {
			int pos = 3 * i;
			// Each triangle is rim i, centre, rim i + 1, which are vertex indices i + 1, 0, i + 2.
			triangles[pos] = i + 1;
			triangles[pos + 1] = 0;
			triangles[pos + 2] = i + 2;
		}
	}
}
