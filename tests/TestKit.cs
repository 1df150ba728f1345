using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty device; script exceptions (printed by the engine) are caught in Errors.
public abstract class GameTest : IDisposable {
	protected readonly StringWriter Errors = new StringWriter();
	readonly TextWriter oldError = Console.Error;

	/// <summary>
	/// Every test starts as the free version in a regular game unless it says otherwise.
	/// </summary>
	protected GameTest () {
		Host.Reset();
		GameData.FULL_GAME = false;
		GameData.CurrentGameType = GameType.Regular;
		FadeScreen.FadeIn = true;
		Console.SetError(Errors);
	}

	public void Dispose () {
		Console.SetError(oldError);
	}

	protected void NoErrors () {
		// Any text at all on the error stream fails the test.
		Assert.Equal("", Errors.ToString());
	}

	// An object built inactive, its fields set, then activated, as a scene load does.
	protected static T Make<T> (string name, Action<T> set = null, Transform parent = null) where T : Component {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		if (parent != null) g.transform.parent = parent;
		T c = g.GetComponent<T>() ?? g.AddComponent<T>();
		if (set != null) set(c);
		g.SetActive(true);
		return c;
	}

	// A finger down on the element, then lifted: how a button is pressed.
	protected static void Press (GUIElement element) {
		Rect r = element.GetScreenRect();
		// The press lands at the centre of the element.
		Vector2 at = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		// Presses are only sent once 1.1 seconds have passed.
		if (Time.realtimeSinceStartup < 1.1f) Host.Run(1.1f);
		Host.Touches.Add(new Touch { fingerId = 0, tapCount = 1, position = at, phase = TouchPhase.Began });
		Host.Frame();
		// The finger lifts on a frame of its own.
		Host.Touches.Clear();
		Host.Frame();
	}
}
