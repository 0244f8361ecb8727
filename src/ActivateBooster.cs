/*
 * Records one booster use as a statistic object and turns it into a JSON object whose "_t" key
 * names the type. CollectBoosterStat fills the eight booster fields, hands the object to
 * StatisticCollector.Add and then calls Flush, so every report is followed by a flush.
 * SerializeJson writes the booster fields first and the inherited GameStat fields after, skipping
 * each one that is null or zero.
 */
using Boomlagoon.JSON;

public class ActivateBooster : GameStat {
	public int indexTotal;
	public string boosterName;
	public int usedAmount;
	public int finalAmount;
	public int score;
	public int startingRubies;
	public int deltaRubies;
	public int finalRubies;

	public ActivateBooster() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		// "_t" is the only key always written; every other key is left out when its value is zero
		// or null, so a reader must treat a missing key as 0 or null, and a real deltaRubies of 0
		// looks the same as an unset one.
		json.Add("_t", "ActivateBooster");
		if (indexTotal != 0) {
			json.Add("indexTotal", indexTotal);
		}
		if (boosterName != null) {
			json.Add("boosterName", boosterName);
		}
		if (usedAmount != 0) {
			json.Add("usedAmount", usedAmount);
		}
		if (finalAmount != 0) {
			json.Add("finalAmount", finalAmount);
		}
		if (score != 0) {
			json.Add("score", score);
		}
		if (startingRubies != 0) {
			json.Add("startingRubies", startingRubies);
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

	public static void CollectBoosterStat(int indexTotal, string boosterName, int usedAmount, int finalAmount, int score, int startingRubies, int deltaRubies, int finalRubies) {
		ActivateBooster booster = new ActivateBooster()
		{
			indexTotal = indexTotal,
			boosterName = boosterName,
			score = score,
			usedAmount = usedAmount,
			finalAmount = finalAmount,
			startingRubies = startingRubies,
			deltaRubies = deltaRubies,
			finalRubies = finalRubies,
		};
		StatisticCollector.Add(booster);
		StatisticCollector.Flush();
	}
}
