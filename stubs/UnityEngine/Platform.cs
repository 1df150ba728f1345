// Stands in for Unity 4's device services: PlayerPrefs, Resources, TextAsset, Debug, Social, SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	/// <summary>
	/// Preferences live only in this in-memory dictionary and Save does nothing, so every value is
	/// lost when the process ends, whereas Unity writes them to persistent storage.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T> (string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt (string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey (string key) { prefs.Remove(key); }
		public static void DeleteAll () { prefs.Clear(); }
		public static void Save () {}
	}

	public class TextAsset : Object {
		public byte[] bytes { get; internal set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
	}

	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static Object Load (string path) { return Load(path, typeof(Object)); }
		public static Object Load (string path, Type type) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)), file = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, file + ".*")) {
				string ext = Path.GetExtension(f).ToLowerInvariant();
				if (Path.GetFileNameWithoutExtension(f) != file) continue;
				Object o;
				if (!loaded.TryGetValue(f, out o)) {
					byte[] b = File.ReadAllBytes(f);
					// Only a PNG gets real dimensions, read from its header's width and height
					// fields. A JPEG, or a PNG shorter than 24 bytes, becomes a 0 by 0 texture,
					// whereas a texture Unity loads has the image's true size.
					if (ext == ".png" || ext == ".jpg") o = b.Length >= 24 && ext == ".png" ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) : new Texture2D(0, 0);
					else if (Array.IndexOf(new[] { ".txt", ".csv", ".json", ".xml", ".bytes" }, ext) >= 0) o = new TextAsset { bytes = b };
					else continue;
					o.name = file;
					loaded[f] = o;
				}
				if (type.IsInstanceOfType(o)) return o;
			}
			return null;
		}
		public static void UnloadAsset (Object assetToUnload) {}
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation(); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine(message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	}

	public static class SystemInfo {
		public static bool supportsAccelerometer { get { return Host.SupportsAccelerometer; } }
		public static bool supportsGyroscope { get { return Host.SupportsGyroscope; } }
	}

	/// <summary>
	/// Every report and sign-in callback gets false at once, and localUser is never authenticated,
	/// whereas Unity passes these calls to the platform's social service.
	/// </summary>
	public static class Social {
		public static ILocalUser localUser { get; } = new LocalUser();
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { callback(false); }
		public static void ReportScore (long score, string board, Action<bool> callback) { callback(false); }
		public static void ShowAchievementsUI () { Console.WriteLine("Social: no achievements screen on this device."); }
		public static void ShowLeaderboardUI () { Console.WriteLine("Social: no leaderboard screen on this device."); }
		class LocalUser : ILocalUser {
			public bool authenticated { get { return false; } }
			public void Authenticate (Action<bool> callback) { callback(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}
}
