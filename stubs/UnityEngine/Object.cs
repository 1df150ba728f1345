// Stands in for UnityEngine.Object: identity, fake null, Instantiate (deep clone with reference remapping), Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int nextId;
		int id = ++nextId;
		string objName;
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }
		public int GetInstanceID () { return id; }
		public override string ToString () { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals (object o) { return o is Object x ? this == x : o == null && this == null; }
		public override int GetHashCode () { return id; }
		public static bool operator == (Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }

		public static void Destroy (Object obj, float t = 0) { if (obj != null) Host.doomed.Add((obj, Time.time + t)); }
		public static void DestroyImmediate (Object obj) { Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target is Component c ? c.gameObject : target as GameObject;
			if (g != null) g.keep = true;
		}
		public static Object[] FindObjectsOfType (Type type) {
			List<Object> r = new List<Object>();
			foreach (GameObject g in Host.objects.ToArray()) {
				if (type.IsInstanceOfType(g)) r.Add(g);
				foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) r.Add(c);
			}
			return r.ToArray();
		}

		public static Object Instantiate (Object original) { return Clone(original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		static Object Clone (Object original, Vector3? position, Quaternion? rotation) {
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : original as GameObject;
			if (src == null) {
				Object o = (Object)original.MemberwiseClone();
				o.id = ++nextId;
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = Build(src, map);
			root.name = src.name + "(Clone)";
			root.transform.lp = position ?? src.transform.position;
			root.transform.lr = rotation ?? src.transform.rotation;
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component s && !(s is Transform))
					for (Type t = s.GetType(); t != typeof(Component); t = t.BaseType)
						if (t != typeof(MonoBehaviour))
							foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
								f.SetValue(kv.Value, Remap(f.GetValue(s), map));
			Host.Refresh(root);
			return comp != null ? map[comp] : root;
		}
		static GameObject Build (GameObject src, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(src.name);
			g.live = false;
			g.self = src.self;
			g.layer = src.layer;
			g.tag = src.tag;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.lp = src.transform.lp;
			g.transform.lr = src.transform.lr;
			g.transform.ls = src.transform.ls;
			foreach (Component c in src.comps) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform k in src.transform.kids) Build(k.gameObject, map).transform.Attach(g.transform);
			return g;
		}
		static object Remap (object v, Dictionary<Object, Object> map) {
			Object r;
			if (v is Object o) return map.TryGetValue(o, out r) ? r : v;
			if (v is Array a && a.Rank == 1) {
				Array b = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(Remap(x, map));
				return n;
			}
			// Other reference values are shared with the original in this stub, whereas Unity's
			// Instantiate gives a field of a serializable class its own copy.
			return v;
		}
	}
}
