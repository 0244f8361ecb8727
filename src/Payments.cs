using UnityEngine;

public static class Payments
{
	/// <summary>
	/// Asks the store; a paid purchase is reported to the special sale.
	/// </summary>
	public static void Purchase(PurchaseKind product)
	{
		if (Store.Buy(product.ToString()))
		{
			SpecialSaleManager.OnPurchaseMade(product);
		}
		else
		{
			Debug.Log("Purchase of " + product + " is not paid");
		}
	}
}
