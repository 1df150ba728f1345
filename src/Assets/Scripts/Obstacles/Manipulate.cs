using UnityEngine;

//reduced face count from 2000 to 300. Too many tris
public class Manipulate : MonoBehaviour {
	private Mesh mesh;
    private Vector3[] vertices;

	// Use this for initialization
	void Start () {
		mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
        vertices = mesh.vertices;
        Debug.Log(vertices.Length);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3[] newVertices = new Vector3[vertices.Length];
        for(int i = 0; i < vertices.Length; i++){
            newVertices[i].x = vertices[i].x*((5*Mathf.Sin(10*(vertices[i].z + Time.time)))+6);
            newVertices[i].y = vertices[i].y*((5*Mathf.Sin(10*(vertices[i].z + Time.time)))+6);
            newVertices[i].z = vertices[i].z;
        }
        mesh.vertices = newVertices;
	}
}
