/// <summary>
/// Base of a setup that gives the Bonus for each BonusKind.
/// </summary>
public abstract class BonusSetupAbstract
{
	public abstract Bonus GetBonus(BonusKind bonusKind);
}
