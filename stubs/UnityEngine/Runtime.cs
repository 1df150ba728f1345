// Stands in for Unity's player loop: the host surface (frames, input, scenes), lifecycle messages, coroutines, triggers, destroys, level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal interface IYieldWait { bool keepWaiting { get; } }
	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction, IYieldWait {
		public bool isDone { get; internal set; } = true;
		bool IYieldWait.keepWaiting { get { return !isDone; } }
	}
	public sealed class Coroutine : YieldInstruction, IYieldWait {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
		bool IYieldWait.keepWaiting { get { return !done; } }
		internal bool Ready () { return wait is WaitForSeconds ? Time.time >= until : !(wait is IYieldWait w && w.keepWaiting); }
		internal void Step () {
			frame = Host.frame;
			while (!done && stack.Count > 0) {
				IEnumerator e = stack.Peek();
				try {
					if (!e.MoveNext()) { stack.Pop(); continue; }
				} catch (Exception x) { Console.Error.WriteLine(x); break; }
				wait = e.Current;
				if (wait is IEnumerator n) { stack.Push(n); continue; }
				if (wait is WaitForSeconds s) until = Time.time + s.seconds;
				return;
			}
			done = true;
		}
	}

	public static class Host {
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static List<Touch> Touches = new List<Touch>();
		public static Vector3 Acceleration, GyroRate;
		public static Quaternion GyroAttitude = Quaternion.identity;
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static bool SupportsAccelerometer = true, SupportsGyroscope = true;
		public static string LastOpenedURL;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static List<(string name, bool additive, AsyncOperation op)> loads = new List<(string, bool, AsyncOperation)>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;

		public static void Frame (float dt = 1f / 60f) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			for (int pass = 0, any = 1; any > 0 && pass < 8; pass++) {
				any = 0;
				foreach (MonoBehaviour m in Behaviours())
					if (!m.started && Live(m)) {
						any = 1;
						m.started = true;
						if (Call(m, "Start") is IEnumerator e) m.StartCoroutine(e);
					}
			}
			foreach (MonoBehaviour m in Behaviours()) if (m.started && Live(m)) Call(m, "Update");
			foreach (Coroutine c in routines.ToArray()) if (!c.done && c.frame != frame && c.Ready()) c.Step();
			routines.RemoveAll(c => c.done);
			foreach (MonoBehaviour m in Behaviours()) if (m.started && Live(m)) Call(m, "LateUpdate");
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy) foreach (Component c in g.comps.ToArray()) c.EngineTick(Time.deltaTime);
			Triggers();
			foreach ((Object obj, float at) d in doomed.ToArray())
				if (d.at <= Time.time) { doomed.Remove(d); DestroyNow(d.obj); }
			for (int i = 0; i < loads.Count; i++) {
				Application.loadedLevelName = loads[i].name;
				if (!loads[i].additive) {
					foreach (GameObject g in objects.ToArray()) if (g.transform.par == null && !g.keep) DestroyNow(g);
					Time.levelStart = Time.time;
				}
				Action build;
				if (Scenes.TryGetValue(loads[i].name, out build)) build();
				loads[i].op.isDone = true;
			}
			loads.Clear();
			KeysDown.Clear();
		}
		public static void Run (float seconds, float dt = 1f / 60f) {
			for (int n = (int)Math.Ceiling(seconds / dt - 1e-3); n > 0; n--) Frame(dt);
		}
		public static void Reset () {
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.comps) c.destroyed = true;
			}
			objects.Clear(); routines.Clear(); doomed.Clear(); loads.Clear(); touching.Clear(); Scenes.Clear();
			frame = 0;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = Time.levelStart = 0;
			Time.timeScale = 1;
			Touches.Clear(); KeysDown.Clear(); Axes.Clear();
			Acceleration = GyroRate = Vector3.zero;
			GyroAttitude = Quaternion.identity;
			Input.gyro.enabled = false;
			SupportsAccelerometer = SupportsGyroscope = true;
			Application.loadedLevelName = "";
			Application.backgroundLoadingPriority = ThreadPriority.Normal;
			LastOpenedURL = null;
			PlayerPrefs.DeleteAll();
		}
		public static void ApplicationPause (bool paused) {
			foreach (MonoBehaviour m in Behaviours()) if (m.go.activeInHierarchy) Call(m, "OnApplicationPause", paused);
		}

		internal static AsyncOperation Load (string name, bool additive) {
			AsyncOperation op = new AsyncOperation { isDone = false };
			loads.Add((name, additive, op));
			return op;
		}
		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> r = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray()) foreach (Component c in g.comps) if (c is MonoBehaviour m) r.Add(m);
			return r;
		}
		static bool Live (MonoBehaviour m) { return !m.destroyed && m.enabled && m.go.activeInHierarchy; }

		internal static object Call (MonoBehaviour m, string name, params object[] args) {
			Type type = m.GetType();
			MethodInfo mi;
			if (!methods.TryGetValue((type, name), out mi)) {
				for (Type t = type; mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[(type, name)] = mi;
			}
			if (mi == null) return null;
			try { return mi.Invoke(m, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return null; }
		}
		internal static void Wake (MonoBehaviour m) {
			if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
			if (!m.destroyed && m.enabled && m.go.activeInHierarchy) Call(m, "OnEnable");
		}
		internal static void Refresh (GameObject g) {
			if (g.destroyed || g.live == g.activeInHierarchy) return;
			g.live = !g.live;
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && !m.destroyed && g.live == g.activeInHierarchy) {
					if (g.live) Wake(m);
					else {
						m.StopAllCoroutines();
						if (m.enabled && m.awoken) Call(m, "OnDisable");
					}
				}
			foreach (Transform k in g.transform.kids.ToArray()) Refresh(k.gameObject);
		}
		internal static void DestroyNow (Object o) {
			if (o == null) return;
			if (o is GameObject g) {
				if (g.dying) return;
				g.dying = true;
				foreach (Component c in g.comps.ToArray()) if (!(c is Transform)) Kill(c, g.live);
				foreach (Transform k in g.transform.kids.ToArray()) DestroyNow(k.gameObject);
				g.transform.Attach(null);
				objects.Remove(g);
				g.live = false;
				g.destroyed = g.transform.destroyed = true;
			} else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c) {
				Kill(c, c.go.live);
				c.go.comps.Remove(c);
			} else o.destroyed = true;
		}
		static void Kill (Component c, bool live) {
			if (c.destroyed) return;
			if (c is MonoBehaviour m) {
				m.StopAllCoroutines();
				if (live && m.enabled && m.awoken) Call(m, "OnDisable");
				if (m.awoken) Call(m, "OnDestroy");
			}
			c.destroyed = true;
		}
		/// <summary>
		/// Each enabled collider on an active object counts as a sphere at its transform's
		/// position, whatever its shape, with a radius of half its largest absolute lossy-scale
		/// axis. Colliders on the same GameObject never meet, and only OnTriggerEnter is sent, once
		/// when a pair starts to overlap. Unity instead tests the real collider shapes, needs a
		/// trigger collider and a rigidbody, and also sends OnTriggerStay and OnTriggerExit.
		/// </summary>
		static void Triggers () {
			List<Collider> cs = new List<Collider>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy) foreach (Component c in g.comps) if (c is Collider k && k.enabled) cs.Add(k);
			Vector3[] p = new Vector3[cs.Count];
			float[] r = new float[cs.Count];
			for (int i = 0; i < cs.Count; i++) {
				Vector3 s = cs[i].transform.lossyScale;
				p[i] = cs[i].transform.position;
				r[i] = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))) / 2;
			}
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<(Collider, Collider)> enter = new List<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					if (cs[i].go == cs[j].go || (p[i] - p[j]).sqrMagnitude > (r[i] + r[j]) * (r[i] + r[j])) continue;
					int a = cs[i].GetInstanceID(), b = cs[j].GetInstanceID();
					(int, int) key = a < b ? (a, b) : (b, a);
					now.Add(key);
					if (!touching.Contains(key)) enter.Add((cs[i], cs[j]));
				}
			touching = now;
			foreach ((Collider a, Collider b) in enter) { Enter(a.go, b); Enter(b.go, a); }
		}
		static void Enter (GameObject g, Collider other) {
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && !m.destroyed && g.activeInHierarchy) Call(m, "OnTriggerEnter", other);
		}
	}
}
