/*
 * Each test builds a game state through the stub host, steps frames and asserts on the game's
 * static fields and on the texts the HUD shows. Load is always called first: it sets the
 * preferences that decide the tutorial, lays the device flat, loads the scene and steps two
 * frames, with the noHurt spawn changes made between those frames. Input goes into the Host lists
 * before a frame, as Tap does. Spawn, Hit and Crash place items or the ship and step a frame.
 * Shown and Icon read back what is displayed, and the asserts after each Host.Run pin down how
 * long each timed state lasts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Flying, steering, rings, power-ups, death and the tutorial in the Main Game scene; the example's run; the score, tutorial and lives rules.
public class FlightTests : GameTest {
	/// <summary>
	/// Read anew on every use, so it always follows the player of the scene that Load built last.
	/// </summary>
	static Transform P { get { return MainGameScene.player.transform; } }

	// Loads the example's Main Game scene; a returning player (high score 6000) skips the tutorial.
	static void Load (bool firstPlay = true, bool noHurt = false) {
		GameData.PLAY_TUTORIAL = false;
		if (!firstPlay) {
			PlayerPrefs.SetInt("First Play", 1);
			PlayerPrefs.SetInt("FirstTimeAccelerometer", 1);
			PlayerPrefs.SetInt("HighScoresAccelerometer", 6000);
		}
		// Gravity straight down the device's z axis means the device lies flat; the tilt tests
		// steer by changing x or y from this baseline.
		Host.Acceleration = new Vector3(0, 0, -1);
		// Maps the level name to the builder that LoadLevel then runs.
		Host.Scenes["Main Game"] = MainGameScene.Build;
		Application.LoadLevel("Main Game");
		// One frame so the scene exists and has started before the tunnel's spawn settings are
		// changed; the second frame runs with the changed settings.
		Host.Frame();
		if (noHurt) {
			SectionedTunnel t = MainGameScene.tunnel;
			// The second and third spawnable items get chance 0, and both schematic entries become
			// the good ring.
			t.spawnableItems[1].chance = t.spawnableItems[2].chance = 0;
			t.itemSchematic = new Item[] { MainGameScene.goodRing, MainGameScene.goodRing };
		}
		Host.Frame();
	}

	/// <summary>
	/// The touch lasts exactly one frame; clearing it afterwards means the next frame sees no touch
	/// at all, rather than the same Began again.
	/// </summary>
	static void Tap () {
		Host.Touches.Add(new Touch { phase = TouchPhase.Began, tapCount = 1, position = new Vector2(512, 384) });
		Host.Frame();
		Host.Touches.Clear();
	}

	/// <summary>
	/// The frame after instantiating lets the copies start before the caller moves them; the list
	/// keeps creation order, which the combo tests rely on.
	/// </summary>
	static List<T> Spawn<T> (T prefab, int n = 1) where T : Component {
		List<T> r = new List<T>();
		for (int i = 0; i < n; i++) r.Add((T)Object.Instantiate(prefab));
		Host.Frame();
		return r;
	}

	// The item meets the player.
	static T Hit<T> (T item) where T : Component {
		// A child at local zero sits exactly on the player's position whatever its rotation, so
		// the next frame sees item and player meeting.
		item.transform.parent = P;
		item.transform.localPosition = Vector3.zero;
		Host.Frame();
		return item;
	}

	/// <summary>
	/// Searches every GUIText first, then every TextMesh, and returns the text of the first one
	/// with that name; null when none matches.
	/// </summary>
	static string Shown (string name) {
		foreach (Object o in Object.FindObjectsOfType(typeof(GUIText)).Concat(Object.FindObjectsOfType(typeof(TextMesh))))
			if (o.name == name) return o is GUIText ? ((GUIText)o).text : ((TextMesh)o).text;
		return null;
	}

	/// <summary>
	/// Counts the display only when it is active in the hierarchy and its texture is enabled, so
	/// Assert.Null here means the icon is hidden.
	/// </summary>
	static GameObject Icon (PowerupDisplay.Powerup p) {
		return Object.FindObjectsOfType(typeof(PowerupDisplay)).Cast<PowerupDisplay>().FirstOrDefault(d => d.powerup == p && d.gameObject.activeInHierarchy && d.guiTexture.enabled)?.gameObject;
	}

	static string Label { get { return MainGameScene.label.text; } }

	[Fact]
	public void FlyTheTunnel_PassingNodesScoresAndExtendsTheTunnel () {
		Load(false, true);
		SectionedTunnel t = MainGameScene.tunnel;
		float front = t.front.position.z;
		TunnelNode back = t.backNode, n = back;
		// Integer division: with 100 nodes, n ends 10 nodes ahead of the back node.
		for (int i = 0; i < t.numberOfNodes / 10; i++) n = n.nextNode;
		// After one frame this marker must sit exactly on n, facing along the tunnel toward the
		// next node.
		Transform mark = Make<SetPositionInTunnel>("Mark", s => s.sectionedTunnel = t).transform;
		DynamicTunnel d = Make<DynamicTunnel>("Dynamic", s => { s.gameObject.AddComponent<MeshFilter>(); s.front = new GameObject().transform; s.prevFront = new GameObject().transform; s.player = P; s.itemSchematic = new Item[0]; s.sections = 10; });
		Tap();
		Assert.Equal(n.position, mark.position);
		// A dot product above 0.99 keeps the marker's forward within about 8 degrees of the
		// direction to the next node.
		Assert.True(Vector3.Dot(mark.forward, (n.nextNode.position - n.position).normalized) > 0.99f);
		Vector3[] v = d.GetComponent<MeshFilter>().mesh.vertices;
		// The mesh size and first-vertex radius the dynamic tunnel must build with 10 sections.
		Assert.Equal(1020, v.Length);
		Assert.Equal(30f, v[0].magnitude, 3);
		d.linearVelocity = d.maxVelocity;
		// One mesh update at top speed must leave the front at a real number, not NaN.
		d.UpdateMesh(1);
		Assert.False(float.IsNaN(d.front.position.z));
		int byNodes = 0;
		// Score gained in frames where no ring was collected is counted as coming from passing
		// nodes.
		for (int i = 0; i < 300; i++) {
			int score = Player.Score, rings = AffectScore.RINGS_COLLECTED;
			Host.Frame();
			if (rings == AffectScore.RINGS_COLLECTED) byNodes += Player.Score - score;
		}
		Assert.True(PlayerRotate.gameStarted);
		Assert.True(byNodes > 50);
		// The front moved more than 500 forward and the old back node was replaced, so the tunnel
		// extends as the ship flies.
		Assert.True(t.front.position.z > front + 500);
		Assert.NotSame(back, t.backNode);
		Assert.True(MainGameScene.hitWall.closestBackNode.position.z > 1000);
		Assert.True(t.radius < t.maxRadius);
		Assert.NotEqual(0f, t.linearVelocity);
		Assert.NotEqual(0f, t.meshFilters[0].renderer.material.mainTextureOffset.y);
		// Half the hit radius along the ship's up direction; two frames later the wall effect must
		// be scaled between 0.8 and 0.98.
		P.position += MainGameScene.hitWall.radius / 2 * P.up;
		Host.Frame();
		Host.Frame();
		Assert.InRange(MainGameScene.wallEffect.localScale.x, 0.8f, 0.98f);
		NoErrors();
	}

	[Fact]
	public void TapToStartHoldSteadyThenTiltSteers () {
		Load(false, true);
		PlayerRotate pr = MainGameScene.playerRotate;
		// Three seconds without a tap leave the game waiting at the start overlay.
		Host.Run(3);
		Assert.False(PlayerRotate.gameStarted);
		Assert.Equal("Tap Screen to Start".Localize(), Label);
		Assert.True(pr.overlay.activeSelf);
		Assert.False(pr.belowOverlay[0].activeSelf);
		Tap();
		// An item spawned at the tunnel's front at the tap reaches the player only after control is handed over.
		Assert.True(MainGameScene.tunnel.front.position.z - P.position.z > Movement.maxSpeed * pr.startUpTime);
		// The label starts with the phrase and a space, and more text follows it.
		Host.Frame();
		Assert.StartsWith("Please hold steady".Localize() + " ", Label);
		// A wait of 2.2 seconds is enough to hand control over; every Tap in the other tests is
		// followed by the same wait.
		Host.Run(2.2f);
		Assert.True(PlayerRotate.gameStarted);
		Assert.Equal("Here we go!".Localize(), Label);
		Assert.False(pr.overlay.activeSelf);
		Assert.True(pr.belowOverlay[0].activeSelf);
		Vector3 right = P.right;
		Transform cam = Camera.main.transform;
		// Tilting x by 0.5 must turn the ship right within 0.3 s: positive yaw rate, reticule past
		// 0.5, nose turned toward the old right vector and camera shifted right.
		Host.Acceleration = new Vector3(0.5f, 0, -1);
		Host.Run(0.3f);
		Assert.True(pr.dRotation.y > 0);
		Assert.True(MainGameScene.reticule.localPosition.x > 0.5f);
		Assert.True(Vector3.Dot(P.forward, right) > 0.05f);
		Assert.True(cam.localPosition.x > 0);
		Assert.True(Player.timePlaying > 0);
		NoErrors();
	}

	[Theory]
	[InlineData(true, "Touch", 50 / 60f)]
	[InlineData(true, "Gyroscope", 1f)]
	[InlineData(false, "Touch", 0f)]
	public void SteeringFollowsTheInputSettingOnlyInThePaidVersion (bool paid, string input, float steer) {
		// The gyro rate and a 150-pixel drag are fed in every case, and the expected yaw rate
		// shows which one the setting lets through: 50/60 for touch, 1 for the gyroscope, 0 in the
		// free version.
		GameData.FULL_GAME = paid;
		PlayerPrefs.SetString("Input", input);
		// The same key pattern as FirstTimeAccelerometer in Load, here set for the chosen input.
		PlayerPrefs.SetInt("FirstTime" + input, 1);
		Load(false, true);
		Tap();
		Host.Run(2.2f);
		Host.GyroRate = new Vector3(0, -0.5f, 0);
		Host.Touches.Add(new Touch { fingerId = 1, phase = TouchPhase.Began, position = new Vector2(500, 384) });
		Host.Frame();
		// Keeping fingerId 1 and the Moved phase makes this the same finger dragged 150 pixels
		// right.
		Host.Touches[0] = new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(650, 384) };
		Host.Frame();
		Assert.Equal(steer, MainGameScene.playerRotate.dRotation.y, 3);
		NoErrors();
	}

	[Fact]
	public void CollectRings_ComboScoreDoubleAt5000AndPopups () {
		Load();
		Tap();
		Host.Run(2.2f);
		// The first copy is dropped from the list and never hit, which leaves 18 rings in use.
		List<Ring> rings = Spawn(MainGameScene.goodRing, 19);
		rings.RemoveAt(0);
		// Collecting one ring must change the rotation of another ring still in the tunnel.
		Quaternion q = rings[17].transform.rotation;
		Hit(rings[0]);
		Assert.NotEqual(q, rings[17].transform.rotation);
		// A first ring is worth 100, and each ring in the combo is worth 25 more.
		Assert.Equal(100, RingScoreChange.ScoreChange);
		Hit(rings[1]);
		Host.Frame();
		Assert.Equal("+125", Shown("Score Change"));
		Assert.Equal("125", Shown("Text 3D"));
		// Rings one to seventeen give 100 + 125 + … + 500 = 5100, which crosses 5000; the range
		// allows a few more points from flying.
		for (int i = 2; i < 17; i++) Hit(rings[i]);
		Assert.InRange(Player.Score, 5100, 5200);
		Host.Frame();
		// The doubling is checked one frame after crossing 5000.
		Assert.Equal(2, AffectScore.MULTIPLIER);
		int score = Player.Score;
		// The eighteenth ring is worth 100 + 17 × 25 = 525, doubled to 1050; the range allows
		// points from flying in the same frames.
		Hit(rings[17]);
		Host.Frame();
		Assert.InRange(Player.Score - score, 1050, 1060);
		Assert.Equal("525x2", Shown("Text 3D"));
		Assert.Equal("+1050", Shown("Score Change"));
		Assert.Equal(18, AffectScore.RINGS_COLLECTED);
		Assert.Equal(525, AffectScore.MAX_GAME_SCORE_VALUE);
		// Half a second later the doubling and its icon are still in place.
		Host.Run(0.5f);
		Assert.Equal(2, AffectScore.MULTIPLIER);
		Assert.NotNull(Icon(PowerupDisplay.Powerup.Multiplier));
		// Past 5000 in play (no tutorial), new rings may slide across the tunnel.
		Load(false);
		// Set directly, so the 5000 mark is passed without collecting anything.
		Player.Score = 6000;
		rings = Spawn(MainGameScene.goodRing, 40);
		// Rings placed at the tunnel's front; after one frame at least one of the 40 must have
		// moved by itself.
		foreach (Ring r in rings) r.CreateItem(MainGameScene.tunnel.front, MainGameScene.tunnel.radius);
		List<Vector3> at = rings.Select(r => r.transform.position).ToList();
		Host.Frame();
		Assert.Contains(rings, r => r.transform.position != at[rings.IndexOf(r)]);
		NoErrors();
	}

	[Fact]
	public void PowerUpsAndHurtItems () {
		Load(false);
		// Order of the array as used below: 0 magnet, 1 shield, 2 speed-up, 3 multiplier, 4
		// freeze.
		Ring[] up = MainGameScene.powerUps;
		// The player starts with 3 lives, so an extra life makes 4.
		Hit(Spawn(MainGameScene.extraLife)[0]);
		Assert.Equal(4, Player.lives);
		Assert.Equal("+1 Life", Shown("Text 3D"));
		// A hurt item kills at once, costs a life, spins the tunnel colour past 600 and
		// deactivates the item itself.
		Ring hurt = Hit(Spawn(MainGameScene.hurtItem)[0]);
		Assert.True(MainGameScene.tunnelColor.rotationSpeed.z > 600);
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Assert.Equal(3, Player.lives);
		Assert.False(hurt.gameObject.activeSelf);
		// After 5.5 s the colour spin is back to its normal 20.
		Host.Run(5.5f);
		Assert.Equal(20f, MainGameScene.tunnelColor.rotationSpeed.z);
		Hit(Spawn(up[1])[0]);
		Assert.True(RingController.ShieldActive);
		Host.Run(0.1f);
		Assert.NotNull(Icon(PowerupDisplay.Powerup.Shield));
		Assert.True(P.GetComponentInChildren<ShieldObject>().GetComponent<MeshRenderer>().enabled);
		// With the shield up, a hurt item leaves state and lives unchanged and stays active.
		hurt = Hit(Spawn(MainGameScene.hurtItem)[0]);
		Assert.Equal(PlayerState.Alive, Player.currentPlayerState);
		Assert.Equal(3, Player.lives);
		Assert.True(hurt.gameObject.activeSelf);
		Hit(Spawn(up[3])[0]);
		Assert.Equal(2, AffectScore.MULTIPLIER);
		int score = Player.Score;
		// The first good ring of this run is worth 100, doubled to 200.
		Hit(Spawn(MainGameScene.goodRing)[0]);
		Assert.Equal(score + 200, Player.Score);
		Host.Run(0.1f);
		Assert.NotNull(Icon(PowerupDisplay.Powerup.Multiplier));
		Hit(Spawn(up[0])[0]);
		Assert.True(RingController.MagnetActive);
		Host.Run(0.1f);
		Assert.NotNull(Icon(PowerupDisplay.Powerup.Magnet));
		Assert.True(P.GetComponentInChildren<ElectricField>().GetComponent<MeshRenderer>().enabled);
		// A ring 60 ahead of the ship and 20 above it, outside Hit's direct contact, must be
		// pulled in within 1.5 s and counted once.
		Ring far = (Ring)Object.Instantiate(MainGameScene.goodRing);
		far.transform.position = P.position + 60 * P.forward + 20 * P.up;
		int rings = AffectScore.RINGS_COLLECTED;
		Host.Run(1.5f);
		Assert.True(far.Magnetized && far.Collected);
		Assert.Equal(rings + 1, AffectScore.RINGS_COLLECTED);
		Hit(Spawn(up[4])[0]);
		Assert.True(RingController.FreezeRingActive);
		Host.Run(3.5f);
		Assert.Equal(0f, RingController.RingTimeScale);
		Assert.NotNull(Icon(PowerupDisplay.Powerup.Freeze));
		// The freeze therefore ends somewhere between 3.5 and 6.5 s after pickup, and its icon
		// goes with it.
		Host.Run(3f);
		Assert.False(RingController.FreezeRingActive);
		Assert.Null(Icon(PowerupDisplay.Powerup.Freeze));
		Hit(Spawn(up[2])[0]);
		Assert.True(PlayerRotate.SpedUp);
		Host.Run(0.1f);
		Assert.NotNull(Icon(PowerupDisplay.Powerup.Speedup));
		NoErrors();
	}

	// The player flies out of the tunnel's wall.
	static void Crash () {
		// The move happens between frames, so the next frame already finds the ship outside.
		P.position += 100 * P.up;
		Host.Frame();
	}

	[Fact]
	public void DieReviveGameOverAndEndScreen () {
		Load(true, true);
		Tap();
		Host.Run(2.2f);
		// The run starts with 3 lives, so one crash leaves 2.
		Crash();
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Assert.Equal(2, Player.lives);
		// 1.5 s after death the HUD shows the lives left and the music pitch has dropped below
		// 0.5.
		Host.Run(1.5f);
		Assert.Equal("Lives:".Localize() + " 2", Shown("Lives"));
		Assert.Equal("x2", Shown("Lives Left"));
		Assert.True(MainGameScene.music.Pitch < 0.5f);
		// Revival comes between 1.5 and 2.2 s after death, with invincibility.
		Host.Run(0.7f);
		Assert.Equal(PlayerState.Alive | PlayerState.Invincible, Player.currentPlayerState);
		Host.Run(1);
		Assert.True(MainGameScene.music.Pitch > 0.2f);
		Crash();
		Host.Run(2.2f);
		Assert.Equal(1, Player.lives);
		Assert.False(MainGameScene.endScreen.activeSelf);
		// The third crash ends the run in the same frame: lives 0, deaths 3, end screen shown and
		// lives text hidden.
		Crash();
		Host.Frame();
		Assert.Equal(0, Player.lives);
		Assert.Equal(3, Player.deaths);
		Assert.True(MainGameScene.endScreen.activeSelf);
		Assert.False(MainGameScene.hud.GetComponentsInChildren<LivesText>(true)[0].gameObject.activeSelf);
		int score = Player.Score;
		Assert.True(score > 0);
		// Three seconds later the stats are shown and the run totals are stored in the
		// preferences.
		Host.Run(3);
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		DisplayPlayStats s = MainGameScene.playStats;
		Assert.Equal("Score:".Localize() + " " + score, s.score.text);
		// The cheer depends on the score: Cheer 1 below 1000, Cheer 2 from 1000 up.
		Assert.Equal((score < 1000 ? "Cheer 1" : "Cheer 2").Localize(), s.congratulatePlayer.text);
		Assert.Equal("High scores unavailable in Free version.", s.highScore.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Times Played"));
		Assert.Equal(3, PlayerPrefs.GetInt("Deaths"));
		Assert.Equal((int)Player.timePlaying, PlayerPrefs.GetInt("Longest Run"));
		Assert.Equal(AffectScore.RINGS_COLLECTED, PlayerPrefs.GetInt("Rings Collected"));
		NoErrors();
	}

	[Fact]
	public void DeathDrawsTheShipBackIntoTheTunnel () {
		Load(false, true);
		Tap();
		Host.Run(2.2f);
		// Leaving sideways kills just as leaving upward does.
		P.position += 100 * P.right;
		Host.Frame();
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Host.Run(1.5f);
		// Within 1.5 s of death the ship is drawn back inside half the hit radius.
		Assert.True(MainGameScene.hitWall.distance < MainGameScene.hitWall.radius / 2);
		NoErrors();
	}

	[Fact]
	public void FirstPlayTutorial_HorizontalOnlyWithCollectAndAvoidAdvice () {
		Load();
		Assert.Equal(SpawnType.Horizontal, SectionedTunnel.IsTutorial);
		// Load does not set these two keys on a first play, so the game itself stores them while
		// loading.
		Assert.Equal(1, PlayerPrefs.GetInt("First Play"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeAccelerometer"));
		Assert.True(MainGameScene.tunnel.horizontalTutorial.activeSelf);
		Tap();
		Host.Run(2.2f);
		Host.Acceleration = new Vector3(0, 0.5f, -1);
		HashSet<string> advice = new HashSet<string>(), labels = new HashSet<string>();
		// About 300 frames tilted in y: the horizontal tutorial must keep the vertical rotation
		// rate at 0 in every one of them.
		for (int i = 0; i < 60 * 5; i++) {
			Host.Frame();
			Assert.Equal(0f, MainGameScene.playerRotate.dRotation.x);
			labels.Add(Label);
			foreach (TextMesh m in Object.FindObjectsOfType(typeof(TextMesh))) if (m.name.StartsWith("Advice")) advice.Add(m.text);
		}
		Assert.Contains("Collect".Localize(), advice);
		Assert.Contains("Avoid".Localize(), advice);
		Assert.Contains("Horizontal Tutorial".Localize(), labels);
		Assert.Equal(SpawnType.Horizontal, SectionedTunnel.IsTutorial);
		NoErrors();
	}

	[Fact]
	public void Example_ShortRunWithTapEndsWithScoreAndHudTexts () {
		TextWriter old = System.Console.Out;
		StringWriter output = new StringWriter();
		// The old writer is restored in finally, so a failing run does not leave other tests
		// writing into this buffer.
		System.Console.SetOut(output);
		try { Program.Run(12, new StringReader("1 tap 512 384\n")); } finally { System.Console.SetOut(old); }
		string text = output.ToString();
		// The last line printed must be the final score, and the score must be above 0.
		string last = text.Trim().Split('\n').Last();
		Assert.StartsWith("Score: ", last);
		Assert.True(int.Parse(last.Split(' ')[1]) > 0);
		Assert.Contains("Label: " + "Tap Screen to Start".Localize(), text);
		Assert.Contains("Label: " + "Please hold steady".Localize(), text);
		Assert.Contains("Label: " + "Here we go!".Localize(), text);
		Assert.Contains("Lives: " + "Lives:".Localize() + " 3", text);
		NoErrors();
	}

	[Theory]
	[InlineData(100, true, false, 125)]
	[InlineData(100, true, true, 150)]
	[InlineData(980, true, false, 1000)]
	[InlineData(1000, true, true, 1000)]
	[InlineData(801, false, false, 501)]
	[InlineData(800, false, false, 600)]
	[InlineData(601, false, false, 401)]
	[InlineData(600, false, false, 500)]
	[InlineData(150, false, false, 100)]
	public void AffectScoreComboValuesAndBounds (int value, bool combo, bool gold, int expected) {
		// Load(false) skips the tutorial, so only the score rules act on the hits.
		Load(false);
		List<Ring> r = Spawn(MainGameScene.goodRing, 4);
		r.RemoveAt(0);
		// The combo case hits the ring spawned right after the first one hit; the other case skips
		// one ring.
		r[combo ? 1 : 2].GetComponent<AffectScore>().goldRing = gold;
		Hit(r[0]);
		// Set after the first hit, so the second hit starts from exactly this value.
		AffectScore.SCORE_VALUE = value;
		int score = Player.Score, rings = AffectScore.RINGS_COLLECTED;
		Hit(r[combo ? 1 : 2]);
		// In a combo the value rises by 25, or 50 for a gold ring, up to 1000. Without a combo it
		// falls by 300 above 800, by 200 above 600 and otherwise by 100, never below 100: for
		// example 801 gives 501, 800 gives 600, 600 gives 500 and 150 gives 100.
		Assert.Equal(expected, AffectScore.SCORE_VALUE);
		Assert.Equal(score + expected, Player.Score);
		// A gold ring counts as 4 rings collected.
		Assert.Equal(rings + (gold ? 4 : 1), AffectScore.RINGS_COLLECTED);
		// The first hit already set the maximum to 100, hence the lower bound.
		Assert.Equal(System.Math.Max(100, expected), AffectScore.MAX_GAME_SCORE_VALUE);
	}

	[Fact]
	public void TutorialThresholdsAndStateChanges () {
		Load(true, true);
		SectionedTunnel t = MainGameScene.tunnel;
		// Reaching the threshold is not enough; the switch comes only once the score is past it.
		Player.Score = SectionedTunnel.HORIZONTAL_CHANGE;
		Host.Run(1);
		Assert.Equal(SpawnType.Horizontal, SectionedTunnel.IsTutorial);
		Player.Score++;
		Host.Frame();
		Assert.Equal(SpawnType.None, SectionedTunnel.IsTutorial);
		Assert.Equal(PlayerState.ChangedDirecting, Player.currentPlayerState);
		Assert.Equal("Nice!".Localize(), Shown("Text 3D"));
		// The pause between the two tutorials lasts between 4.8 and 5.1 s.
		Host.Run(4.8f);
		Assert.Equal(PlayerState.ChangedDirecting, Player.currentPlayerState);
		Host.Run(0.3f);
		Assert.Equal(SpawnType.Vertical, SectionedTunnel.IsTutorial);
		Assert.Equal(PlayerState.Alive, Player.currentPlayerState);
		Assert.True(t.verticalTutorial.activeSelf);
		Assert.False(t.horizontalTutorial.activeSelf);
		Player.Score = SectionedTunnel.VERTICAL_CHANGE;
		Host.Run(1);
		Assert.Equal(SpawnType.Vertical, SectionedTunnel.IsTutorial);
		Player.Score++;
		Host.Frame();
		Assert.Equal(PlayerState.ChangedDirecting, Player.currentPlayerState);
		Assert.Equal("Good job!".Localize(), Shown("Text 3D"));
		// Two hits in the pause cost one life; Dead holds until revived, and the revival's invincibility runs its course.
		Hit(Spawn(MainGameScene.hurtItem)[0]);
		Host.Run(0.3f);
		Hit(Spawn(MainGameScene.hurtItem)[0]);
		Assert.Equal(2, Player.lives);
		Host.Run(1.5f);
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Host.Run(0.4f);
		Assert.Equal(PlayerState.Alive | PlayerState.Invincible, Player.currentPlayerState);
		Host.Run(3.1f);
		// After the vertical tutorial any spawn type is allowed while tutorialPlaying stays set,
		// and both tutorial objects are gone.
		Assert.Equal(SpawnType.Any, SectionedTunnel.IsTutorial);
		Assert.True(SectionedTunnel.tutorialPlaying);
		Assert.Equal(PlayerState.Alive, Player.currentPlayerState);
		Assert.True(t.verticalTutorial == null && t.horizontalTutorial == null);
		// Played before, but no high score of 3500 yet: the tutorial again; with it: none.
		Load();
		Assert.Equal(SpawnType.Horizontal, SectionedTunnel.IsTutorial);
		// This time the key is the touch high score, and a score equal to the threshold is enough
		// to drop the tutorial.
		PlayerPrefs.SetInt("HighScoresTouch", SectionedTunnel.SCORE_TO_REMOVE_TUTORIAL);
		Load();
		Assert.Equal(SpawnType.Any, SectionedTunnel.IsTutorial);
		Assert.True(MainGameScene.tunnel.horizontalTutorial == null);
		NoErrors();
	}

	[Fact]
	public void LivesAndRevival () {
		Load(false);
		Hit(Spawn(MainGameScene.hurtItem)[0]);
		Assert.Equal(2, Player.lives);
		Hit(Spawn(MainGameScene.hurtItem)[0]);
		// A second hit while already dead costs nothing more: lives stay at 2 and deaths at 1.
		Assert.Equal(2, Player.lives);
		Assert.Equal(1, Player.deaths);
		Host.Run(1.8f);
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Host.Run(0.3f);
		Assert.Equal(PlayerState.Alive | PlayerState.Invincible, Player.currentPlayerState);
		Ring hurt = Hit(Spawn(MainGameScene.hurtItem)[0]);
		Assert.True(hurt.gameObject.activeSelf);
		Assert.Equal(2, Player.lives);
		// Invincibility outlasts 2.7 s and is over by 3.1 s.
		Host.Run(2.7f);
		Assert.Equal(PlayerState.Alive | PlayerState.Invincible, Player.currentPlayerState);
		Host.Run(0.4f);
		Assert.Equal(PlayerState.Alive, Player.currentPlayerState);
		// With one life left, a hit ends the game and the end screen shows within 4 s.
		Player.lives = 1;
		Hit(Spawn(MainGameScene.hurtItem)[0]);
		Host.Run(4);
		Assert.Equal(0, Player.lives);
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Assert.True(MainGameScene.endScreen.activeSelf);
		NoErrors();
	}
}
