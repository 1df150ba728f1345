/*
 * Covers menu sliding, social buttons, font and size fitting, generated meshes, frame animation,
 * screenshots and localization, each in its own test. Button places a ButtonSelected with a 100x50
 * pixel GUITexture, and Press on the button forwards to the base Press on its texture. Out
 * captures everything written to the console during an action, so the social test can check
 * alerts, tweets and opened pages as text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuSocialTextMeshTests : GameTest {
	// The scene's camera for button sounds and its Default object.
	static void Sounds () {
		Make<Camera>("Main Camera", c => { c.gameObject.tag = "MainCamera"; c.gameObject.AddComponent<AudioSource>(); });
		Make<Default>("Default", d => d.buttonClips = new[] { AudioClip.Create("Click", 4410, 1, 44100, false), AudioClip.Create("Clack", 4410, 1, 44100, false) });
	}

	static T Button<T> (float x, float y, Action<T> set = null) where T : ButtonSelected {
		return Make<T>(typeof(T).Name, b => {
			b.transform.position = new Vector3(x, y, 0);
			b.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(-50, -25, 100, 50);
			if (set != null) set(b);
		});
	}

	/// <summary>
	/// Lets tests press a button directly instead of its texture.
	/// </summary>
	static void Press (ButtonSelected b) { Press(b.guiTexture); }

	/// <summary>
	/// The finally block puts the old writer back even when the action throws, so later tests still
	/// write to the real console.
	/// </summary>
	static string Out (Action act) {
		StringWriter w = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	/// <summary>
	/// Options sits 20 units right of Title, so sliding the menu 20 units left brings Options to
	/// the origin.
	/// </summary>
	[Fact]
	public void MenuSlidesToTheChosenScreenAndOpensItsPanel () {
		Sounds();
		Transform title = null, options = null;
		MoveToPosition menu = Make<MoveToPosition>("Menu", m => {
			title = new GameObject("Title").transform;
			options = new GameObject("Options").transform;
			title.parent = options.parent = m.transform;
			options.localPosition = new Vector3(20, 0, 0);
			options.gameObject.SetActive(false);
			m.moveTo = title;
		});
		GameObject credits = new GameObject("Credits");
		credits.SetActive(false);
		ChangePositionButton go = Button<ChangePositionButton>(0.2f, 0.2f, b => { b.positionToChange = menu; b.moveTo = options; });
		ActivateGameObjectButton open = Button<ActivateGameObjectButton>(0.8f, 0.2f, b => b.toActivate = credits);
		ChangePositionRingButton back = Button<ChangePositionRingButton>(0.5f, 0.8f, b => b.positionToChange = menu);
		Make<SetChangePositionRingButton>("Get Rings", s => s.ringButton = back);
		Rotate spin = Make<Rotate>("Title Text", r => { r.axis = Vector3.up; r.angularSpeed = 10; r.touchAreas = new Rect[2]; });
		// Both buttons should be gone by the time the credits panel is opened.
		GameObject[] gone = { Button<MoveToGetRingsButton>(0.5f, 0.5f).gameObject, Button<PurchaseRingsButton>(0.5f, 0.5f).gameObject };
		// The press should start the slide; the target screen should switch on and the title
		// switch off within 1.1 seconds, and the slide should end by 2.1 seconds.
		Press(go);
		Assert.True(menu.moving);
		Host.Run(1.1f);
		Assert.False(title.gameObject.activeSelf);
		Assert.True(options.gameObject.activeSelf);
		Host.Run(1f);
		Assert.False(menu.moving);
		Assert.Equal(-20f, menu.transform.position.x, 3);
		Press(open);
		Assert.True(credits.activeSelf);
		Assert.True(gone[0] == null && gone[1] == null);
		// The ring button returns to PreviousPosition, so pointing it at Title slides the menu
		// back to x 0.
		ChangePositionRingButton.PreviousPosition = title;
		Press(back);
		Host.Run(2.1f);
		Assert.Equal(0f, menu.transform.position.x, 3);
		// At 10 degrees a second over about 4.2 seconds the title text turns roughly 42 degrees,
		// inside the 20 to 90 range.
		Assert.InRange(spin.transform.eulerAngles.y, 20, 90);
		NoErrors();
	}

	/// <summary>
	/// Resets the login and alert statics so earlier tests do not change what the buttons do.
	/// </summary>
	[Fact]
	public void SocialButtonsTryToLogInTweetTheHighScoreAndOpenTheSite () {
		GameCenter.tryLoggingIn = GameCenter.triedLoggingIn = false;
		EtceteraUtil.alertButtonClicked = null;
		TwitterUtil.loginSucceededEvent = null;
		Sounds();
		Make<GameCenter>("Game Center", g => g.gameObject.AddComponent<Achievements>().achievementNames = new[] { "1000" });
		// This saved high score is the number the tweet should quote.
		PlayerPrefs.SetInt("HighScoresTouch", 4321);
		AchievementsButton achievements = Button<AchievementsButton>(0.2f, 0.2f);
		TwitterButtonSelected tweet = Button<TwitterButtonSelected>(0.5f, 0.2f);
		VisitButton visit = Button<VisitButton>(0.8f, 0.2f, b => b.url = "http://visit.example");
		OpenURLButton site = Button<OpenURLButton>(0.5f, 0.6f, b => b.URL = "http://site.example");
		// The first achievements press should start a login; the second, 0.1 seconds later, should
		// report no login.
		string log = Out(() => {
			Press(achievements);
			Host.Run(0.1f);
			Press(achievements);
			// The tweet should go out only after the alert is answered Yes.
			Press(tweet);
			EtceteraUtil.alertButtonClicked("Yes");
			Press(visit);
			Press(site);
			// Logging the achievement at 100 should mark it achieved.
			GameCenter.controller.StartCoroutine(GameCenter.LogAchievement("1000", 100));
		});
		Assert.Contains("Alert: Trying to log in to Google Play...", log);
		Assert.Contains("Alert: Not logged in to Google Play.", log);
		Assert.Contains("Tweet: My high score in #WarpTunnel is 4321. Good luck beating that! http://short.example/Warp-Tunnel", log);
		Assert.Equal("http://visit.example", Host.LastOpenedURL);
		Assert.Contains("Web page: http://site.example", log);
		Assert.True(GameCenter.Achieved("1000"));
		NoErrors();
	}

	/// <summary>
	/// Checks which font each text takes and how text and images are scaled to fit a 1024x768
	/// screen.
	/// </summary>
	[Fact]
	public void TextTakesTheSceneFontAndTextAndImagesFitTheScreen () {
		Localization.IsEnglish = true;
		// Two separate fonts so that Assert.Same can tell which one each text was given.
		Font black = new Font(), white = new Font();
		Make<FontController>("Fonts", f => f.sceneFonts = new Font[] { black, white });
		GUIText text = null;
		SetFont score = Make<SetFont>("Score", s => {
			s.fontColor = SetFont.FontColor.White;
			text = s.gameObject.AddComponent<GUIText>();
			text.text = "Score: 10";
		});
		SetFont2 label = Make<SetFont2>("Label", s => s.gameObject.AddComponent<GUIText>().text = "Hello");
		GUITexture logo = null;
		Make<TextureRatio>("Logo", r => {
			logo = r.gameObject.AddComponent<GUITexture>();
			r.textureSize = new Vector2(512, 256);
			r.maxScreenPercentage = new Vector2(1, 0.25f);
			r.offsetPercentage = new Vector2(-0.5f, -0.5f);
		});
		Host.Frame();
		Assert.Same(white, text.font);
		Assert.Same(black, label.guiText.font);
		// SetFont2's line is 24% of the screen high.
		Assert.Equal(0.24f * 768, 19.2f * label.transform.localScale.y * 768 / 205, 2);
		// A line is 0.7 * 5% of the screen high (CalcSize: 16px font gives 19.2px lines).
		Assert.Equal(0.035f * 768, 19.2f * score.transform.localScale.y * 768 / 205, 2);
		// A hundred characters cannot fit at the normal height, so the width limit decides the
		// scale instead.
		text.text = new string('x', 100);
		Host.Frame();
		// Too wide for that height: it shrinks to the screen's width (100 chars of 8px).
		Assert.Equal(1024f, 800 * score.transform.localScale.x * 1024 / 202, 1);
		// 25% of 768 is 192 pixels high; the 2:1 texture is then 384 wide, and the -0.5 offsets
		// centre it at -192,-96.
		Assert.Equal(new Rect(-192, -96, 384, 192), logo.pixelInset);
		NoErrors();
	}

	/// <summary>
	/// Checks vertex counts and triangle layout of the generated meshes, then a three-frame
	/// animation.
	/// </summary>
	[Fact]
	public void FlatCircleIsBuiltFromCentreAndRimTrianglesAndAnimationsCycle () {
		FlatCircleMesh disc = Make<FlatCircleMesh>("Disc", c => { c.gameObject.AddComponent<MeshFilter>(); c.sides = 6; c.radius = 2; });
		Mesh square = Make<FlatRingMesh>("Square", c => { c.gameObject.AddComponent<MeshFilter>(); c.sides = 4; }).GetComponent<MeshFilter>().sharedMesh;
		Mesh hexagon = Make<FlatRingMesh>("Hexagon", c => { c.gameObject.AddComponent<MeshFilter>(); c.sides = 6; }).GetComponent<MeshFilter>().sharedMesh;
		// A ring with n sides has 2(n+1) vertices: 10 for a square and 14 for a hexagon.
		Assert.Equal(10, square.vertices.Length);
		Assert.Equal(14, hexagon.vertices.Length);
		Mesh tube = Make<CustomCylinder>("Tube", c => { c.gameObject.AddComponent<MeshFilter>(); c.sides = 4; c.gameObject.AddComponent<InvertNormals>(); }).GetComponent<MeshFilter>().sharedMesh;
		GameObject[] frames = { new GameObject("F0"), new GameObject("F1"), new GameObject("F2") };
		Make<SimpleAnimation>("Anim", a => { a.frames = frames; a.timePerFrame = 0.5f; });
		Host.Frame();
		Assert.True(frames[0].activeSelf && !frames[1].activeSelf && !frames[2].activeSelf);
		// The disc is a fan: a centre vertex at the origin and one triangle per side, so 6 sides
		// give 18 indices.
		Mesh mesh = disc.GetComponent<MeshFilter>().mesh;
		Vector3[] v = mesh.vertices;
		int[] t = mesh.triangles;
		Assert.Equal(Vector3.zero, v[0]);
		Assert.Equal(6 * 3, t.Length);
		// A tube of 4 sides and 2 segments: 5 x 3 vertices, its inward normals turned out.
		Assert.Equal(15, tube.vertices.Length);
		Assert.Equal(Vector3.right, tube.normals[0]);
		float area = 0;
		// Each triangle must use the centre and rim points at radius 2; summing signed areas lets
		// mixed windings cancel out.
		for (int i = 0; i < t.Length; i += 3) {
			Assert.Contains(0, new[] { t[i], t[i + 1], t[i + 2] });
			foreach (int k in new[] { t[i], t[i + 1], t[i + 2] }) {
				Assert.InRange(k, 0, v.Length - 1);
				if (k != 0) Assert.Equal(2f, v[k].magnitude, 3);
			}
			area += Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]).z / 2;
		}
		// One winding for all: together they cover the hexagon of radius 2.
		Assert.Equal(3 * Mathf.Sqrt(3) / 2 * 4, Mathf.Abs(area), 3);
		// At 0.5 seconds a frame, the second frame shows at 0.5 seconds and the cycle is back to
		// the first at 1.5.
		Host.Run(0.5f);
		Assert.True(!frames[0].activeSelf && frames[1].activeSelf && !frames[2].activeSelf);
		Host.Run(1f);
		Assert.True(frames[0].activeSelf && !frames[1].activeSelf && !frames[2].activeSelf);
		NoErrors();
	}

	/// <summary>
	/// A screenshot should be written only when P is pressed, at the screen size times the scale.
	/// </summary>
	[Fact]
	public void PressingPSavesAScreenshot () {
		// Removes a file left from an earlier run, so the first check really finds none.
		File.Delete("Screenshot.png");
		ScreenCapture capture = Make<ScreenCapture>("Capture", c => c.scale = 2);
		Host.Frame();
		Assert.False(File.Exists("Screenshot.png"));
		Host.KeysDown.Add(KeyCode.P);
		Host.Frame();
		byte[] png = File.ReadAllBytes("Screenshot.png");
		// A PNG's width and height are big-endian 32-bit values at bytes 16 and 20, in the IHDR
		// chunk.
		Assert.Equal(Screen.width * capture.scale, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Equal(Screen.height * capture.scale, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		File.Delete("Screenshot.png");
		NoErrors();
	}

	/// <summary>
	/// A given argument is placed in front of the text, a key that needs none ignores it, and a
	/// known key turns into its text.
	/// </summary>
	[Theory]
	[InlineData("Points Needed", "500", "500 Points Needed")]
	[InlineData("Lives:", "3", "Lives:")]
	[InlineData("Free Fly 2", null, "Fly through the rings\nto practice steering.")]
	public void LocalizePlacesTheArgumentAndMissingKeysReadAsThemselves (string key, string arg, string shown) {
		Assert.Equal(shown, arg == null ? key.Localize() : key.Localize(arg));
	}
}
