/// <summary>
/// A level of a campaign.
/// </summary>
public class CampaignLevelIndex
{
	public readonly Campaign campaign;
	public readonly int level;

	public CampaignLevelIndex(Campaign campaign, int level)
	{
		this.campaign = campaign;
		this.level = level;
	}

	/// <summary>
	/// Counts the levels across campaigns from 1, so that 0 stays "none".
	/// </summary>
	public int GetTotalIndex()
	{
		int index = level + 1;
		foreach (var item in The.campaignSetup.Campaigns)
		{
			if (item.Key < campaign) index += item.Value.levelsCount;
		}
		return index;
	}

	/// <summary>
	/// The level after lastLevel, in the next campaign after a campaign's last; null past the end.
	/// </summary>
	public static CampaignLevelIndex GetNextLevelConfig(Campaign campaign, int lastLevel)
	{
		if (lastLevel + 1 < The.campaignSetup.Campaigns[campaign].levelsCount)
			return new CampaignLevelIndex(campaign, lastLevel + 1);
		if (The.campaignSetup.Campaigns.ContainsKey(campaign + 1))
			return new CampaignLevelIndex(campaign + 1, 0);
		return null;
	}
}
