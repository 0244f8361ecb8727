/*
 * Builds a level-result statistic and serializes it to JSON tagged "LevelStat". CollectLevelStat
 * copies its arguments, composes the raw summary string from the current level and config, then
 * calls StatisticCollector.Add followed by Flush. Booleans are written only when true and numbers
 * only when non-zero, so false and 0 both show up as an absent key.
 */
using System;
using Boomlagoon.JSON;

public class LevelStat : GameStat {
	public int score;
	public int stars;
	public string raw;
	public string comment;
	public bool win;
	public bool wasCompleted;
	public int usedBoosters;

	public int indexTotal;
	public int startingRubies;
	public int deltaRubies;
	public int finalRubies;

	public LevelStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "LevelStat");
		if (score != 0) {
			json.Add("score", score);
		}
		if (stars != 0) {
			json.Add("stars", stars);
		}
		if (raw != null) {
			json.Add("raw", raw);
		}
		if (comment != null) {
			json.Add("comment", comment);
		}
		if (win) {
			json.Add("win", win);
		}
		if (wasCompleted) {
			json.Add("wasCompleted", wasCompleted);
		}
		if (usedBoosters != 0) {
			json.Add("usedBoosters", usedBoosters);
		}
		if (indexTotal != 0) {
			json.Add("indexTotal", indexTotal);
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
	/// The wasComplteted parameter feeds the wasCompleted field, and The.levelAbstract is read
	/// without a null check, so it must be set before this is called.
	/// </summary>
	public static void CollectLevelStat(int indexTotal, int score, int stars, string comment, bool win, bool wasComplteted, int usedBoosters, int startingRubies, int deltaRubies, int finalRubies) {
		// raw is bundle, level and outcome joined by slashes: with bundleID "app", level name "L5"
		// and a win with 3 stars it is "app/L5/win3"; a loss with comment "quit" gives
		// "app/L5/losequit", and a null config puts "Unknown" first.
		LevelStat levelStat = new LevelStat()
		{
			score = score,
			stars = stars,
			comment = comment,
			win = win,
			wasCompleted = wasComplteted,
			usedBoosters = usedBoosters,
			raw = String.Format("{2}/{0}/{1}", The.levelAbstract.Name, win ? "win" + stars : "lose" + comment, The.config != null ? The.config.bundleID : "Unknown"),
			indexTotal = indexTotal,
			startingRubies = startingRubies,
			deltaRubies = deltaRubies,
			finalRubies = finalRubies,
		};
		StatisticCollector.Add(levelStat);
		StatisticCollector.Flush();
	}
}
