/// <summary>
/// Spells that a Reward may carry alongside its type and amount.
/// </summary>
public enum SpellKind
{
	Shuffle,
	Joker,
	Mega,
	Killer
}
