// Stands in for the Flurry analytics plugin.
using System;
using System.Collections.Generic;
using System.Linq;

public static class FlurryUtil {
	/// <summary>
	/// isTimed is ignored; the plugin would start a timed event.
	/// </summary>
	public static void logEvent (string eventName, Dictionary<string, string> parameters, bool isTimed) {
		Console.WriteLine("Flurry: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
	}
}
