/// <summary>
/// Two kinds of wealth: rubies and gold.
/// </summary>
public enum WealthType
{
	Rubies,
	Gold
}
