/*
 * Reports that a friend was invited, together with the player's furthest unlocked level, as a JSON
 * statistic tagged "InviteFriendStat". ReportFriendInvited builds the object, passes it to
 * StatisticCollector.Add and calls Flush right after. SerializeJson omits any field that is null
 * or zero.
 */
using Boomlagoon.JSON;

public class InviteFriendStat : GameStat {
	public string friendUid;
	public int friendCount;
	public int totalInvitedCount;
	public int maxLevel;

	public InviteFriendStat() { }

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "InviteFriendStat");
		if (friendUid != null) {
			json.Add("friendUid", friendUid);
		}
		// A friendCount of 0 is not written, so in the output it cannot be told apart from an
		// unset count.
		if (friendCount != 0) {
			json.Add("friendCount", friendCount);
		}
		if (totalInvitedCount != 0) {
			json.Add("totalInvitedCount", totalInvitedCount);
		}
		if (maxLevel != 0) {
			json.Add("maxLevel", maxLevel);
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

	public static void ReportFriendInvited(string friendUid, int friendCount, int totalInvitedCount) {
		// When GetMaxUnlockedLevelAndCampaign returns null, maxLevel becomes 0, and because
		// SerializeJson drops zero values the maxLevel key is then absent from the output.
		CampaignLevelIndex campaignLevelIndex = ProgressLogic.GetMaxUnlockedLevelAndCampaign();

		InviteFriendStat inviteFriendStat = new InviteFriendStat()
		{
			friendUid = friendUid,
			friendCount = friendCount,
			totalInvitedCount = totalInvitedCount,
			maxLevel = campaignLevelIndex != null ? campaignLevelIndex.GetTotalIndex() : 0,
		};
		StatisticCollector.Add(inviteFriendStat);
		StatisticCollector.Flush();
	}
}
