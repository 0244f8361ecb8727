/*
 * Records a store purchase with product, order identifier, displayed price, furthest level and an
 * amount before, change and after, as JSON tagged "PurchaseEventStat". PurchaseStat maps its
 * arguments into the fields and calls StatisticCollector.Add then Flush. SerializeJson writes only
 * non-null strings and non-zero numbers, purchase fields ahead of the GameStat ones.
 */
using Boomlagoon.JSON;

public class PurchaseEventStat : GameStat {
	public string productId;
	public string orderId;
	public int maxLevelIndex;
	public int startAmount;
	public int deltaAmount;
	public int finalAmount;
	public string localizedPrice;

	public PurchaseEventStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "PurchaseEventStat");
		if (productId != null) {
			json.Add("productId", productId);
		}
		if (orderId != null) {
			json.Add("orderId", orderId);
		}
		if (maxLevelIndex != 0) {
			json.Add("maxLevelIndex", maxLevelIndex);
		}
		if (startAmount != 0) {
			json.Add("startAmount", startAmount);
		}
		if (deltaAmount != 0) {
			json.Add("deltaAmount", deltaAmount);
		}
		if (finalAmount != 0) {
			json.Add("finalAmount", finalAmount);
		}
		if (localizedPrice != null) {
			json.Add("localizedPrice", localizedPrice);
		}
		if (evnt != null) {
			json.Add("evnt", evnt);
		}
		if (levelName != null) {
			json.Add("levelName", levelName);
		}
		if (time != 0.0) {
			json.Add("time", time);
		}
		if (date != null) {
			json.Add("date", date);
		}
		if (sceneTime != 0.0) {
			json.Add("sceneTime", sceneTime);
		}
		if (platform != null) {
			json.Add("platform", platform);
		}
		if (rubies != 0) {
			json.Add("rubies", rubies);
		}
		return json;
	}

	/// <summary>
	/// The item argument becomes productId, and the parameter order (orderId, then localizedPrice,
	/// then the level and the three amounts) differs from the field order, so callers must pass
	/// values in the order declared here.
	/// </summary>
	public static void PurchaseStat(string item, string orderId, string localizedPrice, int maxLevelIndex, int startAmount, int deltaAmount, int finalAmount) {
		PurchaseEventStat stat = new PurchaseEventStat()
		{
			productId = item,
			maxLevelIndex = maxLevelIndex,
			startAmount = startAmount,
			deltaAmount = deltaAmount,
			finalAmount = finalAmount,
			orderId = orderId,
			localizedPrice = localizedPrice,
		};
		StatisticCollector.Add(stat);
		StatisticCollector.Flush();
	}
}
