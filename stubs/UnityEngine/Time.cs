// Stands in for UnityEngine.Time: scaled game time advanced by Host.Frame, unscaled real time.
namespace UnityEngine {
	public static class Time {
		internal static float levelStart;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
	}
}
