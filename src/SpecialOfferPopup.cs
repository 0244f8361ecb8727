using System;
using UnityEngine;

/// <summary>
/// Shows a special offer's image and the time left, read from secondsLeft each frame; its buy
/// button calls onBuy.
/// </summary>
public class SpecialOfferPopup : IngamePopup
{
	public Texture2D image;
	public UILabel timeLeft;
	Action onBuy;
	Func<int> secondsLeft;

	public static void ShowPopup(Texture2D image, Action onBuy, Func<int> secondsLeft, Action onClose)
	{
		GameObject go = new GameObject("SpecialOfferPopup");
		SpecialOfferPopup popup = go.AddComponent<SpecialOfferPopup>();
		popup.image = image;
		popup.onBuy = onBuy;
		popup.secondsLeft = secondsLeft;
		popup.timeLeft = go.AddComponent<UILabel>();
		popup.Update();
	}

	void Update()
	{
		timeLeft.text = TimeSpan.FromSeconds(secondsLeft()).ToString();
	}

	/// <summary>
	/// The buy button's click.
	/// </summary>
	public void OnBuyClick()
	{
		onBuy();
	}
}
