using System;

public static class UIUtils
{
	/// <summary>
	/// A well-formed absolute URL.
	/// </summary>
	public static bool CorrectUrl(string url)
	{
		return Uri.IsWellFormedUriString(url, UriKind.Absolute);
	}
}
