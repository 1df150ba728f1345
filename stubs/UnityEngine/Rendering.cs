// Stands in for Unity 4's rendering types: Renderer, MeshFilter, Mesh, Material, Texture, Light, Camera, RenderSettings.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		/// <summary>
		/// This is true whenever the renderer is enabled and its object is active, whereas Unity
		/// reports true only while some camera actually renders it.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial {
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { Material[] m = sharedMaterials.Length > 0 ? (Material[])sharedMaterials.Clone() : new Material[1]; m[0] = value; sharedMaterials = m; }
		}
		public Material material { get { if (sharedMaterials.Length == 0) sharedMaterial = new Material(); return Own(0); } set { sharedMaterial = value; } }
		public Material[] materials { get { for (int i = 0; i < sharedMaterials.Length; i++) Own(i); return (Material[])sharedMaterials.Clone(); } }
		Material Own (int i) {
			Material m = sharedMaterials[i];
			if (m != null && m.owner == this) return m;
			Material[] a = (Material[])sharedMaterials.Clone();
			a[i] = m == null ? new Material() : new Material(m) { name = m.name + " (Instance)" };
			a[i].owner = this;
			sharedMaterials = a;
			return a[i];
		}
	}
	public class MeshRenderer : Renderer {}
	public class TrailRenderer : Renderer {
		public bool autodestruct;
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		public Mesh mesh {
			get {
				if (sharedMesh == null || sharedMesh.owner != this) {
					sharedMesh = sharedMesh == null ? new Mesh() : sharedMesh.Copy();
					sharedMesh.owner = this;
				}
				return sharedMesh;
			}
			set { sharedMesh = value; }
		}
	}

	public class Mesh : Object {
		internal Object owner;
		Vector3[] v = new Vector3[0], n = new Vector3[0];
		Vector2[] u = new Vector2[0];
		int[] t = new int[0];
		public Vector3[] vertices { get { return (Vector3[])v.Clone(); } set { v = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])n.Clone(); } set { n = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])u.Clone(); } set { u = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])t.Clone(); } set { t = (int[])value.Clone(); } }
		internal Mesh Copy () { return new Mesh { name = name + " Instance", v = v, n = n, u = u, t = t }; }
		public void Clear () { v = new Vector3[0]; n = new Vector3[0]; u = new Vector2[0]; t = new int[0]; }
		/// <summary>
		/// This does nothing here, whereas Unity recomputes the mesh's bounding volume from its
		/// vertices.
		/// </summary>
		public void RecalculateBounds () {}
		public void RecalculateNormals () {
			Vector3[] r = new Vector3[v.Length];
			for (int i = 0; i + 2 < t.Length; i += 3) {
				Vector3 f = Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]);
				r[t[i]] += f; r[t[i + 1]] += f; r[t[i + 2]] += f;
			}
			for (int i = 0; i < r.Length; i++) r[i] = r[i].normalized;
			n = r;
		}
	}

	public class Material : Object {
		internal Renderer owner;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;
		public Material () {}
		public Material (Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; offsets = new Dictionary<string, Vector2>(source.offsets); }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset (string propertyName) { Vector2 o; return offsets.TryGetValue(propertyName, out o) ? o : Vector2.zero; }
	}

	public class Texture : Object {
		public int width { get; internal set; }
		public int height { get; internal set; }
	}
	public class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Light : Behaviour {
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class Camera : Behaviour {
		public float farClipPlane = 1000f;
		public static Camera main {
			get {
				foreach (Camera c in FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
	}

	public static class RenderSettings {
		public static float fogEndDistance = 300f;
	}
}
