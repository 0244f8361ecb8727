/// <summary>
/// A campaign's level count and the total stars it requires.
/// </summary>
public class CampaignConfig
{
	public readonly int levelsCount;
	public readonly int requiredStars;

	public CampaignConfig(int levelsCount, int requiredStars)
	{
		this.levelsCount = levelsCount;
		this.requiredStars = requiredStars;
	}
}
