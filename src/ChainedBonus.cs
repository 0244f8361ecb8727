using System.Collections.Generic;

/// <summary>
/// Rewards handed out one after another.
/// </summary>
public class ChainedBonus : Bonus
{
	public readonly List<Reward> rewards;
	public readonly int count;

	public ChainedBonus(string name, List<Reward> rewards, int count) : base(name)
	{
		this.rewards = rewards;
		this.count = count;
	}
}
