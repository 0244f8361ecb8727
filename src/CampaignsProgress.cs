using System.Collections.Generic;

/// <summary>
/// The open campaigns of a progress.
/// </summary>
public class CampaignsProgress
{
	public Dictionary<Campaign, CampaignInfo> levels = new Dictionary<Campaign, CampaignInfo>();
}
