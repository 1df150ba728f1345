/*
 * Counts a character in a string, and sets every direct child of a transform active or inactive.
 */
using UnityEngine;

public static class Extensions {
	public static int CountOccurrences (this string text, char c) {
		int count = 0;
		foreach (char ch in text)
			if (ch == c)
				count++;
		return count;
	}
	
	public static void SetChildren (this Transform transform, bool active) {
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(active);
	}
}
