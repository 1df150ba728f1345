// Stands in for the Facebook plugin: nothing to start here.
public static class FacebookUtil {
	public static void init () {}
}
