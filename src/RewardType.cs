/// <summary>
/// What a Reward gives, rubies or a booster, alongside its amount.
/// </summary>
public enum RewardType
{
	RUBIES,
	BOOSTER
}
