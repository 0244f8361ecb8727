/// <summary>
/// Preference keys under which QualityDetection saves the quality level and autotune flag.
/// </summary>
public enum PrefsKind
{
	Quality,
	AutotuneQuality
}
