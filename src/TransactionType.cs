/// <summary>
/// Kinds of transaction: a purchase, a booster, or passing a gate.
/// </summary>
public enum TransactionType
{
	Purchase,
	Booster,
	PassGate
}
