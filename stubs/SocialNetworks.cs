/*
 * Stand-in for the native share plug-in: ShareURL prints what it would share as
 * "share: <title> <url>".
 */
public class SocialNetworks {

	public static void ShareURL (string title, string url) {
		System.Console.WriteLine ("share: " + title + " " + url);
	}
}
