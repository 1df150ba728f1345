/*
 * Creates the game scene's objects in code and connects their components, keeping the main ones in
 * static fields. Every object comes from Make, which deactivates parentless objects and records
 * them in roots; the other helpers add components to what Make returns. Build calls them in a
 * fixed order, then activates the recorded roots except two. Prefabs, which holds the tunnel mesh
 * and the pickups, stays off, and so does End Screen, which Player.Update turns on later.
 */
using System.Collections.Generic;
using UnityEngine;

// The "Main Game" scene as the editor would hold it: built inactive, fields set, then activated.
public static class MainGameScene {
	public static GameObject prefabs, hud, endScreen, pauseMenu;
	public static SectionedTunnel tunnel;
	public static Player player;
	public static PlayerRotate playerRotate;
	public static HitWall hitWall;
	public static MusicController music;
	public static RingController ringController;
	public static DemoMainGame demo;
	public static Pause pause;
	public static DisplayPlayStats playStats;
	public static GUIText label;
	public static Ring goodRing, hurtItem, extraLife;
	public static Ring[] powerUps;
	public static Cross cross;
	public static Transform reticule, wallEffect;
	public static TunnelColorRotation tunnelColor;
	/// <summary>
	/// Parentless objects made during the current Build, activated when it ends; Build starts a new
	/// list each time.
	/// </summary>
	static List<GameObject> roots;

