/*
 * Maps the engine's quality level index onto Quality, and saves the chosen level and the autotune
 * flag in Prefs under PrefsKind keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class QualityDetection
{
	public static int GetLevel()
	{
		return QualitySettings.GetQualityLevel();
	}

	public static Quality GetQualityLevel()
	{
		// A plain cast: index 2 gives High, and an index past 3 gives a Quality with no name.
		return (Quality)GetLevel();
	}

	public static IEnumerable<Quality> GetAllowedQualityLevels()
	{
		return (Quality[])Enum.GetValues(typeof(Quality));
	}

	public static string Localize(Quality quality)
	{
		return Localization.Get("Quality" + quality);
	}

	public static void SetQuality(int level, bool applyExpensiveChanges, bool save)
	{
		QualitySettings.SetQualityLevel(level, applyExpensiveChanges);
		if (save)
		{
			Prefs.SetInt(PrefsKind.Quality, level);
			Prefs.Save();
		}
	}

	public static bool IsAutotuneQuality()
	{
		// Any stored value other than 1 counts as off.
		return Prefs.GetInt(PrefsKind.AutotuneQuality) == 1;
	}

	public static void SetAutotuneQuality(bool autotune)
	{
		Prefs.SetInt(PrefsKind.AutotuneQuality, autotune ? 1 : 0);
		Prefs.Save();
	}
}
