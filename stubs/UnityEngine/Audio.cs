// Stands in for Unity 4's audio (AudioClip, AudioSource, AudioType, FFTWindow) and WWW downloads.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public enum AudioType { UNKNOWN, ACC, AIFF, MPEG, OGGVORBIS, WAV }
	public enum FFTWindow { Rectangular }

	public class AudioClip : Object {
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return (float)samples / frequency; } }
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream = false) {
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop;
		public bool isPlaying { get; private set; }
		bool paused;
		public void Play () { if (!paused) time = 0; paused = false; isPlaying = true; }
		public void Pause () { if (isPlaying) paused = true; isPlaying = false; }
		public void Stop () { paused = isPlaying = false; time = 0; }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) {}
		/// <summary>
		/// Always zeroes the buffer, unlike Unity, which fills it with the spectrum of the sound
		/// playing.
		/// </summary>
		public void GetSpectrumData (float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
		internal override void EngineTick (float deltaTime) {
			if (!isPlaying || !enabled || clip == null) return;
			time += deltaTime * pitch;
			if (time < clip.length) return;
			if (loop && clip.length > 0) time %= clip.length;
			else Stop();
		}
	}

	public class WWW : IYieldWait {
		static readonly HttpClient http = new HttpClient();
		volatile bool done;
		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public bool isDone { get { return done; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Clip length here comes from the byte count alone: one second per whole 16000 bytes, at
		/// least one. Unity decodes the data instead.
		/// </summary>
		public AudioClip audioClip { get { return AudioClip.Create(Path.GetFileNameWithoutExtension(url), 44100 * Math.Max(1, (bytes == null ? 0 : bytes.Length) / 16000), 2, 44100, false); } }
		bool IYieldWait.keepWaiting { get { return !done; } }
		public WWW (string url) {
			this.url = url;
			Task.Run(async () => {
				try {
					if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					else {
						HttpResponseMessage r = await http.GetAsync(url);
						bytes = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				} catch (Exception e) { error = e.Message; }
				done = true;
			});
		}
	}
}