	/// <summary>
	/// Makes a named object at (x, y, 0) in its parent's space. A parentless object is deactivated
	/// before any component is added and is recorded in roots, so its scripts wait until Build has
	/// filled their fields. A child follows its parent's active state.
	/// </summary>
	static GameObject Make (string name, Transform parent, float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		if (parent == null) {
			g.SetActive(false);
			roots.Add(g);
		} else g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static GUIText Text (string name, Transform parent, float x, float y, string text = "") {
		GUIText t = Make(name, parent, x, y).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The pixel inset is centred on the position: a 64 by 64 image gets the inset (-32, -32, 64,
	/// 64).
	/// </summary>
	static GUITexture Image (string name, Transform parent, float x, float y, float w, float h) {
		GUITexture t = Make(name, parent, x, y).AddComponent<GUITexture>();
		t.texture = new Texture2D((int)w, (int)h);
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		return t;
	}

	static MeshRenderer Model (GameObject g) {
		g.AddComponent<MeshFilter>().sharedMesh = new Mesh();
		MeshRenderer r = g.AddComponent<MeshRenderer>();
		r.sharedMaterial = new Material();
		return r;
	}

	/// <summary>
	/// A stereo clip at 44100 samples per second, so its length in samples is 44100 times seconds:
	/// 0.5 s gives 22050, 0.2 s gives 8820 and 60 s gives 2646000.
	/// </summary>
	static AudioClip Clip (string name, float seconds) {
		return AudioClip.Create(name, (int)(44100 * seconds), 2, 44100, false);
	}

	/// <summary>
	/// A pickup is a mesh, a mesh collider, a RandomRotation with only a z speed, and the T
	/// component. magnet is true for good rings and power-ups and false for the hurt item, the
	/// extra life and the cross.
	/// </summary>
	static T MakeRing<T> (string name, Transform parent, bool magnet) where T : Ring {
		GameObject g = Make(name, parent);
		Model(g);
		g.AddComponent<MeshCollider>();
		g.AddComponent<RandomRotation>().rotationSpeed = new Vector3(0, 0, 90);
		T r = g.AddComponent<T>();
		r.canBeMagnetized = magnet;
		return r;
	}

	static Ring Good (Transform parent, float x) {
		Ring r = MakeRing<Ring>("Ring", parent, true);
		r.transform.localPosition = new Vector3(x, 0, 0);
		r.gameObject.AddComponent<AffectScore>().clip = Clip("Ring Sound", 0.5f);
		return r;
	}

	/// <summary>
	/// Needs prefabs to be set, since the ring is placed under it. The id names the object, the
	/// effect's ringID and its sound, and each id passed in Build is a key of
	/// ElevenElevenStore.store.
	/// </summary>
	static Ring PowerUp<T> (string id) where T : RingEffects {
		Ring r = MakeRing<Ring>(id, prefabs.transform, true);
		T e = r.gameObject.AddComponent<T>();
		e.ringID = id;
		e.clip = Clip(id + " Sound", 0.5f);
		return r;
	}

	static SectionedTunnel.RingInfo Info (int chance, Ring ring) {
		return new SectionedTunnel.RingInfo { chance = chance, ring = ring };
	}

	/// <summary>
	/// Icons start inactive at (0, 0.85), each marked with its power-up and limited by TextureRatio
	/// to 8% of the screen in each direction.
	/// </summary>
	static TextureRatio Icon (string name, Transform parent, PowerupDisplay.Powerup powerup) {
		GUITexture t = Image(name, parent, 0, 0.85f, 64, 64);
		t.gameObject.SetActive(false);
		t.gameObject.AddComponent<PowerupDisplay>().powerup = powerup;
		TextureRatio r = t.gameObject.AddComponent<TextureRatio>();
		r.maxScreenPercentage = new Vector2(0.08f, 0.08f);
		return r;
	}

	/// <summary>
	/// Order matters here, because each step wires fields to objects made earlier. The tunnel and
	/// prefabs come first, then the HUD, then the player with its children and camera, then the
	/// controllers, demo, pause and end screen.
	/// </summary>
	public static void Build () {
		roots = new List<GameObject>();
		// Start runs in creation order: the tunnel before the player who stands in it.
		GameObject tunnelObject = Make("Tunnel", null);
		prefabs = Make("Prefabs", null);
		GameObject mesh = Make("Tunnel Mesh", prefabs.transform);
		Model(mesh);
		TunnelScrolling scrolling = mesh.AddComponent<TunnelScrolling>();
		scrolling.offSetSpeed = new Vector2(0, 0.3f);
		scrolling.maxXSpeed = 0.2f;
		goodRing = Good(prefabs.transform, 0);
		hurtItem = MakeRing<Ring>("Hurt Item", prefabs.transform, false);
		hurtItem.gameObject.AddComponent<HurtPlayer>();
		extraLife = MakeRing<Ring>("Extra Life", prefabs.transform, false);
		extraLife.gameObject.AddComponent<AddLife>().clip = Clip("Life Sound", 0.5f);
		// The order of this array sets the order of purchasableRings, and index 1, the shield
		// ring, is the one itemSchematic takes below.
		powerUps = new Ring[] { PowerUp<MagnetRing>("Magnet Ring"), PowerUp<ShieldRing>("Shield Ring"),
			PowerUp<SpeedUp>("Speed Up Ring"), PowerUp<RingMultiplier>("Multiplier Ring"), PowerUp<FreezeRing>("Freeze Ring") };
		cross = MakeRing<Cross>("Cross", prefabs.transform, false);
		Good(cross.transform, -1.5f);
		Good(cross.transform, 1.5f);
		cross.childPositioning = new Vector3(0, 1.5f, 0);
		GameObject advice = Make("Advice", prefabs.transform);
		advice.AddComponent<TextMesh>();
		advice.AddComponent<MeshRenderer>();
		OffsetFollow adviceText = advice.AddComponent<OffsetFollow>();
		adviceText.offset = new Vector3(0, 1.5f, 0);

		tunnelObject.AddComponent<RandomMaterial>();
		// Nothing here adds a SectionedTunnel itself, so the lookup finds one only if adding
		// RandomMaterial brought it along; otherwise tunnel is null and the next line throws.
		tunnel = tunnelObject.GetComponent<SectionedTunnel>();
		tunnel.meshSchematic = mesh.GetComponent<MeshFilter>();
		tunnel.front = Make("Front", tunnelObject.transform).transform;
		tunnel.prevFront = Make("Previous Front", tunnelObject.transform).transform;
		tunnel.sectionsPerMesh = 80;
		tunnel.maxSectionLength = 10;
		tunnel.maxVelocity = 6;
		tunnel.minRadius = 15;
		tunnel.maxRadius = 40;
		tunnel.itemSchematic = new Item[] { hurtItem, powerUps[1] };
		// The spawn chances 70, 20 and 10 add up to 100; each power-up is purchasable with chance
		// 10.
		tunnel.spawnableItems = new List<SectionedTunnel.RingInfo> { Info(70, goodRing), Info(20, hurtItem), Info(10, extraLife) };
		tunnel.purchasableRings = new SectionedTunnel.RingInfo[powerUps.Length];
		for (int i = 0; i < powerUps.Length; i++) tunnel.purchasableRings[i] = Info(10, powerUps[i]);
		tunnel.crossItems = new Cross[] { cross };
		tunnel.crossChances = new int[] { 10 };
		tunnel.crossSpawnScores = new int[] { 4000 };
		tunnel.adviceText = adviceText;

		hud = Make("HUD", null);
		label = Text("Label", hud.transform, 0.5f, 0.6f);
		GameObject overlay = Image("Overlay", hud.transform, 0.5f, 0.5f, 1024, 768).gameObject;
		GameObject playHud = Make("Play HUD", hud.transform);
		GUIText lives = Text("Lives", playHud.transform, 0.02f, 0.98f);
		lives.gameObject.AddComponent<LivesText>().toHide = lives.gameObject;
		Text("Time", playHud.transform, 0.02f, 0.92f).gameObject.AddComponent<TimeScript>();
		GUIText change = Text("Score Change", playHud.transform, 0.8f, 0.98f);
		// Its displayed position is x 0.8 and its hidden one x 1.2, past the right edge; Program
		// prints a GUIText only while its position is inside 0..1.
		RingScoreChange scoreChange = change.gameObject.AddComponent<RingScoreChange>();
		scoreChange.textToChange = change;
		scoreChange.displayedPos = new Vector2(0.8f, 0.98f);
		scoreChange.hiddenPos = new Vector2(1.2f, 0.98f);
		GUIText livesLeft = Text("Lives Left", playHud.transform, -0.2f, 0.86f);
		LivesScript livesScript = livesLeft.gameObject.AddComponent<LivesScript>();
		livesScript.textToChange = livesLeft;
		livesScript.preAppended = "x";
		livesScript.displayedPos = new Vector2(0.02f, 0.86f);
		livesScript.hiddenPos = new Vector2(-0.2f, 0.86f);
		tunnel.horizontalTutorial = Image("Horizontal Tutorial", hud.transform, 0.5f, 0.2f, 400, 100).gameObject;
		tunnel.verticalTutorial = Image("Vertical Tutorial", hud.transform, 0.9f, 0.5f, 100, 400).gameObject;
		tunnel.horizontalTutorial.SetActive(false);
		tunnel.verticalTutorial.SetActive(false);

		GameObject p = Make("Player", null);
		p.layer = 8;
		p.AddComponent<MeshCollider>();
		player = p.AddComponent<Player>();
		playerRotate = p.AddComponent<PlayerRotate>();
		hitWall = p.AddComponent<HitWall>();
		p.AddComponent<TunnelRotation>().playerRotation = playerRotate;
		p.AddComponent<Movement>();
		hitWall.sectionedTunnel = tunnel;
		playerRotate.hitWall = hitWall;
		playerRotate.zeroeingOutLabel = label;
		playerRotate.overlay = overlay;
		playerRotate.belowOverlay = new GameObject[] { playHud };
		reticule = Image("Reticule", playHud.transform, 0.5f, 0.5f, 32, 32).transform;
		TrackMovement track = reticule.gameObject.AddComponent<TrackMovement>();
		track.playerRotate = playerRotate;
		track.width = 0.3f;
		track.horizontal = true;
		tunnel.player = p.transform;
		GameObject ship = Make("Ship", p.transform);
		Model(ship);
		// One empty mesh per name in CustomCharacter.CHARACTER_NAMES, each named after it, so
		// meshes matches those names in count and order.
		ship.AddComponent<CharacterLoader>().meshes = System.Array.ConvertAll(CustomCharacter.CHARACTER_NAMES, n => new Mesh { name = n });
		ship.AddComponent<MagicMovement>().playerRotation = playerRotate;
		GameObject shield = Make("Shield", p.transform);
		Model(shield);
		shield.AddComponent<ShieldObject>();
		GameObject field = Make("Electric Field", p.transform);
		Model(field);
		field.AddComponent<ElectricField>();
		NearWall nearWall = Make("Near Wall", p.transform).AddComponent<NearWall>();
		nearWall.hitWall = hitWall;
		nearWall.wallEffect = Make("Wall Effect", nearWall.transform);
		Model(nearWall.wallEffect);
		wallEffect = nearWall.wallEffect.transform;
		tunnelColor = Make("Tunnel Color", p.transform).AddComponent<TunnelColorRotation>();
		Model(tunnelColor.gameObject);
		// The colour spin starts at its normal z speed of 20; the fast speed is 36 times that.
		tunnelColor.normalSpeed = tunnelColor.rotationSpeed = new Vector3(0, 0, 20);
		tunnelColor.fastSpeed = new Vector3(0, 0, 720);

		// The camera rides on the player, 2 up and 10 back, and carries the MainCamera tag that
		// Unity's Camera.main looks for.
		GameObject cam = Make("Main Camera", p.transform);
		cam.transform.localPosition = new Vector3(0, 2, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioSource>();
		music = cam.AddComponent<MusicController>();
		music.audioClips = new AudioClip[9];
		for (int i = 0; i < 9; i++) music.audioClips[i] = Clip("Song " + i, 60);
		cam.AddComponent<CameraController>().player = playerRotate;
		GameObject text3D = Make("Text 3D", cam.transform);
		text3D.AddComponent<MeshRenderer>();
		text3D.AddComponent<DisplayText3D>();

		Make("Default", null).AddComponent<Default>().buttonClips = new AudioClip[] { Clip("Button 1", 0.2f), Clip("Button 2", 0.2f) };

		GameObject rings = Make("Ring Controller", null);
		ringController = rings.AddComponent<RingController>();
		ringController.shieldTexture = Icon("Shield Icon", rings.transform, PowerupDisplay.Powerup.Shield);
		ringController.magnetTexture = Icon("Magnet Icon", rings.transform, PowerupDisplay.Powerup.Magnet);
		ringController.speedUpTexture = Icon("Speed Up Icon", rings.transform, PowerupDisplay.Powerup.Speedup);
		ringController.freezeTexture = Icon("Freeze Icon", rings.transform, PowerupDisplay.Powerup.Freeze);
		ringController.multiplierTexture = Icon("Multiplier Icon", rings.transform, PowerupDisplay.Powerup.Multiplier);

		GameObject world = Make("World", null);
		world.AddComponent<UpdateWorldColor>();
		world.AddComponent<ScoreMultiplier>();

		demo = Make("Demo", null).AddComponent<DemoMainGame>();
		demo.musicController = music;
		// Demo Over starts inactive below the screen at y -0.2; its lerp runs between there and
		// the centre over a lerp time of 1.
		GUIText demoOver = Text("Demo Over", demo.transform, 0.5f, -0.2f);
		demoOver.gameObject.SetActive(false);
		// Localize returns the key itself when the table has no entry, so this reads "Not Full
		// Game" even with no localization file.
		demoOver.gameObject.AddComponent<DemoText>().demoText = "Not Full Game".Localize();
		TransformLerp lerp = demoOver.gameObject.AddComponent<TransformLerp>();
		lerp.localLerpPositions = new Vector2[] { new Vector2(0.5f, -0.2f), new Vector2(0.5f, 0.5f) };
		lerp.lerpTime = 1;
		demo.orderedLerps = new TransformLerp[] { lerp };

		GameObject pauseObject = Make("Pause", null);
		pause = pauseObject.AddComponent<Pause>();
		pauseObject.AddComponent<DoubleTapPause>().pause = pause;
		pauseMenu = Make("Pause Menu", pauseObject.transform);
		pauseMenu.SetActive(false);
		Text("Paused", pauseMenu.transform, 0.45f, 0.7f, "Paused");
		Image("Resume", pauseMenu.transform, 0.5f, 0.5f, 200, 100).gameObject.AddComponent<ResumeButton>().pause = pause;
		// PauseGame and ResumeGame use pauseMenu and musicController with no null checks, so both
		// are set here before Pause is switched on.
		pause.pauseMenu = pauseMenu;
		pause.musicController = music;

		endScreen = Make("End Screen", null);
		// End Screen is removed from roots at once, so the final loop leaves it inactive until
		// Player.Update turns it on at 0 lives.
		roots.Remove(endScreen);
		player.endScreen = endScreen;
		playStats = endScreen.AddComponent<DisplayPlayStats>();
		endScreen.AddComponent<AskForReview>().enabled = false;
		playStats.musicController = music;
		playStats.score = Text("Score", endScreen.transform, 0.4f, 0.8f);
		playStats.congratulatePlayer = Text("Cheer", endScreen.transform, 0.4f, 0.7f);
		GameObject scores = Make("High Scores", endScreen.transform);
		playStats.highScore = Text("High Score", scores.transform, 0.3f, 0.6f);
		playStats.modeHighScore = Text("Mode High Score", scores.transform, 0.3f, 0.5f);
		playStats.noticeText = Text("Notice", endScreen.transform, 0.3f, 0.2f);
		playStats.noticeText.gameObject.SetActive(false);

		// Prefabs leaves the list only now; the loop then activates Tunnel, HUD, Player, Default,
		// Ring Controller, World, Demo and Pause in creation order.
		roots.Remove(prefabs);
		foreach (GameObject g in roots) g.SetActive(true);
	}
}
