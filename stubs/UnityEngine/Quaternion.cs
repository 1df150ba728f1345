// Stands in for UnityEngine.Quaternion and Matrix4x4 (left-handed, Euler order Z, X, Y).
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			Vector3 n = axis.normalized * Mathf.Sin(angle * Mathf.Deg2Rad * 0.5f);
			return new Quaternion(n.x, n.y, n.z, Mathf.Cos(angle * Mathf.Deg2Rad * 0.5f));
		}
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}
		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles {
			get {
				float m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z), cx = Mathf.Sqrt(m10 * m10 + m11 * m11);
				float ex = Mathf.Atan2(-2 * (y * z - x * w), cx), ey, ez = 0;
				if (cx > 1E-4f) {
					ey = Mathf.Atan2(2 * (x * z + y * w), 1 - 2 * (x * x + y * y));
					ez = Mathf.Atan2(m10, m11);
				} else ey = Mathf.Atan2(-2 * (x * z - y * w), 1 - 2 * (y * y + z * z));
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
		}
		static float Wrap (float rad) { float d = Mathf.Repeat(rad * Mathf.Rad2Deg, 360); return d >= 360 ? 0 : d; }

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion LookRotation (Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
			Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized;
			if (f == Vector3.zero) return identity;
			if (r == Vector3.zero) {
				Vector3 axis = Vector3.Cross(Vector3.forward, f);
				return axis == Vector3.zero ? (f.z > 0 ? identity : AngleAxis(180, Vector3.up))
					: AngleAxis(Mathf.Acos(Mathf.Clamp(f.z, -1, 1)) * Mathf.Rad2Deg, axis);
			}
			Vector3 u = Vector3.Cross(f, r);
			float t = r.x + u.y + f.z, s;
			if (t > 0) { s = Mathf.Sqrt(t + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { s = Mathf.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { s = Mathf.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			s = Mathf.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}
		static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		static Quaternion Mix (Quaternion a, Quaternion b, float ka, float kb) {
			return new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
		}
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			Quaternion q = Mix(a, b, 1 - t, Dot(a, b) < 0 ? -t : t);
			return Mix(q, q, 1 / Mathf.Sqrt(Dot(q, q)), 0);
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float d = Dot(a, b), sign = 1;
			if (d < 0) { d = -d; sign = -1; }
			if (d > 0.9995f) return Lerp(a, Mix(b, b, sign, 0), t);
			float th = Mathf.Acos(d), sn = Mathf.Sin(th);
			return Mix(a, b, Mathf.Sin((1 - t) * th) / sn, sign * Mathf.Sin(t * th) / sn);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
		public override string ToString () { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Matrix4x4 {
		[InlineArray(16)] struct Cells { float e; }
		Cells m;
		public float this[int row, int column] { get { return m[row + column * 4]; } set { m[row + column * 4] = value; } }
		public static Matrix4x4 zero { get { return new Matrix4x4(); } }
		public static Matrix4x4 identity { get { Matrix4x4 r = new Matrix4x4(); r[0, 0] = r[1, 1] = r[2, 2] = r[3, 3] = 1; return r; } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			Matrix4x4 r = identity;
			Vector3[] c = { q * new Vector3(s.x, 0, 0), q * new Vector3(0, s.y, 0), q * new Vector3(0, 0, s.z), pos };
			for (int i = 0; i < 4; i++) { r[0, i] = c[i].x; r[1, i] = c[i].y; r[2, i] = c[i].z; }
			return r;
		}
		public Vector3 MultiplyPoint (Vector3 p) {
			float w = this[3, 0] * p.x + this[3, 1] * p.y + this[3, 2] * p.z + this[3, 3];
			return MultiplyPoint3x4(p) / w;
		}
		public Vector3 MultiplyPoint3x4 (Vector3 p) { return MultiplyVector(p) + new Vector3(this[0, 3], this[1, 3], this[2, 3]); }
		public Vector3 MultiplyVector (Vector3 v) {
			return new Vector3(this[0, 0] * v.x + this[0, 1] * v.y + this[0, 2] * v.z,
				this[1, 0] * v.x + this[1, 1] * v.y + this[1, 2] * v.z,
				this[2, 0] * v.x + this[2, 1] * v.y + this[2, 2] * v.z);
		}
		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) {
			Matrix4x4 r = new Matrix4x4();
			for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) r[i, j] += a[i, k] * b[k, j];
			return r;
		}
		/// <summary>
		/// Cells are compared exactly here, whereas Unity's operator compares the columns as
		/// Vector4 values, which treats nearly equal floats as equal.
		/// </summary>
		public static bool operator == (Matrix4x4 a, Matrix4x4 b) {
			for (int i = 0; i < 16; i++) if (a.m[i] != b.m[i]) return false;
			return true;
		}
		public static bool operator != (Matrix4x4 a, Matrix4x4 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Matrix4x4 b && this == b; }
		public override int GetHashCode () { return m[0].GetHashCode() ^ m[5].GetHashCode() ^ m[10].GetHashCode() ^ m[12].GetHashCode(); }
	}
}
