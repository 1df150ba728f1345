/*
 * Translates keys through a table built on first use from the English text resource, one
 * "key=value" per line split at the first '='. A written \n in a value becomes a newline, and
 * unknown keys come back unchanged. The second overload fills "{0}" in the result.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Localization {
	public static bool IsEnglish = true;
	private static Dictionary<string, string> table;
	
	public static string Localize (this string key) {
		if (table == null) {
			table = new Dictionary<string, string>();
			TextAsset asset = (TextAsset)Resources.Load("Localization/English", typeof(TextAsset));
			if (asset != null) {
				foreach (string line in asset.text.Split('\n')) {
					int i = line.IndexOf('=');
					if (i > 0)
						table[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r').Replace("\\n", "\n");
				}
			}
		}
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}
	
	public static string Localize (this string key, string argument) {
		return key.Localize().Replace("{0}", argument);
	}
	
	public static Font GetLocalizedFont (string fontName) {
		return (Font)Resources.Load(fontName, typeof(Font));
	}
}
