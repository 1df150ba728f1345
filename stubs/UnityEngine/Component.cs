// Stands in for UnityEngine.Component, Behaviour, MonoBehaviour, Collider, MeshCollider and the script attributes.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Component GetComponent (Type type) { return go.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponents<T> () where T : Component { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T> () where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
		internal virtual void EngineTick (float deltaTime) {}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && go.live && !destroyed) Host.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public Coroutine StartCoroutine (IEnumerator routine) {
			if (!go.activeInHierarchy) {
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Host.routines.Add(c);
			c.Step();
			return c;
		}
		public void StopAllCoroutines () {
			foreach (Coroutine c in Host.routines) if (ReferenceEquals(c.owner, this)) c.done = true;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}
	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		/// <summary>
		/// Only the single-type form exists in this stub; Unity's RequireComponent also has
		/// constructors taking two or three types.
		/// </summary>
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	public sealed class ExecuteInEditMode : Attribute {}
}
