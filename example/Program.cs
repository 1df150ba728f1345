/*
 * Runs the Main Game scene without a screen for a number of seconds at 60 frames each, driven by
 * timed input lines from standard input when it is redirected. Events are sorted by time. On each
 * frame, the events that are due set the touch, tilt, key and alert-answer state before Host.Frame
 * advances the game. Each visible text that changed is then printed, and the final score, lives
 * and rings close the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

// The host's part for "Main Game": loads the level, feeds the device's input, prints what the screen shows.
public static class Program {
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Main (string[] args) {
		Run(args.Length > 0 ? F(args[0]) : 120, Console.IsInputRedirected ? Console.In : null);
	}

	public static void Run (float seconds, TextReader input) {
		List<string[]> events = new List<string[]>();
		// Each non-blank line splits into at most three parts, time, command and the rest, so "2.5
		// tilt 0 0 -1" gives 2.5, tilt and "0 0 -1".
		for (string line; input != null && (line = input.ReadLine()) != null;)
			if (line.Trim().Length > 0) events.Add(line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries));
		events = events.OrderBy(e => F(e[0])).ToList();
		Host.Scenes["Main Game"] = MainGameScene.Build;
		Application.LoadLevel("Main Game");
		Host.Acceleration = new Vector3(0, 0, -1);
		Dictionary<Component, string> shown = new Dictionary<Component, string>();
		bool down = false, tapUp = false;
		Vector2 pos = Vector2.zero;
		TouchPhase phase = TouchPhase.Ended;
		int taps = 0, next = 0, frames = (int)Math.Round(seconds * 60);
		float lastTap = -1;
		for (int f = 0; f < frames; f++) {
			float t = f / 60f;
			// A tap reports Began, then Ended on the next frame, then no touch. A held touch turns
			// Stationary after Began or Moved, until a release marks it Ended for one frame.
			if (down && phase == TouchPhase.Ended) down = false;
			else if (down) phase = tapUp ? TouchPhase.Ended : TouchPhase.Stationary;
			tapUp = false;
			// The small tolerance lets an event timed exactly on a frame, such as 0.05 at frame 3,
			// fire on that frame despite float rounding.
			for (; next < events.Count && F(events[next][0]) <= t + 1e-4f; next++) {
				string[] e = events[next];
				string[] a = e.Length > 2 ? e[2].Split(' ') : new string[0];
				switch (e[1]) {
				case "tap":
				case "touch":
					if (!down || e[1] == "tap") {
						// Each tap within half a second of the last one raises the count, so taps
						// at 1.0 and 1.3 give 1 and then 2.
						taps = t - lastTap < 0.5f ? taps + 1 : 1;
						phase = TouchPhase.Began;
					} else phase = TouchPhase.Moved;
					if (e[1] == "tap") lastTap = t;
					tapUp = e[1] == "tap";
					down = true;
					pos = new Vector2(F(a[0]), F(a[1]));
					break;
				case "release":
					if (down) phase = TouchPhase.Ended;
					break;
				case "tilt":
					Host.Acceleration = new Vector3(F(a[0]), F(a[1]), F(a[2]));
					break;
				case "key":
					Host.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), e[2]));
					break;
				case "answer":
					if (EtceteraUtil.alertButtonClicked != null) EtceteraUtil.alertButtonClicked(e[2]);
					break;
				}
			}
			Host.Touches.Clear();
			if (down) Host.Touches.Add(new Touch { position = pos, phase = phase, tapCount = taps });
			Host.Frame();
			Dictionary<Component, string> now = new Dictionary<Component, string>();
			foreach (Object o in Object.FindObjectsOfType(typeof(GUIText)).Concat(Object.FindObjectsOfType(typeof(TextMesh)))) {
				Component c = (Component)o;
				GUIText g = o as GUIText;
				Renderer r = c.GetComponent<Renderer>();
				Vector3 p = c.transform.position;
				string text = g != null ? g.text : ((TextMesh)o).text;
				if (!c.gameObject.activeInHierarchy || text == "" || g != null && (!g.enabled || p.x < 0 || p.x > 1 || p.y < 0 || p.y > 1)
					|| r != null && r.sharedMaterial != null && r.sharedMaterial.color.a <= 0) continue;
				// Decimal numbers are removed from the comparison key, so a timer going from 12.34
				// to 12.35 does not reprint the line.
				string key = Regex.Replace(text, @"\d+\.\d+", "");
				now[c] = key;
				string old;
				if (!shown.TryGetValue(c, out old) || old != key)
					Console.WriteLine(t.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(7) + "  " + o.name + ": " + text.Replace("\n", " / "));
			}
			shown = now;
		}
		Console.WriteLine("Score: " + Player.Score + "  Lives: " + Player.lives + "  Rings collected: " + AffectScore.RINGS_COLLECTED);
	}
}
