/*
 * Reports passing a named gate along with the ruby balance before, the change and the balance
 * after, as JSON tagged "PassGateStat". ReportPassGateStat fills these fields, adds the object to
 * StatisticCollector and then calls Flush.
 */
using Boomlagoon.JSON;

public class PassGateStat : GameStat {
	public string gatePassed;
	public int maxLevel;
	public int startingRubies;
	public int deltaRubies;
	public int finalRubies;

	public PassGateStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "PassGateStat");
		if (gatePassed != null) {
			json.Add("gatePassed", gatePassed);
		}
		if (maxLevel != 0) {
			json.Add("maxLevel", maxLevel);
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

	/// <summary>
	/// The ruby values are copied as given; for example 100, -30 and 70 become startingRubies,
	/// deltaRubies and finalRubies, and a delta of 0 would be left out of the JSON.
	/// </summary>
	public static void ReportPassGateStat(string gatePassedName, int startingRubies, int deltaRubies, int finalRubies) {
		PassGateStat passGateStat = new PassGateStat()
		{
			gatePassed = gatePassedName,
			startingRubies = startingRubies,
			deltaRubies = deltaRubies,
			finalRubies = finalRubies,
		};
		StatisticCollector.Add(passGateStat);
		StatisticCollector.Flush();
	}
}
