// Stand-in for the native share plug-in (SocialNetworks): there is no share sheet, so it keeps what was shared.
public static class SocialNetworks {
	public static string sharedTitle;
	public static string sharedURL;

	public static void ShareURL(string title, string url)
	{
		sharedTitle = title;
		sharedURL = url;
	}
}
