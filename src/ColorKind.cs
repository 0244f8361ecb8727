/// <summary>
/// Candy colours; LevelConfig parses start colours by these names, and Random is the default.
/// </summary>
public enum ColorKind
{
	Random,
	Red,
	Green,
	Blue,
	Yellow,
	Purple
}
