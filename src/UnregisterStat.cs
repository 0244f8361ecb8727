/*
 * Records a furthest level and a gold amount as JSON tagged "UnregisterStat". ReportUnregisterStat
 * copies the two values, adds the object to StatisticCollector and calls Flush, with no
 * levelOfStatistic or statisticEnabled check.
 */
using Boomlagoon.JSON;

public class UnregisterStat : GameStat {
	public int maxLevel;
	public int goldAmount;


	public UnregisterStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "UnregisterStat");
		if (maxLevel != 0) {
			json.Add("maxLevel", maxLevel);
		}
		if (goldAmount != 0) {
			json.Add("goldAmount", goldAmount);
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
	/// Unlike StartLevelStat, maxLevel comes from the caller; with both values 0 the JSON holds
	/// only "_t" and whichever base fields are set.
	/// </summary>
	public static void ReportUnregisterStat(int maxLevel, int goldAmount) {

		UnregisterStat unregisterStat = new UnregisterStat()
		{
			maxLevel = maxLevel,
			goldAmount = goldAmount,
		};
		StatisticCollector.Add(unregisterStat);
		StatisticCollector.Flush();
	}
}
