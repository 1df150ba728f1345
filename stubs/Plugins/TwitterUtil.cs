// Stands in for the Twitter plugin: sign-in succeeds at once, posts are printed.
using System;

public static class TwitterUtil {
	public static Action<string> loginSucceededEvent;
	static bool loggedIn;

	public static void init (string consumerKey, string consumerSecret) {}
	public static bool isTweetSheetSupported () { return false; }
	public static bool canUserTweet () { return false; }
	public static bool isLoggedIn () { return loggedIn; }

	public static void showLoginDialog () {
		loggedIn = true;
		if (loginSucceededEvent != null) loginSucceededEvent("player");
	}

	public static void postUpdate (string status) {
		Console.WriteLine("Tweet: " + status);
	}
}
