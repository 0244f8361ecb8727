/// <summary>
/// Campaigns in play order; CampaignLevelIndex steps to the next by adding one.
/// </summary>
public enum Campaign
{
	CandyTown,
	JellyLake,
	ChocolateHills
}
