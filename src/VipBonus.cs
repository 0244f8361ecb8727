/// <summary>
/// A named bonus holding a single Reward.
/// </summary>
public class VipBonus : Bonus
{
	public readonly Reward reward;

	public VipBonus(string name, Reward reward) : base(name)
	{
		this.reward = reward;
	}
}
