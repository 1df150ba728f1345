/*
 * Builds an open tube mesh in Awake and puts it in this object's MeshFilter.
 * CreateVerticesAndNormals fills a grid with one row per segment and one column per step around
 * the circle, and CreateTriangles joins neighbouring grid points into quads. The TrueEnd
 * properties turn the relative end values into world terms.
 */
using UnityEngine;

/// <summary>
/// Creates a polygon that resembles a cylinder.
/// </summary>
public class CustomCylinder : MonoBehaviour {
	
	public Vector3 startPosition;
	public Vector3 startHeading;
	public Vector3 relativeEndPosition = new Vector3(1.0f, 0.0f, 0.0f);
	public Vector3 relativeEndHeading = new Vector3(1.0f, 0.0f, 0.0f);
	// Defines the number of sides of the cylinder.
	public int sides = 2;
	public int numSegments = 2;
	
	Vector3 [] vertices;
	Vector3 [] normals;
	Vector2[] uv;
	
	int [] triangles;
	public Vector3[] positions;
	
	/// <summary>
	/// Scales each component by lossyScale, then adds position; rotation is not applied.
	/// </summary>
	public Vector3 TrueEndPosition {
		get {
			return new Vector3(relativeEndPosition.x * transform.lossyScale.x, relativeEndPosition.y * transform.lossyScale.y, relativeEndPosition.z * transform.lossyScale.z) + transform.position;
		}
	}
	
	/// <summary>
	/// Scaled in the same way as TrueEndPosition, then normalized to unit length.
	/// </summary>
	public Vector3 TrueEndHeading {
		get {
			Vector3 trueEndHeading = new Vector3(relativeEndHeading.x * transform.lossyScale.x, relativeEndHeading.y * transform.lossyScale.y, relativeEndHeading.z * transform.lossyScale.z);
			trueEndHeading.Normalize();
			return trueEndHeading;
		}
	}
	
	void Start () {
		
	}

	void Awake() {
		Mesh mesh = ((MeshFilter)GetComponent (typeof(MeshFilter))).mesh;
		
		CreateVerticesAndNormals();
		CreateTriangles();
		
		mesh.Clear ();
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.triangles = triangles;
		mesh.uv = uv;
	}
	
	void CreateVerticesAndNormals() {
		
		// Both counts now mean grid points rather than spans, and later code relies on that: the
		// defaults of 2 and 2 become a 3x3 grid.
		numSegments++;
		sides++;
		
		vertices = new Vector3[numSegments * sides];
		normals = new Vector3[vertices.Length];
		uv = new Vector2[vertices.Length];
		
		float numSegsHalf = (numSegments) / 2.0f;
		// Angle step around the circle. With sides 3 this is PI, which puts columns at angles 0
		// and PI.
		float percentageArc = (Mathf.PI*2.0f) / (sides - 1.0f);
		
		for(int y = 0; y < sides - 1; y++) {
			
			float cos = Mathf.Cos(y * percentageArc);
			float sin = Mathf.Sin(y * percentageArc);
			
			for(int x = 0; x < numSegments; x++) {
				// The vertex is at index sides*x+y, so all columns of one row are stored together;
				// position, uv and normal are each negated as a whole.
				vertices[sides*x+y] = -new Vector3(cos, sin, (x - numSegsHalf) / numSegsHalf);
				uv[sides*x+y] = -new Vector2(y/((float)sides), x/((float)numSegments));
				normals[sides * x + y] = -new Vector3(cos, sin, 0.0f);
			}
			
		}
		
		// The last column repeats angle 0 with u of 1, so the texture can close the ring without
		// wrapping.
		for(int x = 0; x < numSegments; x++) {
			int index1 = sides * x;
			int index2 = sides - 1;
			vertices[index1 + index2] = -new Vector3(1.0f, 0.0f, (x - numSegsHalf) / numSegsHalf);
			uv[index1 + index2] = -new Vector2(1.0f, x/((float)numSegments));
			normals[index1 + index2] = -new Vector3(1.0f, 0.0f, 0.0f);
		}
		
		
	}
		
	void CreateTriangles() {
		
		// There are six indices, or two triangles, for each quad between neighbouring rows and
		// columns.
		triangles = new int[6*(numSegments-1)*(sides)];
		
		int arrayIndex = 0;
		for(int x = 0; x < numSegments - 1; x++) {
			for(int y = 0; y < sides -1 ; y++) {
				
				triangles[arrayIndex++] = (sides * x) + y;
				triangles[arrayIndex++] = (sides*(x+1)) + (y+1);
				triangles[arrayIndex++] = (sides*(x+1)) + y;
				
				triangles[arrayIndex++] = (sides * x) + y;
				triangles[arrayIndex++] = (sides*x) + (y+1);
				triangles[arrayIndex++] = (sides*(x+1)) + (y+1);
			}
		}
	}
}
