/*
 * Each frame moves cover toward 0 while FadeIn is set, or toward 1 otherwise, at one unit per
 * second, and tints the texture black at half that alpha.
 */
using UnityEngine;

public class FadeScreen : MonoBehaviour {
	public static bool FadeIn = true;
	static float cover = 1f;

	public static void InstantlyHide (int alpha) {
		cover = alpha;
		FadeIn = true;
	}

	void Start () {
		FadeIn = true;
	}

	void Update () {
		cover = Mathf.Clamp(cover + (FadeIn ? -Time.deltaTime : Time.deltaTime), 0f, 1f);
		guiTexture.color = new Color(0f, 0f, 0f, 0.5f * cover);
	}
}
