/// <summary>
/// Sale zones; each SaleEvent gives trigger chances per zone.
/// </summary>
public enum SpecialSaleZone
{
	WIN,
	LOSE,
	SHOP
}
