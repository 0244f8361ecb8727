/// <summary>
/// Bonus kinds that BonusSetupAbstract.GetBonus turns into a Bonus.
/// </summary>
public enum BonusKind
{
	VipBonusRubies,
	ChainedBonus,
	RegistrationBonus
}
