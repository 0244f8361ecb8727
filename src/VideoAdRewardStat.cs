/*
 * Records a reward granted from a video ad, with the placement, reward type, amount and name, as
 * JSON tagged "VideoAdRewardStat". Report stores the two typed arguments as their ToString text,
 * adds the object to StatisticCollector and calls Flush.
 */
using Boomlagoon.JSON;

public class VideoAdRewardStat : GameStat {
	public string place;
	public string rewardType;
	public int rewardAmount;
	public string rewardName;

	public VideoAdRewardStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "VideoAdRewardStat");
		if (place != null) {
			json.Add("place", place);
		}
		if (rewardType != null) {
			json.Add("rewardType", rewardType);
		}
		if (rewardAmount != 0) {
			json.Add("rewardAmount", rewardAmount);
		}
		if (rewardName != null) {
			json.Add("rewardName", rewardName);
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
	/// rewardName is left out of the JSON when null and rewardAmount when 0, while place and
	/// rewardType are written whenever their ToString text is non-null.
	/// </summary>
	public static void Report(VideoAdsPlace place, RewardType rewardType, int rewardAmount, string rewardName) {
		VideoAdRewardStat stat = new VideoAdRewardStat()
		{
			place = place.ToString(),
			rewardType = rewardType.ToString(),
			rewardName = rewardName,
			rewardAmount = rewardAmount
		};
		StatisticCollector.Add(stat);
		StatisticCollector.Flush();
	}
}
