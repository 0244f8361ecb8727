using System;
using UnityEngine;

/// <summary>
/// Shows only while the special sale has an active offer; refreshes when the sale's state changes.
/// </summary>
public class SpecialSalesButton : MonoBehaviour
{
	public static Action onChangedState;

	void Awake()
	{
		onChangedState += Refresh;
		Refresh();
	}

	void OnDestroy()
	{
		onChangedState -= Refresh;
	}

	void Refresh()
	{
		NGUITools.SetActive(gameObject, SpecialSaleManager.ActiveOffer() != null);
	}
}
