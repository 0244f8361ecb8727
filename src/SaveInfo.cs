/*
 * Records a comparison of three hash strings with a description and type, tagged "SaveInfo" in
 * JSON. CollectSaveInfo is gated twice: it returns when The.setup.levelOfStatistic is below 1 and
 * otherwise builds the record only if statisticEnabled is true, then calls StatisticCollector.Add
 * and Apply rather than Flush. The five-argument constructor passes "save_info" to the GameStat
 * constructor; the parameterless one leaves the strings null.
 */
using UnityEngine;
using Boomlagoon.JSON;

public class SaveInfo : GameStat {
	public string localHash;
	public string lastKnownServerHash;
	public string serverHash;
	public string description;
	public string type;

	public SaveInfo() {
	}

	public SaveInfo(string localHash, string lastKnownServerHash, string serverHash, string description, string type)
		: base("save_info") {
		this.localHash = localHash;
		this.lastKnownServerHash = lastKnownServerHash;
		this.serverHash = serverHash;
		this.description = description;
		this.type = type;
	}

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "SaveInfo");
		if (localHash != null) {
			json.Add("localHash", localHash);
		}
		if (lastKnownServerHash != null) {
			json.Add("lastKnownServerHash", lastKnownServerHash);
		}
		if (serverHash != null) {
			json.Add("serverHash", serverHash);
		}
		if (description != null) {
			json.Add("description", description);
		}
		if (type != null) {
			json.Add("type", type);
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
	/// Appends the five SaveInfo strings to the base text; a null string formats as empty.
	/// </summary>
	public override string ToString() {
		return string.Format("{0}, LocalHash: {1}, LastKnownServerHash: {2}, ServerHash: {3}, Description: {4}, Type: {5}", base.ToString(), localHash, lastKnownServerHash, serverHash, description, type);
	}

	public static void CollectSaveInfo(string localHash, string lastKnownServerHash, string serverHash, string description, string type) {
		// With levelOfStatistic 0 nothing is recorded even when statisticEnabled is true; level 1
		// or higher allows this report.
		if (The.setup.levelOfStatistic < 1)
			return;

		if (The.setup.statisticEnabled) {
			SaveInfo saveInfo = new SaveInfo(localHash, lastKnownServerHash, serverHash, description, type);
			StatisticCollector.Add(saveInfo);
			StatisticCollector.Apply();
		}
	}
}
