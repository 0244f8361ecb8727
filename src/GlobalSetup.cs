public static class GlobalSetup
{
	public static bool showFps;

	/// <summary>
	/// A bot plays: the game does not pause when the focus is lost.
	/// </summary>
	public static bool bot;
}
