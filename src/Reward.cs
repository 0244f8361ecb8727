/// <summary>
/// An amount of a type; spell stays Shuffle, the enum default, unless the three-argument
/// constructor is used.
/// </summary>
public class Reward
{
	public readonly RewardType type;
	public readonly int amount;
	public readonly SpellKind spell;

	public Reward(RewardType type, int amount)
	{
		this.type = type;
		this.amount = amount;
	}

	public Reward(RewardType type, int amount, SpellKind spell) : this(type, amount)
	{
		this.spell = spell;
	}
}
