// Stands in for UnityEngine.Application (level loading, OpenURL, CaptureScreenshot) and ThreadPriority.
using System;
using System.IO;

namespace UnityEngine {
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		public static void LoadLevel (string name) { Host.Load(name, false); }
		public static AsyncOperation LoadLevelAsync (string levelName) { return Host.Load(levelName, false); }
		public static AsyncOperation LoadLevelAdditiveAsync (string levelName) { return Host.Load(levelName, true); }
		public static void OpenURL (string url) {
			Console.WriteLine("OpenURL: " + url);
			Host.LastOpenedURL = url;
		}
		public static void CaptureScreenshot (string filename, int superSize = 0) {
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mNkYAAAAAYAAjCB0C8AAAAASUVORK5CYII="));
		}
	}
}
