/*
 * Records an item purchase: the item name, a level, the change and final count of the item, and
 * the ruby balance before, change and after. ReportPurchaseItem copies every argument into the
 * matching field and passes the object to StatisticCollector.Add, followed by Flush. SerializeJson
 * tags the JSON "PurchaseItemStat" and drops null strings and zero numbers.
 */
using Boomlagoon.JSON;

public class PurchaseItemStat : GameStat {
	public string item;
	public int level;
	public int deltaAmount;
	public int finalAmount;
	public int startRubies;
	public int deltaRubies;
	public int finalRubies;

	public PurchaseItemStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "PurchaseItemStat");
		if (item != null) {
			json.Add("item", item);
		}
		if (level != 0) {
			json.Add("level", level);
		}
		if (deltaAmount != 0) {
			json.Add("deltaAmount", deltaAmount);
		}
		if (finalAmount != 0) {
			json.Add("finalAmount", finalAmount);
		}
		if (startRubies != 0) {
			json.Add("startRubies", startRubies);
		}
		if (deltaRubies != 0) {
			json.Add("deltaRubies", deltaRubies);
		}
		if (finalRubies != 0) {
			json.Add("finalRubies", finalRubies);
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
	/// No starting item count is stored; for example getting 3 of an item while holding 2 is sent
	/// as deltaAmount 3 and finalAmount 5, and the start of 2 must be derived by subtraction.
	/// </summary>
	public static void ReportPurchaseItem(string item, int level, int deltaAmount, int finalAmount, int startRubies, int deltaRubies, int finalRubies) {
		PurchaseItemStat purchaseItemStat = new PurchaseItemStat()
		{
			item = item,
			level = level,
			deltaAmount = deltaAmount,
			finalAmount = finalAmount,
			startRubies = startRubies,
			deltaRubies = deltaRubies,
			finalRubies = finalRubies,
		};
		StatisticCollector.Add(purchaseItemStat);
		StatisticCollector.Flush();
	}
}
