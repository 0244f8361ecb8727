/// <summary>
/// The quality levels, by the engine's quality level index.
/// </summary>
public enum Quality
{
	Low,
	Medium,
	High,
	Best
}
