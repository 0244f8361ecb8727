/// <summary>
/// A named bonus holding one Reward, unlike ChainedBonus's list of them.
/// </summary>
public class OneTimeBonus : Bonus
{
	public readonly Reward reward;

	public OneTimeBonus(string name, Reward reward) : base(name)
	{
		this.reward = reward;
	}
}
