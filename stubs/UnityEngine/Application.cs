// Stands in for UnityEngine.Application (level loading, OpenURL, CaptureScreenshot) and ThreadPriority.
// No renderer here: CaptureScreenshot writes a blank (black) PNG of the screen's size times superSize.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine {
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		public static void LoadLevel (string name) { Host.Load(name, false); }
		public static AsyncOperation LoadLevelAsync (string levelName) { return Host.Load(levelName, false); }
		public static AsyncOperation LoadLevelAdditiveAsync (string levelName) { return Host.Load(levelName, true); }
		/// <summary>
		/// This stub only prints the URL and stores it in Host.LastOpenedURL, whereas Unity opens
		/// it in the system's browser or handler.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine("OpenURL: " + url);
			Host.LastOpenedURL = url;
		}
		public static void CaptureScreenshot (string filename, int superSize = 0) {
			int scale = Math.Max(superSize, 1), w = Screen.width * scale, h = Screen.height * scale;
			MemoryStream rows = new MemoryStream();
			using (ZLibStream z = new ZLibStream(rows, CompressionLevel.Optimal, true))
				z.Write(new byte[(w + 1) * h], 0, (w + 1) * h);
			using (BinaryWriter png = new BinaryWriter(File.Create(filename))) {
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(png, "IHDR", BigEndian(w), BigEndian(h), new byte[] { 8, 0, 0, 0, 0 });
				Chunk(png, "IDAT", rows.ToArray());
				Chunk(png, "IEND");
			}
		}

		static void Chunk (BinaryWriter png, string type, params byte[][] parts) {
			byte[] data = Encoding.ASCII.GetBytes(type).Concat(parts.SelectMany(p => p)).ToArray();
			png.Write(BigEndian(data.Length - 4));
			png.Write(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in data) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			png.Write(BigEndian((int)~crc));
		}

		static byte[] BigEndian (int v) { return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
	}
}
