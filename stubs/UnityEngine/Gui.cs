// Stands in for Unity 4's screen GUI: GUIElement, GUIText, GUITexture, TextMesh, Font, GUIStyle, GUIContent, Screen, SleepTimeout.
namespace UnityEngine {
	public abstract class GUIElement : Behaviour {
		public abstract Rect GetScreenRect ();
		public bool HitTest (Vector3 screenPosition) {
			Rect r = GetScreenRect();
			return (screenPosition.x - r.x) * (screenPosition.x - r.x - r.width) <= 0 && (screenPosition.y - r.y) * (screenPosition.y - r.y - r.height) <= 0;
		}
	}

	public class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
		public Font font;
		public int fontSize;
		public Color color = Color.white;
		public override Rect GetScreenRect () {
			Vector3 p = transform.position;
			Vector2 s = new GUIStyle { fontSize = fontSize }.CalcSize(new GUIContent(text));
			return new Rect(p.x * Screen.width, p.y * Screen.height - s.y, s.x, s.y);
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Font : Object {
		public Font () {}
		public Font (string name) { this.name = name; }
	}

	public class GUIContent {
		public string text;
		public GUIContent () : this("") {}
		public GUIContent (string text) { this.text = text; }
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		/// <summary>
		/// This stub estimates size from character counts, half the font size per character and 1.2
		/// times it per line, rather than measuring glyphs as Unity does.
		/// </summary>
		public Vector2 CalcSize (GUIContent content) {
			float size = fontSize == 0 ? 16 : fontSize;
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) longest = System.Math.Max(longest, l.Length);
			return new Vector2(longest * size * 0.5f, lines.Length * size * 1.2f);
		}
		public Vector2 CalcScreenSize (Vector2 contentSize) { return contentSize; }
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed in this stub, whereas Unity reports the actual screen size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true, lockCursor;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1, SystemSetting = -2;
	}
}
