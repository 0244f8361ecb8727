using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// The player's progress. Its JSON: rubies, artifacts (names), and campaigns.levels mapping each
/// open campaign's name to its lastLevel and the stars of its completed levels.
/// </summary>
public class Progress : ProgressAbstract
{
	public int rubies;
	public List<ArtifactKind> artifacts = new List<ArtifactKind>();
	public CampaignsProgress campaigns = new CampaignsProgress();

	public static Progress Deserialize(string s)
	{
		JsonObject source = JsonObject.Parse(s);
		Progress progress = new Progress();
		progress.rubies = (int)source.GetLong("rubies");
		foreach (JSONValue artifact in source.GetArray("artifacts"))
		{
			progress.artifacts.Add((ArtifactKind)Enum.Parse(typeof(ArtifactKind), artifact.Str));
		}
		foreach (KeyValuePair<string, JSONValue> item in source.GetObject("campaigns").GetObject("levels"))
		{
			CampaignInfo info = new CampaignInfo();
			info.lastLevel = (int)item.Value.Obj.GetLong("lastLevel");
			foreach (JSONValue stars in item.Value.Obj.GetArray("stars"))
			{
				info.stars.Add((int)stars.Number);
			}
			progress.campaigns.levels.Add((Campaign)Enum.Parse(typeof(Campaign), item.Key), info);
		}
		return progress;
	}
}
