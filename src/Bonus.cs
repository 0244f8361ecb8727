/// <summary>
/// Base of all bonuses, holding a name fixed at construction.
/// </summary>
public abstract class Bonus
{
	public readonly string name;

	protected Bonus(string name)
	{
		this.name = name;
	}
}
