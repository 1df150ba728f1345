using UnityEngine;

//useful for things such as making a skybox that reebounds light or bounces it (forgot which)
public class InvertNormals : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] normals = mesh.normals;
		for(int i = 0; i < normals.Length; i++){
			normals[i] = -normals[i];
		}
		mesh.normals = normals;
	}

}
