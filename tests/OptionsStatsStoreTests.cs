/*
 * Drives the game's options, stats, store, hardcore and end-of-game screens through the simulated
 * host: each test builds its scene pieces in code, presses their buttons with simulated touches,
 * and asserts on PlayerPrefs, GameCenter data, store state and displayed text. The constructor
 * redirects Console.Out into a buffer so Said can count messages the game printed, such as alerts
 * and notices, and it clears static state left by earlier tests. Btn and Txt make buttons and text
 * targets, Rings sets the ring balance, and MainGame loads the main game scene. Most tests end
 * with NoErrors, which fails if a script exception was printed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Options, stats, ring store, tunnel store, character, hardcore; store and high score rules.
public class OptionsStatsStoreTests : GameTest, IDisposable {
	/// <summary>
	/// Receives everything written to Console.Out for the whole test, so Said counts are
	/// cumulative: a second prompt makes the count 2, not 1.
	/// </summary>
	readonly StringWriter Out = new StringWriter();
	/// <summary>
	/// Captured during field initialisation, before the constructor body swaps the writer, so it
	/// still holds the real console.
	/// </summary>
	readonly TextWriter oldOut = Console.Out;

	public OptionsStatsStoreTests () {
		Console.SetOut(Out);
		// These statics outlive a test because the engine is static; nulling them means any alert
		// callback a test invokes was set during that test.
		ElevenElevenStore.ringsPurchased = null;
		ElevenElevenStore.itemPurchased = null;
		RingInformation.activeRingSet = null;
		EtceteraUtil.alertButtonClicked = null;
		Player.Score = 0;
		// Provides a camera tagged MainCamera, with an AudioSource, for scene scripts that look up
		// the main camera.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		// Each click clip is 4410 samples at 44100 Hz, a tenth of a second of mono.
		Make<Default>("Default", d => d.buttonClips = new[] { AudioClip.Create("Click", 4410, 1, 44100, false), AudioClip.Create("Clack", 4410, 1, 44100, false) });
		// Advances real time past 1.1 s, the threshold Press checks before it taps.
		Host.Run(1.1f);
	}

	/// <summary>
	/// Re-implementing IDisposable explicitly makes xUnit's call land here; it restores Console.Out
	/// and then calls the base Dispose, which restores Console.Error.
	/// </summary>
	void IDisposable.Dispose () {
		Console.SetOut(oldOut);
		Dispose();
	}

	/// <summary>
	/// Like Make, but it first adds a GUITexture with an 80 by 60 inset centred on (x, y). The
	/// component therefore has its texture before it is configured and activated, and Press has a
	/// screen rect to hit.
	/// </summary>
	static T Btn<T> (string name, float x, float y, Action<T> set = null, Transform parent = null) where T : MonoBehaviour {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.AddComponent<GUITexture>().pixelInset = new Rect(-40, -30, 80, 60);
		T c = g.AddComponent<T>();
		if (set != null) set(c);
		g.SetActive(true);
		return c;
	}

	static GUIText Txt (Transform parent = null) {
		GUIText t = new GameObject("Text").AddComponent<GUIText>();
		t.transform.parent = parent;
		return t;
	}

	/// <summary>
	/// The store reads its balance back from this entry, so setting 250 and buying a 100-ring item
	/// leaves 150.
	/// </summary>
	static void Rings (int n) { GameCenter.SetData("Rings Collected", n); }

	/// <summary>
	/// Splitting on the text gives one piece more than the number of matches, e.g. "a Free Version
	/// b" splits into 2 pieces and returns 1.
	/// </summary>
	int Said (string text) { return Out.ToString().Split(text).Length - 1; }

	/// <summary>
	/// Registers the scene builder before loading, then runs two frames so the loaded scene has
	/// started before assertions.
	/// </summary>
	static void MainGame () {
		Host.Scenes["Main Game"] = MainGameScene.Build;
		Application.LoadLevel("Main Game");
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void OptionsSaveControlsOverlaysAndGlass () {
		// With no gyroscope, the gyroscope button must leave the saved input unchanged.
		Host.SupportsGyroscope = false;
		// Set before the defaults run, to show the defaults object keeps an existing tunnel choice
		// while it fills in Input and the Tunnels list.
		PlayerPrefs.SetString("Tunnel Material", "X");
		Make<DefaultPlayerPrefs>("Defaults", d => d.defaultPlayerPrefs = new[] { new DefaultPlayerPrefs.PlayerPrefInfo { saveKey = "Input", saveValue = "Accelerometer" } });
		Assert.Equal("Accelerometer", PlayerPrefs.GetString("Input"));
		Assert.Equal(new[] { "Cross", "X", "Random" }, PlayerPrefsX.GetStringArray("Tunnels"));
		Assert.Equal("X", PlayerPrefs.GetString("Tunnel Material"));
		MainGame();
		// A tap starts play, after which the player's overlay is hidden.
		Host.Touches.Add(new Touch { phase = TouchPhase.Began, tapCount = 1, position = new Vector2(500, 600) });
		Host.Frame();
		Host.Touches.Clear();
		Host.Run(3);
		GameObject overlay = MainGameScene.playerRotate.overlay;
		Assert.False(overlay.activeSelf);
		// The touch button also needs the PlayerRotate, because pressing it re-shows the overlay
		// and clears gameStarted.
		SaveButtonReset touch = Btn<SaveButtonReset>("Touch", .1f, .1f, b => { b.saveKey = "Input"; b.saveValue = "Touch"; b.playerRotate = MainGameScene.playerRotate; });
		SaveButton gyro = Btn<SaveButton>("Gyro", .3f, .1f, b => { b.saveKey = "Input"; b.saveValue = "Gyroscope"; b.gameObject.AddComponent<CheckGyroscope>(); });
		SaveButtonControls tilt = Btn<SaveButtonControls>("Tilt", .5f, .1f, b => { b.saveKey = "Input"; b.saveValue = "Accelerometer"; b.gameObject.AddComponent<CheckAccelerometer>(); });
		SaveAchievedButton cross = Btn<SaveAchievedButton>("Cross", .7f, .1f, b => { b.saveKey = "Tunnel Material"; b.saveValue = "Cross"; });
		GUITexture hint = Btn<Overlays>("Overlays", .5f, .9f, o => { o.textures = new[] { o.guiTexture }; o.texts = new GUIText[0]; }).guiTexture;
		ToggleOverlaysButton toggle = Btn<ToggleOverlaysButton>("Toggle", .3f, .4f, b => b.displayedText = Txt());
		SetGlassButton glass = Btn<SetGlassButton>("Glass", .7f, .4f);
		Press(touch.guiTexture);
		Assert.Equal("Touch", PlayerPrefs.GetString("Input"));
		Assert.True(overlay.activeSelf);
		Assert.False(PlayerRotate.gameStarted);
		Press(gyro.guiTexture);
		Assert.Equal("Touch", PlayerPrefs.GetString("Input"));
		// The extra frame lets the controls button finish and print its version notice.
		Press(tilt.guiTexture);
		Host.Frame();
		Assert.Equal("Accelerometer", PlayerPrefs.GetString("Input"));
		Assert.Equal(1, Said("Free Version"));
		// The base class leaves FULL_GAME false, so this tunnel is refused with a notice and the
		// stored material stays "X".
		Press(cross.guiTexture);
		Assert.Equal(1, Said("Full Version Only"));
		Assert.Equal("X", PlayerPrefs.GetString("Tunnel Material"));
		Assert.True(hint.enabled);
		Press(toggle.guiTexture);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Overlays", 1));
		Assert.Equal("Overlay\nOff", toggle.displayedText.text);
		Assert.False(hint.enabled);
		Press(glass.guiTexture);
		// The "Glass" fallback distinguishes an unset key from the empty string the button saves.
		Assert.Equal("", PlayerPrefs.GetString("Glass", "Glass"));
		NoErrors();
	}

	[Fact]
	public void StatsShownAndReset () {
		GameData.FULL_GAME = true;
		// Times are in seconds: 125 shows as "2m 05s", and 3725 as 3600 + 120 + 5, "1h 02m 05s".
		string[] keys = { "HighScoresHardcore", "HighScoresTouch", "HighScoresAccelerometer", "Ring Score", "Longest Run", "Time Played", "Times Played", "Deaths" };
		int[] values = { 900, 1200, 800, 700, 125, 3725, 4, 9 };
		for (int i = 0; i < keys.Length; i++) GameCenter.SetData(keys[i], values[i]);
		Rings(300);
		DisplayStats stats = Make<DisplayStats>("Stats", s => { s.statName = Txt(); s.statValue = Txt(); });
		Host.Frame();
		// The lone "0" after the three boards is a score never set here; the final value is the
		// ring balance.
		Assert.Equal("\n900\n1200\n800\n0\n\n700\n2m 05s\n\n1h 02m 05s\n4\n9\n300", stats.statValue.text);
		// The displayed balance updates without an intervening frame.
		Rings(250);
		Assert.EndsWith("\n9\n250", stats.statValue.text);
		ResetStatsButton reset = Btn<ResetStatsButton>("Reset", .5f, .1f, b => b.displayStats = stats);
		Press(reset.guiTexture);
		// Answering "No" leaves every stat unchanged.
		EtceteraUtil.alertButtonClicked("No");
		Assert.EndsWith("\n9\n250", stats.statValue.text);
		Press(reset.guiTexture);
		// Each press prints the confirmation prompt, hence 2.
		Assert.Equal(2, Said("Resetting Stats"));
		EtceteraUtil.alertButtonClicked("Yes");
		// After "Yes" the hardcore score and the ring balance survive; the other stats read zero.
		Assert.Equal("\n900\n0\n0\n0\n\n0\n0m 00s\n\n0h 00m 00s\n0\n0\n250", stats.statValue.text);
		NoErrors();
	}

	[Fact]
	public void RingStoreCentersShowsAndUpgrades () {
		Rings(250);
		string[] ids = { "Magnet Ring", "Shield Ring", "Speed Up Ring", "Multiplier Ring", "Freeze Ring", "Super Ring" };
		RingButton[] rings = new RingButton[ids.Length];
		// Six ring buttons are children of the scroller, with a 300-pixel-wide, 768-high hit area.
		Btn<RingScroller>("Scroller", 0, 0, s => {
			s.guiTexture.pixelInset = new Rect(0, 0, 300, 768);
			s.topActive = .6f;
			s.bottomActive = .5f;
			s.scrollObjects = new Transform[ids.Length];
			for (int i = 0; i < ids.Length; i++) {
				rings[i] = Btn<RingButton>(ids[i], 0, 0, r => { r.ringName = ids[i]; r.ringDescription = "Desc"; }, s.transform);
				s.scrollObjects[i] = rings[i].transform;
			}
		});
		RingInformation info = Make<RingInformation>("Info", r => { r.ringNameText = Txt(r.transform); r.ringDescText = Txt(r.transform); });
		PurchaseButton buy = Btn<PurchaseButton>("Buy", .8f, .2f, b => b.costText = Txt(b.transform));
		GUIText count = null;
		Make<RingViewer>("Viewer", v => count = Txt(v.transform));
		Host.Frame();
		// The balance is shown padded to five digits.
		Assert.Equal("00250", count.text);
		Press(rings[1].guiTexture);
		Host.Run(2);
		Assert.Equal("Shield Ring", info.ringNameText.text);
		// Level 0 of 3: the shield lasts 10 seconds before any upgrade.
		Assert.Equal("Desc\nLasts 10 seconds\n(0/3)", info.ringDescText.text);
		Assert.Equal("100", buy.costText.text);
		Press(buy.guiTexture);
		// Buying at 250 charges 100, leaving "00150", and raises the level to 1; after a frame the
		// text offers the 15-second upgrade.
		Assert.Equal(1, ElevenElevenStore.PurchaseValue("Shield Ring"));
		Assert.Equal("00150", count.text);
		Host.Frame();
		Assert.Equal("Desc\nUpgrade to last 15 seconds\n(1/3)", info.ringDescText.text);
		NoErrors();
	}

	[Fact]
	public void TunnelStorePreviewsBuysAndSaves () {
		PlayerPrefsX.SetStringArray("Tunnels", new[] { "Cross", "X", "Random" });
		PlayerPrefs.SetString("Tunnel Material", "Cross");
		Rings(30);
		MainGame();
		// Reads the texture name on the first tunnel mesh, which shows the tunnel being displayed.
		Func<string> look = () => MainGameScene.tunnel.meshFilters[0].renderer.material.mainTexture.name;
		Assert.Equal("Cross", look());
		Texture icon = new Texture2D(8, 8);
		SetTunnelButton spiral = Btn<SetTunnelButton>("Spiral", .2f, .5f, b => { GUITexture i = new GameObject("Icon").AddComponent<GUITexture>(); i.transform.parent = b.transform; i.texture = icon; });
		TunnelPreviewer preview = Btn<TunnelPreviewer>("Preview", .5f, .7f);
		PurchaseTunnelButton buy = Btn<PurchaseTunnelButton>("Buy", .8f, .2f);
		Transform title = new GameObject("Title").transform, store = new GameObject("Store").transform;
		MoveToPosition menu = Make<MoveToPosition>("Menu", m => m.moveTo = store);
		ResetTunnelButton back = Btn<ResetTunnelButton>("Back", .5f, .2f, b => { b.positionToChange = menu; b.moveTo = title; });
		// Previewing swaps the tunnel's texture and copies the button's child icon into the
		// previewer, without saving the choice.
		Press(spiral.guiTexture);
		Host.Frame();
		Assert.Equal("Spiral", look());
		Assert.Same(icon, preview.guiTexture.texture);
		Assert.True(buy.guiTexture.enabled);
		// Back restores the saved "Cross" tunnel and sends the menu to the title position.
		Press(back.guiTexture);
		Host.Frame();
		Assert.Equal("Cross", look());
		Assert.Same(title, menu.moveTo);
		// Preview again, since Back cleared it, so Buy acts on "Spiral".
		Press(spiral.guiTexture);
		Press(buy.guiTexture);
		Assert.Equal(1, Said("Want this tunnel?"));
		EtceteraUtil.alertButtonClicked("Yes");
		Assert.True(ElevenElevenStore.IsTunnelPurchased("Spiral"));
		// The tunnel costs 25, so 30 rings leave 5; once bought, pressing it saves it as the
		// material.
		Assert.Equal(5, ElevenElevenStore.Rings);
		Host.Frame();
		Assert.False(buy.guiTexture.enabled);
		Press(spiral.guiTexture);
		Assert.Equal("Spiral", PlayerPrefs.GetString("Tunnel Material"));
		NoErrors();
	}

	[Fact]
	public void CharacterAndColourChosenBoughtAndLoaded () {
		Rings(300);
		Mesh[] meshes = { new Mesh { name = "Default" }, new Mesh { name = "Angel" }, new Mesh { name = "Superman" } };
		Material mat = new Material();
		Action<Component> model = c => { c.gameObject.AddComponent<MeshFilter>(); c.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(); };
		// The character gets a shared material that the colour and purchase buttons also hold, so
		// a colour change shows on the character directly.
		CustomCharacter character = Make<CustomCharacter>("Character", c => { model(c); c.renderer.sharedMaterial = mat; c.defaultMesh = meshes[0]; c.angel = meshes[1]; c.superman = meshes[2]; });
		Transform custom = new GameObject("Customise").transform;
		MoveToPosition menu = Make<MoveToPosition>("Menu", m => m.moveTo = custom);
		CustomCharacterCamera cam = Make<CustomCharacterCamera>("Camera", c => { c.moveTo = menu; c.moveWhenActive = custom; c.hide = new Vector3(0, -5, 0); });
		ChangeCharacterButton angel = Btn<ChangeCharacterButton>("Angel", .2f, .5f, b => b.characterName = "Angel");
		ChangeCharacterColorButton red = Btn<ChangeCharacterColorButton>("Red", .4f, .5f, b => b.materialToChange = mat);
		PurchaseCharacterButton buy = Btn<PurchaseCharacterButton>("Buy", .8f, .2f, b => { b.costText = Txt(b.transform); b.ringText = Txt(b.transform); b.characterMaterial = mat; });
		Host.Frame();
		Assert.Equal("Default", character.GetComponent<MeshFilter>().sharedMesh.name);
		// The default design is owned, so the buy button starts hidden.
		Assert.False(buy.guiTexture.enabled);
		Press(angel.guiTexture);
		Press(red.guiTexture);
		Assert.Equal("Angel", character.GetComponent<MeshFilter>().sharedMesh.name);
		// Red is checked per channel, leaving alpha out.
		Assert.True(mat.color.r == 1 && mat.color.g == 0 && mat.color.b == 0);
		// Choosing a model and colour saves nothing until they are bought.
		Assert.Equal("", PlayerPrefs.GetString("Character Model") + PlayerPrefs.GetString("Character Color"));
		Assert.Equal("Unlock Character and Color", buy.costText.text);
		Assert.Equal("225", buy.ringText.text);
		Press(buy.guiTexture);
		EtceteraUtil.alertButtonClicked("Yes");
		// The design costs 225 (shown as "225"), so 300 rings leave 75.
		Assert.Equal(75, ElevenElevenStore.Rings);
		Assert.Equal("Angel", PlayerPrefs.GetString("Character Model"));
		Assert.Equal("Red", PlayerPrefs.GetString("Character Color"));
		Host.Run(2);
		Assert.False(buy.guiTexture.enabled);
		// The camera ends near its shown height, not at the hide offset of -5.
		Assert.True(cam.transform.localPosition.y > -.01f);
		Host.Scenes["Main Game"] = MainGameScene.Build;
		Application.LoadLevel("Main Game");
		Host.Frame();
		Host.Frame();
		// The main game's ship loads the saved model and colour.
		CharacterLoader ship = MainGameScene.player.GetComponentInChildren<CharacterLoader>();
		Assert.Equal("Angel", ship.GetComponent<MeshFilter>().sharedMesh.name);
		Assert.Equal(ElevenElevenStore.colors["Red"], ship.renderer.sharedMaterial.color);
		NoErrors();
	}

	[Fact]
	public void HardcoreBoughtThenPlayedWithoutExtraLife () {
		Rings(600);
		GameObject tag = new GameObject("Price");
		CompetitiveButton hardcore = Btn<CompetitiveButton>("Hardcore", .5f, .5f, b => {
			b.purchaseObjects = new[] { tag };
			b.displayContainer = new GameObject("Label").transform;
			b.costText = Txt();
			b.displayText = Txt();
			b.gameObject.AddComponent<StartScene>().sceneName = "Main Game";
		});
		// The mode costs 500; 600 rings leave 100 after the first press, which buys it and hides
		// the price tag.
		Assert.Equal("500", hardcore.costText.text);
		Assert.True(tag.activeSelf);
		Press(hardcore.guiTexture);
		Assert.Equal(100, ElevenElevenStore.Rings);
		Assert.Equal("Hardcore Mode", hardcore.displayText.text);
		Assert.False(tag.activeSelf);
		GameObject hud = null;
		Host.Scenes["Loading"] = () => Make<Loading>("Loading");
		// The HUD holds a single "Life" child, which must be turned off in the competitive mode.
		Host.Scenes["Main Game"] = () => { MainGameScene.Build(); hud = Make<DisableWhenCompetitive>("HUD", d => new GameObject("Life").transform.parent = d.transform).gameObject; };
		// The second press, now owned, loads the game through the Loading scene.
		Press(hardcore.guiTexture);
		Host.Run(3);
		Assert.Equal("Main Game", Application.loadedLevelName);
		Assert.Equal(GameType.Competitive, GameData.CurrentGameType);
		// The competitive game must offer no extra-life ring.
		Assert.DoesNotContain(MainGameScene.tunnel.spawnableItems, r => r.ring == MainGameScene.extraLife);
		Assert.False(hud.transform.GetChild(0).gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void StoreRefusesShortBalanceChargesAndRecordsLevels () {
		// One ring short of the 150 that level 2 of the Freeze Ring costs.
		Rings(149);
		ElevenElevenStore.Purchase("Freeze Ring", 2);
		Assert.Equal(1, Said("Not Enough Rings"));
		Assert.False(ElevenElevenStore.IsPurchased("Freeze Ring"));
		// At level 0 the Freeze Ring's upgrade value is 5; level 2 makes it 7.
		Assert.Equal(5, ElevenElevenStore.GetRingUpgrade("Freeze Ring"));
		Rings(150);
		ElevenElevenStore.Purchase("Freeze Ring", 2);
		Assert.Equal(2, ElevenElevenStore.PurchaseValue("Freeze Ring"));
		Assert.Equal(7, ElevenElevenStore.GetRingUpgrade("Freeze Ring"));
		// Paying exactly the balance is accepted and leaves 0.
		Assert.Equal(0, ElevenElevenStore.Rings);
		// The tunnel costs 25, so 24 is refused before any confirmation prompt.
		Rings(24);
		PurchaseTunnelButton tunnel = Btn<PurchaseTunnelButton>("Buy Tunnel", .2f, .2f);
		PurchaseTunnelButton.tunnelID = "Spiral";
		Press(tunnel.guiTexture);
		Assert.Equal(2, Said("Not Enough Rings"));
		Assert.Equal(0, Said("Want this tunnel?"));
		CustomCharacter.currentMeshName = "Angel";
		CustomCharacter.currentColor = "Red";
		// One ring short of the 225 design price; saying "Yes" still charges nothing.
		Rings(224);
		PurchaseCharacterButton design = Btn<PurchaseCharacterButton>("Buy Design", .8f, .2f, b => { b.costText = Txt(); b.ringText = Txt(); });
		Press(design.guiTexture);
		EtceteraUtil.alertButtonClicked("Yes");
		Assert.Equal(3, Said("Not Enough Rings"));
		Assert.False(ElevenElevenStore.IsPurchased("Angel") || ElevenElevenStore.IsColorPurchased("Red"));
		Assert.Equal(224, ElevenElevenStore.Rings);
		// White counts as owned although it was never bought.
		Assert.True(ElevenElevenStore.IsColorPurchased("White"));
	}

	/// <summary>
	/// Columns: mode, stored best on the mode board, stored gyroscope best, this game's score,
	/// expected overall and mode lines, and the board value afterwards.
	/// </summary>
	[Theory]
	[InlineData(false, 100, 150, 200, "High Score beaten!", "Touch High Score beaten!", 200)]
	[InlineData(false, 100, 200, 200, "High score tied!", "Touch High Score beaten!", 200)]
	[InlineData(false, 200, 450, 200, "High Score: 450", "Touch High Score tied!", 200)]
	[InlineData(false, 300, 0, 200, "High Score: 300", "Touch High Score: 300", 300)]
	[InlineData(true, 100, 0, 200, "High Score beaten!", "Hardcore High Score beaten!", 200)]
	public void HighScoreBeatenTiedOrKept (bool hardcore, int best, int gyro, int score, string high, string mode, int kept) {
		GameData.FULL_GAME = true;
		GameData.CurrentGameType = hardcore ? GameType.Competitive : GameType.Regular;
		// Hardcore games use their own board; regular games use the board for the saved input.
		string board = hardcore ? "HighScoresHardcore" : "HighScoresTouch";
		PlayerPrefs.SetString("Input", "Touch");
		GameCenter.SetData(board, best);
		// The overall line compares against the higher of the board and gyroscope bests: 200
		// against 150 is beaten, but 450 stays on show.
		GameCenter.SetData("HighScoresGyroscope", gyro);
		Player.Score = score;
		// Both are zeroed so the stats screen starts from a clean game apart from the score.
		Player.timePlaying = Player.deaths = 0;
		AffectScore.NewGameStart();
		DisplayPlayStats stats = Make<DisplayPlayStats>("End", d => {
			d.score = Txt(); d.congratulatePlayer = Txt(); d.noticeText = Txt();
			d.highScore = Txt(); d.modeHighScore = Txt();
		});
		Host.Run(2);
		Assert.Equal(high, stats.highScore.text);
		Assert.Equal(mode, stats.modeHighScore.text);
		// A lower score keeps the stored best, e.g. 200 under 300 leaves 300.
		Assert.Equal(kept, GameCenter.GetData(board, 0));
		// The overall high score is the larger of the mode board and the gyroscope board.
		Assert.Equal(Math.Max(kept, gyro), GameCenter.GetHighScore());
		// A hardcore game must not write to the touch board.
		Assert.Equal(hardcore ? 0 : kept, GameCenter.GetData("HighScoresTouch", 0));
	}
}
