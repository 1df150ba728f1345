// Stands in for UnityEngine.Input, Touch, TouchPhase, KeyCode and Gyroscope: serves the device input the host set in Host.
namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27, Space = 32, P = 112 }
	public struct Touch {
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}
	public class Gyroscope {
		public bool enabled;
		public Vector3 rotationRate { get { return Host.GyroRate; } }
		public Quaternion attitude { get { return Host.GyroAttitude; } }
	}
	public static class Input {
		public static Gyroscope gyro { get; } = new Gyroscope();
		public static Touch[] touches { get { return Host.Touches.ToArray(); } }
		public static int touchCount { get { return Host.Touches.Count; } }
		public static Touch GetTouch (int index) { return Host.Touches[index]; }
		public static Vector3 acceleration { get { return Host.Acceleration; } }
		public static bool GetKeyDown (KeyCode key) { return Host.KeysDown.Contains(key); }
		/// <summary>
		/// An unknown axis name gives 0 here, while Unity throws for an axis not set up.
		/// </summary>
		public static float GetAxis (string axisName) { float v; return Host.Axes.TryGetValue(axisName, out v) ? v : 0; }
	}
}
