/*
 * Runs whole game flows on a simulated host and checks scene names, player state, time scale and
 * audio after each step. Each test first calls Fresh, because statics such as the score, lives,
 * GameData flags and the DontDestroy list persist between tests. It then builds just the
 * components the scripts look up, through Make and the local helpers, and advances time with
 * Host.Frame or Host.Run. Scenes are registered in Host.Scenes as builder delegates, so
 * Application.LoadLevel and the game's own scene changes rebuild them by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FreeMusicPauseFlowTests : GameTest {
	/// <summary>
	/// A ButtonSelected whose click does nothing, used for the preferences window's continue and
	/// exit buttons, where only opening and closing the window is under test.
	/// </summary>
	class Plain : ButtonSelected { protected override void ButtonClicked () {} }

	/// <summary>
	/// Silent stereo clip at 44100 Hz whose sample count is 44100 times the length, so a 6-second
	/// song has 264600 samples per channel.
	/// </summary>
	static AudioClip Clip (string name, float seconds) {
		return AudioClip.Create(name, (int)(44100 * seconds), 2, 44100, false);
	}

	/// <summary>
	/// The GUITexture inset of -50,-25,100,50 gives every button a 100x50 pixel hit area centred on
	/// its position, which is what Press aims at.
	/// </summary>
	static T Button<T> (float x, float y, Action<T> set = null, Transform parent = null) where T : Component {
		return Make<T>(typeof(T).Name, b => {
			b.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(-50, -25, 100, 50);
			b.transform.position = new Vector3(x, y, 0);
			if (set != null) set(b);
		}, parent);
	}

	/// <summary>
	/// The main camera carries two AudioSources, and the crossfade test later expects both to play
	/// at once, each with one of the nine songs.
	/// </summary>
	static MusicController Music (float seconds) {
		return Make<MusicController>("Main Camera", m => {
			m.gameObject.tag = "MainCamera";
			m.gameObject.AddComponent<Camera>();
			m.gameObject.AddComponent<AudioSource>();
			m.gameObject.AddComponent<AudioSource>();
			m.audioClips = new AudioClip[9];
			for (int i = 0; i < 9; i++) m.audioClips[i] = Clip("Song " + i, seconds);
		});
	}

	/// <summary>
	/// A tagged camera with one AudioSource, used in the title and tutorial scenes where no
	/// MusicController is wanted.
	/// </summary>
	static Camera TitleCamera () {
		return Make<Camera>("Title Camera", c => { c.gameObject.tag = "MainCamera"; c.gameObject.AddComponent<AudioSource>(); });
	}

	/// <summary>
	/// Resets every static the flows read or change, so test order does not matter.
	/// </summary>
	static void Fresh () {
		EtceteraUtil.alertButtonClicked = null;
		MusicController.buttonClips = new AudioClip[] { Clip("Click 1", 0.1f), Clip("Click 2", 0.1f) };
		// buttonIndex is a private static, so reflection is the only way to put it back to 0.
		typeof(MusicController).GetField("buttonIndex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		MusicController.volume = 1;
		UpdateWorldColor.MaxPitch = 1;
		Player.Score = 0;
		Player.lives = 3;
		Player.currentPlayerState = PlayerState.Alive;
		PlayerRotate.gameStarted = false;
		RingsText.SHOULD_ASK = GameData.PLAY_TUTORIAL = GameData.BUSY = false;
		DontDestroy.objects.Clear();
	}

	/// <summary>
	/// True while either music source is playing, which is the test for paused against running.
	/// </summary>
	static bool Playing (MusicController m) {
		return m.GetComponents<AudioSource>().Any(a => a.isPlaying);
	}

	/// <summary>
	/// After the free build's score limit is reached, the player should die with no lives left, the
	/// message should show at once, and only a few seconds later should time stop and the music go
	/// silent.
	/// </summary>
	[Fact]
	public void FreeGameEndsAtTheDemoScore () {
		Fresh();
		Host.Scenes["Main Game"] = MainGameScene.Build;
		Application.LoadLevel("Main Game");
		Host.Run(0.5f);
		GUIText over = MainGameScene.demo.transform.GetChild(0).guiText;
		Assert.False(over.gameObject.activeSelf);
		Player.Score = 5000;
		Host.Run(3);
		Assert.Equal(PlayerState.Dead, Player.currentPlayerState);
		Assert.Equal(0, Player.lives);
		Assert.True(over.gameObject.activeInHierarchy);
		Assert.Equal("Full Version Only", over.text);
		Assert.Equal(0.5f, over.transform.localPosition.y, 3);
		// The game should still be running 3 seconds after the limit; the freeze only comes within
		// the next 2.5 seconds.
		Assert.Equal(1f, Time.timeScale);
		Host.Run(2.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Playing(MainGameScene.music));
		NoErrors();
	}

	/// <summary>
	/// Runs once as the free build and once as the paid build, and checks every difference the flag
	/// makes.
	/// </summary>
	[Theory, InlineData(false), InlineData(true)]
	public void PaidFlagLiftsTheFreeLimits (bool full) {
		Fresh();
		GameData.FULL_GAME = full;
		PlayerPrefs.SetString("Input", "Touch");
		MusicController music = Music(6);
		// The free build should end the game at a score of 100 here, rather than at the default
		// limit.
		DemoMainGame demo = Make<DemoMainGame>("Demo", d => { d.scoreToStopDemo = 100; d.orderedLerps = new TransformLerp[0]; d.musicController = music; });
		GameObject demoOnly = Make<DemoGameObject>("Demo Only").gameObject;
		GameObject paidOnly = Make<DemoGameObject>("Paid Only", d => d.isDemoObject = false).gameObject;
		GUIText text = Make<DemoText>("Text", d => { d.gameObject.AddComponent<GUIText>(); d.demoText = "Demo"; d.nonDemoText = "Full"; }).guiText;
		GUIText controls = Make<TutorialControlsScript>("Controls", c => { c.gameObject.AddComponent<GUIText>().text = "Tilt"; c.additionalText = "Touch: full version"; }).guiText;
		StartGameButton start = Button<StartGameButton>(0.5f, 0.5f, b => b.gameObject.AddComponent<StartScene>());
		GUIText hint = null;
		GameObject touchHint = null;
		Host.Scenes["Loading"] = () => Make<Loading>("Loading", l => {
			l.displayedText = hint = Make<GUIText>("Hint");
			l.hiddenItems = new GameObject[] { touchHint = new GameObject("Touch Hint"), new GameObject("Gyro Hint") };
			foreach (GameObject g in l.hiddenItems) g.SetActive(false);
		});
		// One frame is enough for each script to apply the flag; destroyed objects compare equal
		// to null under Unity's overloaded ==, which is how removal is checked.
		Host.Frame();
		Assert.Equal(full ? "Full" : "Demo", text.text);
		Assert.Equal(full ? "Tilt" : "Tilt\nTouch: full version", controls.text);
		Assert.Equal(full, demoOnly == null);
		Assert.Equal(!full, paidOnly == null);
		Assert.Equal(full, demo == null);
		Player.Score = 99;
		HashSet<string> songs = new HashSet<string>();
		// With 6-second clips, 1200 frames give the player time to go through several songs; every
		// clip heard on either source is recorded.
		for (int i = 0; i < 1200; i++) {
			Host.Frame();
			foreach (AudioSource a in music.GetComponents<AudioSource>()) if (a.isPlaying) songs.Add(a.clip.name);
		}
		Assert.Equal(PlayerState.Alive, Player.currentPlayerState);
		// The paid build should move on to at least three songs, while the free build should only
		// ever play Song 0 and Song 8.
		if (full) Assert.True(songs.Count >= 3);
		else Assert.Equal(new[] { "Song 0", "Song 8" }, songs.OrderBy(s => s));
		// A score of 99 was below the limit; 100 equals scoreToStopDemo, so only the free build
		// should kill the player.
		Player.Score = 100;
		Host.Frame();
		Assert.Equal(full ? PlayerState.Alive : PlayerState.Dead, Player.currentPlayerState);
		// In the free build the press should open an alert and wait: after 1.5 seconds no level
		// has loaded yet, and only the Play Game answer goes on.
		Press(start.guiTexture);
		if (!full) {
			Host.Run(1.5f);
			Assert.Equal("", Application.loadedLevelName);
			EtceteraUtil.alertButtonClicked("Play Game");
		}
		// The press should lead to the Loading scene, which is told to load the main game next.
		Host.Run(1.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Main Game", Loading.SCENE_TO_LOAD);
		// With Touch input saved, only the paid build should show the touch hint and its steering
		// text; the free build should leave the hint empty.
		Assert.Equal(full, touchHint.activeSelf);
		Assert.Equal(full ? "Touch and drag anywhere on the screen to steer." : "", hint.text);
		NoErrors();
	}

	[Fact]
	public void MusicCrossfadesSlowsOnDeathAndTurnsOff () {
		Fresh();
		// Any volume above zero should show the audio as on.
		PlayerPrefs.SetFloat("Audio Volume", 0.5f);
		// A one-million-byte file of zeros, read through its file URI, is what the MusicButton
		// downloads.
		string file = Path.Combine(Path.GetTempPath(), "tB_song.ogg");
		File.WriteAllBytes(file, new byte[1000000]);
		MusicController music = Music(6);
		Light lamp = Make<PitchLightColorSaturation>("Light", p => { p.gameObject.AddComponent<Light>(); p.InitialColor = new Color(1, 0, 0); }).light;
		Make<UpdateWorldColor>("World");
		Make<SpectrumData>("Spectrum", s => s.gameObject.AddComponent<AudioSource>());
		Make<LightSpectrum>("Spectrum Light", l => l.gameObject.AddComponent<Light>());
		GUIText label = Make<GUIText>("Audio Label");
		ToggleAudioButton toggle = Button<ToggleAudioButton>(0.5f, 0.5f, b => b.displayedText = label);
		MusicButton song = Button<MusicButton>(0.2f, 0.2f, b => { b.gameObject.AddComponent<AudioSource>(); b.downloadURL = new Uri(file).AbsoluteUri; });
		AudioSource[] src = music.GetComponents<AudioSource>();
		// The first frame should start one of the two songs on the first source.
		Host.Frame();
		string first = src[0].clip.name;
		Assert.True(src[0].isPlaying);
		Assert.Contains(first, new[] { "Song 0", "Song 8" });
		Assert.Equal("Audio On", label.text);
		Assert.Equal(1f, lamp.color.r);
		// After 2.5 seconds the other song should be fading in on the second source while the
		// first fades out, which is what the volume ranges check.
		Host.Run(2.5f);
		Assert.True(src[0].isPlaying && src[1].isPlaying);
		Assert.Equal(first == "Song 0" ? "Song 8" : "Song 0", src[1].clip.name);
		Assert.InRange(src[1].volume, 0.1f, 0.9f);
		Assert.True(src[0].volume < MusicController.volume);
		// A death with lives left should slow the music below half pitch and darken the light's
		// red; one second later the player should be back, alive and invincible.
		Player.lives = 2;
		Player.currentPlayerState = PlayerState.Dead;
		Host.Run(1.5f);
		Assert.True(music.Pitch < 0.5f);
		Assert.True(lamp.color.r < 0.5f);
		Host.Run(1);
		Assert.Equal(PlayerState.Alive | PlayerState.Invincible, Player.currentPlayerState);
		// The toggle should mute at once, save 0 to the preferences, change its label and silence
		// the second source.
		Press(toggle.guiTexture);
		Host.Frame();
		Assert.Equal(0f, MusicController.volume);
		Assert.Equal(0f, PlayerPrefs.GetFloat("Audio Volume", 1));
		Assert.Equal("Audio Off", label.text);
		Assert.Equal(0f, src[1].volume);
		// The download runs in the background, so frames are polled with short sleeps for up to
		// 500 tries until the clip plays; it should be named after the file without its extension.
		for (int i = 0; i < 500 && !song.audio.isPlaying; i++) { Host.Frame(); System.Threading.Thread.Sleep(2); }
		Assert.True(song.audio.isPlaying);
		Assert.Equal("tB_song", song.audio.clip.name);
		File.Delete(file);
		NoErrors();
	}

	/// <summary>
	/// Pausing can come from a double tap or from Escape, and each is checked for freezing time and
	/// music and for resuming both.
	/// </summary>
	[Fact]
	public void DoubleTapPausesAndResumeButtonResumes () {
		Fresh();
		Host.Scenes["Main Game"] = MainGameScene.Build;
		Application.LoadLevel("Main Game");
		Host.Run(1.2f);
		MusicController music = MainGameScene.music;
		// The touch is removed after one frame so the double tap is seen only once; the pause
		// should be in place by the following frame.
		Host.Touches.Add(new Touch { fingerId = 0, tapCount = 2, position = new Vector2(900, 100), phase = TouchPhase.Began });
		Host.Frame();
		Host.Touches.Clear();
		Host.Frame();
		Assert.True(Pause.isPaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(MainGameScene.pauseMenu.activeSelf);
		Assert.False(Playing(music));
		// Resume should act on the press itself, without waiting for another frame.
		Press(MainGameScene.pauseMenu.GetComponentInChildren<ResumeButton>().guiTexture);
		Assert.False(Pause.isPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(MainGameScene.pauseMenu.activeSelf);
		Assert.True(Playing(music));
		// Templates parented to an inactive holder stay inactive, so only the copies the
		// preferences window makes should show.
		Transform hold = new GameObject("Prefabs").transform;
		hold.gameObject.SetActive(false);
		Preferences prefs = music.gameObject.AddComponent<Preferences>();
		prefs.genericParent = new GameObject("Window").transform;
		prefs.labels = new[] { Make<GUIText>("Label", null, hold) };
		prefs.textures = new GUITexture[0];
		prefs.buttons = new ButtonSelected[0];
		prefs.continueButton = Button<Plain>(0.3f, 0.3f, null, hold);
		prefs.exitButton = Button<Plain>(0.7f, 0.3f, null, hold);
		// The window should start closed.
		Host.Frame();
		Assert.False(prefs.genericParent.gameObject.activeSelf);
		// Escape should open the window with its label copy showing, freeze time and stop the
		// music; continue should undo all of that.
		Host.KeysDown.Add(KeyCode.Escape);
		Host.Frame();
		Assert.True(prefs.isOpen && prefs.genericParent.gameObject.activeSelf && prefs.labels[0].gameObject.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Playing(music));
		Press(prefs.continueButton.guiTexture);
		Assert.False(prefs.isOpen || prefs.genericParent.gameObject.activeSelf || prefs.labels[0].gameObject.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Playing(music));
		NoErrors();
	}

	/// <summary>
	/// Follows one launch from the quick start through the splash, title, loading and main game
	/// scenes, then back toward the title.
	/// </summary>
	[Fact]
	public void SplashTitleLoadingIntoTheGame () {
		Fresh();
		// Set to the system value so the ScreenSleep in the main game can be seen to change it to
		// NeverSleep.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		LearnToPlayButton learn = null;
		GameObject practice = null;
		GUITexture splash = null;
		// The splash asks for Title after 11 seconds, but the test expects the title much sooner,
		// with the splash still present over it.
		Host.Scenes["Splash"] = () => splash = Make<GUITexture>("Splash", s => {
			s.gameObject.AddComponent<OpeningScreen>();
			WaitAndLoad w = s.gameObject.AddComponent<WaitAndLoad>();
			w.level = "Title";
			w.waitTime = 11;
		});
		Host.Scenes["Title"] = () => {
			TitleCamera();
			Make<DontDestroy>("Default", d => d.gameObject.AddComponent<Default>().buttonClips = MusicController.buttonClips);
			learn = Button<LearnToPlayButton>(0.5f, 0.5f, b => b.GetComponent<StartScene>().sceneName = "Main Game");
		};
		Host.Scenes["Loading"] = () => Make<Loading>("Loading", l => l.gameObject.AddComponent<GUITexture>().gameObject.AddComponent<FadeScreen>());
		Host.Scenes["Main Game"] = () => {
			MainGameScene.Build();
			Make<ScreenSleep>("Sleep");
			practice = new GameObject("Practice Rings");
			Make<UniqueStartup>("Startup", u => { u.practiceObjects = new[] { practice }; u.mainGameObjects = new[] { MainGameScene.hud }; });
		};
		// Loads the Splash scene on the first frame.
		Make<QuickStartScene>("Quick Start", q => q.scene = "Splash");
		Host.Frame();
		Assert.Equal("Splash", Application.loadedLevelName);
		// After 1.5 seconds the splash should be partly faded, with low background loading
		// priority.
		Host.Run(1.5f);
		Assert.InRange(splash.color.a, 0.2f, 0.3f);
		Assert.Equal(ThreadPriority.Low, Application.backgroundLoadingPriority);
		// By 3.5 seconds in, the title should be up while the splash stays, at half alpha.
		Host.Run(2);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.True(splash != null && learn != null);
		Assert.Equal(0.5f, splash.color.a);
		LearnToPlayButton firstTitle = learn;
		// At about 11.2 seconds the delayed load replaces the title: the splash and the first
		// title's button are gone, a new button exists, and only one Default is left.
		Host.Run(7.7f);
		Assert.True(splash == null && firstTitle == null && learn != null);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Default)));
		// Learn to play should turn on the tutorial flag and start a fade-out; the Loading scene
		// should then fade in.
		Press(learn.guiTexture);
		Assert.True(GameData.PLAY_TUTORIAL);
		Assert.False(FadeScreen.FadeIn);
		Host.Run(1.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Main Game", Loading.SCENE_TO_LOAD);
		Assert.True(FadeScreen.FadeIn);
		// In the main game the practice rings should be removed, one DontDestroy object should
		// remain, and the screen should be kept awake.
		Host.Run(1.5f);
		Assert.Equal("Main Game", Application.loadedLevelName);
		Assert.True(MainGameScene.player != null && MainGameScene.hud != null);
		Assert.True(practice == null);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(DontDestroy)));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// A start-scene button made on the spot should go back to the title through Loading.
		Press(Button<StartSceneButton>(0.1f, 0.9f, b => b.GetComponent<StartScene>().sceneName = "Title").guiTexture);
		Host.Run(1.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Title", Loading.SCENE_TO_LOAD);
		NoErrors();
	}

	/// <summary>
	/// The first press of Free Fly records the first play and moves to the tutorial; collecting
	/// rings there should lead to an alert that sends the player to the main game.
	/// </summary>
	[Fact]
	public void FirstPlayGoesToFreeFlyThenAsksToPlay () {
		Fresh();
		AffectScore.RINGS_COLLECTED = 0;
		TitleCamera();
		GameObject other = new GameObject("Other Modes");
		TutorialGameButton free = Button<TutorialGameButton>(0.5f, 0.5f, b => { b.GetComponent<StartScene>().sceneName = "Tutorial"; b.deactivateOnFirstPlay = new[] { other }; });
		// On a first play the other modes should be hidden and the button moved to x 0.734375.
		Host.Frame();
		Assert.False(other.activeSelf);
		Assert.Equal(0.734375f, free.transform.localPosition.x, 4);
		Press(free.guiTexture);
		Host.Run(1.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Tutorial", Loading.SCENE_TO_LOAD);
		// The press should save FirstTime as 1 and ask for the prompt that comes later.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.True(RingsText.SHOULD_ASK);
		Camera cam = null;
		GUIText count = null, advice = null;
		// The ring template sits under an inactive holder so that only the 20 created rings count
		// as active.
		Host.Scenes["Tutorial"] = () => {
			cam = TitleCamera();
			Transform hold = new GameObject("Prefabs").transform;
			hold.gameObject.SetActive(false);
			RingTutorial ring = Make<RingTutorial>("Ring", null, hold);
			Make<TutorialRingCreator>("Rings", c => { c.ringSchematic = ring; c.numRings = 20; });
			count = Make<GUIText>("Count");
			advice = Make<TextRatio>("Advice", t => { t.gameObject.AddComponent<GUIText>(); t.maxRatio = new Vector2(0.8f, 0.1f); }).guiText;
			advice.enabled = false;
			Make<RingsText>("Rings Text", r => {
				r.gameObject.AddComponent<GUIText>().text = "Tap to start";
				r.gameObject.AddComponent<TextRatio>().maxRatio = new Vector2(0.8f, 0.1f);
				r.GetComponent<StartScene>().sceneName = "Main Game";
				r.displayedText = count;
				r.otherText = advice;
			});
		};
		Application.LoadLevel(Loading.SCENE_TO_LOAD);
		Host.Run(0.1f);
		Assert.Equal("Rings: 0", count.text);
		// Only active rings are kept, which leaves out the template.
		RingTutorial[] rings = UnityEngine.Object.FindObjectsOfType(typeof(RingTutorial)).Cast<RingTutorial>().Where(r => r.gameObject.activeInHierarchy).ToArray();
		Assert.Equal(20, rings.Length);
		// With the game started and the camera at z 9000, the rings should be placed within 2000
		// of it, between 7000 and 11000.
		PlayerRotate.gameStarted = true;
		cam.transform.position = new Vector3(0, 0, 9000);
		Host.Run(2.2f);
		Assert.Equal("Welcome to Free Fly!", advice.text);
		Assert.True(advice.enabled);
		Assert.All(rings, r => Assert.InRange(r.transform.position.z, 7000f, 11000f));
		// Ten collected rings should update the count and raise an alert that marks the game busy;
		// answering Yes clears the flag and loads the main game.
		AffectScore.RINGS_COLLECTED = 10;
		Host.Run(2.2f);
		Assert.Equal("Rings: 10", count.text);
		Assert.True(GameData.BUSY);
		EtceteraUtil.alertButtonClicked("Yes");
		Assert.False(GameData.BUSY);
		Host.Run(1.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Main Game", Loading.SCENE_TO_LOAD);
		NoErrors();
	}
}
