/*
 * Tests of the special sale. SetConfig supplies triggers per zone and weighted offers, and Trigger
 * then opens a sale window in which an offer popup is shown and the sales button is visible. The
 * window's end, the cooldown's end (both in Unix seconds) and the chosen offer are kept in
 * PlayerPrefs under SpecialSale keys, so they survive a restart. Another window can open only
 * after both times have passed, and buying the offer's target product ends the window early and
 * starts the cooldown. The JSON round trips of offers and triggers and the WeightedChance draw are
 * checked as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class SpecialSaleTests : GameTest
{
	/// <summary>
	/// A window and a cooldown of 3 seconds each: 1/1024 hour is 3.5 s, which the manager truncates.
	/// </summary>
	const float ThreeSeconds = 1 / 1024f;

	/// <summary>
	/// Writes three known bytes to the test's own data folder and returns a file URI to them, so
	/// the popup's image fetch can be checked without a network.
	/// </summary>
	static string Image(string name)
	{
		string path = Path.Combine(Application.persistentDataPath, name);
		File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
		return new Uri(path).AbsoluteUri;
	}

	static string Offer(PurchaseKind origin, PurchaseKind target, string image)
	{
		return new OfferData { chance = 1, originProductId = origin, targetProductId = target, imageUrl = Image(image) }.Serialize();
	}

	static SaleEvent Sale(float hours)
	{
		SaleEvent sale = new SaleEvent();
		// WIN has chance 100 and LOSE chance 0, so in these tests a WIN trigger opens a window and
		// a LOSE trigger never does.
		sale.triggerData = "[" + new TriggerData { place = SpecialSaleZone.WIN, chance = 100 }.Serialize() + ","
			+ new TriggerData { place = SpecialSaleZone.LOSE, chance = 0 }.Serialize() + "]";
		sale.offerData = "[" + Offer(PurchaseKind.SaleRubies500, PurchaseKind.Rubies500, "big.png") + ","
			+ Offer(PurchaseKind.Rubies100, PurchaseKind.Rubies100, "small.png") + "]";
		// The window and the cooldown have the same length, so the cooldown ends one window length
		// after the window does.
		sale.durationHours = hours;
		sale.cooldownHours = hours;
		return sale;
	}

	static SpecialOfferPopup[] Popups()
	{
		return UnityEngine.Object.FindObjectsOfType<SpecialOfferPopup>();
	}

	static GameObject SalesButton()
	{
		GameObject button = new GameObject("SalesButton");
		button.AddComponent<SpecialSalesButton>();
		return button;
	}

	/// <summary>
	/// The stored times are Unix seconds read from the real clock, so the test sleeps until then
	/// instead of advancing PlayerLoop time.
	/// </summary>
	static void WaitUntil(int unixTime)
	{
		while (Utils.GetUnixTime() < unixTime) Thread.Sleep(100);
	}

	[Fact]
	public void OfferAndTriggerDataComeBackFromTheirJson()
	{
		// The ñ checks that non-ASCII text in a URL survives the round trip.
		OfferData offer = new OfferData { chance = 7, originProductId = PurchaseKind.SaleRubies500, targetProductId = PurchaseKind.Rubies500, imageUrl = "http://localhost/piñata.png" };
		OfferData offerBack = OfferData.Deserialize(offer.Serialize());
		Assert.Equal(new object[] { 7, PurchaseKind.SaleRubies500, PurchaseKind.Rubies500, "http://localhost/piñata.png" },
			new object[] { offerBack.chance, offerBack.originProductId, offerBack.targetProductId, offerBack.imageUrl });
		TriggerData trigger = TriggerData.Deserialize(new TriggerData { place = SpecialSaleZone.SHOP, chance = 25 }.Serialize());
		Assert.Equal(SpecialSaleZone.SHOP, trigger.place);
		Assert.Equal(25, trigger.chance);
		Assert.Equal("pi\\u00f1ata \\u20ac", Utils.EncodeNonAsciiCharacters("piñata €"));
		Assert.Equal("piñata €", Utils.DecodeEncodedNonAsciiCharacters("pi\\u00f1ata \\u20ac"));
	}

	[Fact]
	public void AnEmptyOrUnknownNameLeavesNoneOrWinAndAnUnknownOneIsLogged()
	{
		List<string> log = CaptureLog();
		// The empty name and "Gems" both give None, and "Lobby" falls back to WIN. Only the two
		// unknown names are logged, which makes the count 2, so an empty name is not logged.
		OfferData offer = OfferData.Deserialize("{\"originProductId\":\"\",\"targetProductId\":\"Gems\"}");
		Assert.Equal(new[] { PurchaseKind.None, PurchaseKind.None }, new[] { offer.originProductId, offer.targetProductId });
		TriggerData trigger = TriggerData.Deserialize("{\"place\":\"Lobby\",\"chance\":5}");
		Assert.Equal(SpecialSaleZone.WIN, trigger.place);
		Assert.Equal(2, log.Count(message => message.StartsWith("Enum parse error")));
	}

	[Fact]
	public void TriggerInACertainZoneOpensAWindowStoresItAndShowsTheOffer()
	{
		GameObject button = SalesButton();
		SpecialSaleManager.SetConfig(Sale(1));
		PlayerLoop.Frame();
		// The button was hidden during the frame while no window was open, and a LOSE trigger
		// leaves it so.
		SpecialSaleManager.Trigger(SpecialSaleZone.LOSE);
		Assert.Empty(Popups());
		Assert.False(button.activeSelf);
		int now = Utils.GetUnixTime();
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		OfferData offer = SpecialSaleManager.ActiveOffer();
		int activeTill = PlayerPrefs.GetInt("SpecialSaleActive");
		// A one-hour window ends 3600 s after now, with 1 s of slack in case the clock ticks
		// between the two reads. The cooldown ends a further 3600 s after that.
		Assert.InRange(activeTill, now + 3600, now + 3601);
		Assert.Equal(activeTill + 3600, PlayerPrefs.GetInt("SpecialSaleCooldown"));
		Assert.Equal(offer.Serialize(), PlayerPrefs.GetString("SpecialSaleOffer"));
		SpecialOfferPopup popup = Popups().Single();
		Assert.Equal(new byte[] { 1, 2, 3 }, popup.image.bytes);
		// The popup writes its time left during a frame, so the text is only read after one.
		PlayerLoop.Frame();
		Assert.InRange(TimeSpan.Parse(popup.timeLeft.text).TotalSeconds, 3598, 3601);
		Assert.True(button.activeSelf);
	}

	[Fact]
	public void NoWindowOpensWhileOneOrItsCooldownRunsAndOneOpensAfterTheCooldown()
	{
		GameObject button = SalesButton();
		SpecialSaleManager.SetConfig(Sale(ThreeSeconds));
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		// The second trigger falls inside the open window and adds no popup.
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		Assert.Single(Popups());
		WaitUntil(PlayerPrefs.GetInt("SpecialSaleActive"));
		// The window has ended, and the 4 seconds give the button frames in which to hide.
		PlayerLoop.Run(4);
		Assert.False(button.activeSelf);
		Assert.Null(SpecialSaleManager.ActiveOffer());
		// Still in the cooldown, so no popup is added. Once the cooldown ends, the first popup is
		// still in the scene and a second one joins it.
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		Assert.Single(Popups());
		WaitUntil(PlayerPrefs.GetInt("SpecialSaleCooldown"));
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		Assert.Equal(2, Popups().Length);
		Assert.True(button.activeSelf);
	}

	[Fact]
	public void AfterARestartTheOpenWindowAndItsOfferAreFoundAndItsImageFetchedAgain()
	{
		SpecialSaleManager.SetConfig(Sale(1));
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		string stored = SpecialSaleManager.ActiveOffer().Serialize();
		// A restart keeps PlayerPrefs, so the open window and its offer are read back as they were
		// stored.
		PlayerLoop.Restart();
		Assert.Equal(stored, SpecialSaleManager.ActiveOffer().Serialize());
		SpecialSaleManager.ShowOfferPopup();
		PlayerLoop.Frame();
		SpecialSaleManager.ShowOfferPopup();
		// Only the popup that had a frame after it has an image, so the image is fetched again
		// after the restart rather than read from the saved state.
		Assert.Equal(2, Popups().Length);
		Assert.Null(Popups()[0].image);
		Assert.NotNull(Popups()[1].image);
	}

	[Fact]
	public void BuyingAsksTheStoreAndOnlyAPaidTargetProductEndsTheWindow()
	{
		List<string> log = CaptureLog();
		SpecialSaleManager.SetConfig(Sale(1));
		SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
		OfferData offer = SpecialSaleManager.ActiveOffer();
		Popups().Single().OnBuyClick();
		// The store answers unpaid at first, so the purchase is only logged and the window stays
		// open.
		Assert.Contains("Purchase of " + offer.originProductId + " is not paid", log);
		Assert.NotNull(SpecialSaleManager.ActiveOffer());
		Store.AnswerPaid(true);
		// A paid purchase of any product other than the offer's target leaves the window open.
		Payments.Purchase(PurchaseKind.None);
		Assert.NotNull(SpecialSaleManager.ActiveOffer());
		int now = Utils.GetUnixTime();
		Payments.Purchase(offer.targetProductId);
		Assert.Null(SpecialSaleManager.ActiveOffer());
		// Buying the target ends the window and restarts the cooldown from now, one hour ahead.
		Assert.InRange(PlayerPrefs.GetInt("SpecialSaleCooldown"), now + 3600, now + 3601);
	}

	[Theory]
	[InlineData("no config")]
	[InlineData("active window")]
	[InlineData("cooldown")]
	[InlineData("zero chance")]
	public void TriggerOpensNothing(string state)
	{
		int now = Utils.GetUnixTime();
		if (state == "active window") PlayerPrefs.SetInt("SpecialSaleActive", now + 100);
		if (state == "cooldown") PlayerPrefs.SetInt("SpecialSaleCooldown", now + 100);
		if (state != "no config") SpecialSaleManager.SetConfig(Sale(1));
		SpecialSaleManager.Trigger(state == "zero chance" ? SpecialSaleZone.LOSE : SpecialSaleZone.WIN);
		Assert.Empty(Popups());
		// In every case no window is stored: SpecialSaleActive stays unset (0), or keeps the value
		// the test preset.
		Assert.Equal(state == "active window" ? now + 100 : 0, PlayerPrefs.GetInt("SpecialSaleActive"));
	}

	[Fact]
	public void WeightedChanceDrawsInProportionAndNeverAZeroChance()
	{
		WeightedChance chances = new WeightedChance();
		chances.Add("a", 1, 0, 0, 0);
		chances.Add("never", 0, 0, 0, 0);
		chances.Add("b", 3, 0, 0, 0);
		// The weights 1, 0 and 3 give "a" about 1/4 of 20000 draws, roughly 5000, and never give
		// the zero-weight entry.
		List<object> draws = Enumerable.Range(0, 20000).Select(i => chances.GetValue()).ToList();
		Assert.DoesNotContain("never", draws);
		Assert.InRange(draws.Count(value => "a".Equals(value)), 4500, 5500);
	}
}
