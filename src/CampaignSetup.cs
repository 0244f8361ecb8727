using System.Collections.Generic;

/// <summary>
/// The game's campaigns, in order.
/// </summary>
public class CampaignSetup
{
	public Dictionary<Campaign, CampaignConfig> Campaigns = new Dictionary<Campaign, CampaignConfig>()
	{
		{ Campaign.CandyTown, new CampaignConfig(5, 0) },
		{ Campaign.JellyLake, new CampaignConfig(5, 10) },
		{ Campaign.ChocolateHills, new CampaignConfig(5, 20) },
	};

	/// <summary>
	/// The latest campaign in the levels of a progress.
	/// </summary>
	public Campaign GetMaxCampaignFromListWithLevels(Dictionary<Campaign, CampaignInfo> levels)
	{
		Campaign max = default(Campaign);
		foreach (Campaign campaign in levels.Keys)
		{
			if (campaign > max) max = campaign;
		}
		return max;
	}
}
