using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Utils
{
	public static int GetUnixTime()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// Writes each non-ASCII character as a \uXXXX escape.
	/// </summary>
	public static string EncodeNonAsciiCharacters(string value)
	{
		StringBuilder sb = new StringBuilder();
		foreach (char c in value)
		{
			if (c > 127)
				sb.Append("\\u" + ((int)c).ToString("x4"));
			else
				sb.Append(c);
		}
		return sb.ToString();
	}

	public static string DecodeEncodedNonAsciiCharacters(string value)
	{
		return Regex.Replace(value, @"\\u([0-9a-fA-F]{4})",
			m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
	}

	/// <summary>
	/// The key went down this frame, with Ctrl held where ctrl is true and Alt held where alt is
	/// true.
	/// </summary>
	public static bool GetKeyDown(KeyCode key, bool ctrl, bool alt)
	{
		if (ctrl && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl))
			return false;
		if (alt && !Input.GetKey(KeyCode.LeftAlt) && !Input.GetKey(KeyCode.RightAlt))
			return false;
		return Input.GetKeyDown(key);
	}

	public static void ToggleFullscreen()
	{
		Screen.fullScreen = !Screen.fullScreen;
	}
}
