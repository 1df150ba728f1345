// Stands in for UnityEngine.GameObject: active state, layer, tag, components, children through its Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool self = true, live = true, keep, dying;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object", params Type[] components) {
			this.name = name;
			transform = new Transform { go = this };
			comps.Add(transform);
			Host.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.par == null || transform.par.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			self = value;
			Host.Refresh(this);
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (live && c is MonoBehaviour m) Host.Wake(m);
			return c;
		}

		public Component GetComponent (Type type) {
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T> () where T : Component {
			List<T> r = new List<T>();
			foreach (Component c in comps) if (c is T t) r.Add(t);
			return r.ToArray();
		}
		public T GetComponentInChildren<T> () where T : Component {
			T[] r = GetComponentsInChildren<T>();
			return r.Length > 0 ? r[0] : null;
		}
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component {
			List<T> r = new List<T>();
			Collect(r, includeInactive);
			return r.ToArray();
		}
		void Collect<T> (List<T> r, bool includeInactive) where T : Component {
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in comps) if (c is T t) r.Add(t);
			foreach (Transform k in transform.kids) k.gameObject.Collect(r, includeInactive);
		}
	}
}
