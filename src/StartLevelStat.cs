/*
 * Reports the start of a level with lives and gold counts and the player's furthest unlocked
 * level, as JSON tagged "StartLevelStat". ReportLevelStart looks up the furthest level through
 * ProgressLogic, fills the fields, then calls StatisticCollector.Add and Flush. Zero values are
 * not written.
 */
using Boomlagoon.JSON;

public class StartLevelStat : GameStat {
	public int level;
	public int maxLevel;
	public int livesCount;
	public int livesDelta;
	public int goldStart;
	public int goldDelta;
	public int goldFinal;

	public StartLevelStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "StartLevelStat");
		if (level != 0) {
			json.Add("level", level);
		}
		if (maxLevel != 0) {
			json.Add("maxLevel", maxLevel);
		}
		if (livesCount != 0) {
			json.Add("livesCount", livesCount);
		}
		// A livesDelta of 0 is dropped, so only a start that changes lives carries this key.
		if (livesDelta != 0) {
			json.Add("livesDelta", livesDelta);
		}
		if (goldStart != 0) {
			json.Add("goldStart", goldStart);
		}
		if (goldDelta != 0) {
			json.Add("goldDelta", goldDelta);
		}
		if (goldFinal != 0) {
			json.Add("goldFinal", goldFinal);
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

	public static void ReportLevelStart(int level, int livesCount, int livesDelta, int goldStart, int goldDelta, int goldFinal) {
		// A null result from GetMaxUnlockedLevelAndCampaign gives maxLevel 0, which SerializeJson
		// then omits, so a missing maxLevel key means either a null result or a total index of 0.
		CampaignLevelIndex campaignLevelIndex = ProgressLogic.GetMaxUnlockedLevelAndCampaign();

		StartLevelStat startLevelStat = new StartLevelStat()
		{
			level = level,
			maxLevel = campaignLevelIndex != null ? campaignLevelIndex.GetTotalIndex() : 0,
			livesCount = livesCount,
			livesDelta = livesDelta,
			goldStart = goldStart,
			goldDelta = goldDelta,
			goldFinal = goldFinal,
		};
		StatisticCollector.Add(startLevelStat);
		StatisticCollector.Flush();
	}
}
