/// <summary>
/// Store products; Payments passes the product's name to Store.Buy.
/// </summary>
public enum PurchaseKind
{
	None,
	Rubies100,
	Rubies500,
	SaleRubies500
}
