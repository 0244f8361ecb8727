/*
 * Answers questions about the player's progress by reading the open-campaign map in The.progress
 * against the level counts and star requirements in The.campaignSetup. A campaign is open exactly
 * when it is a key in that map, and its completion, stars and next level all derive from that
 * entry's lastLevel and star list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Reads The.progress against the campaigns' setup.
/// </summary>
public static class ProgressLogic
{
	static Dictionary<Campaign, CampaignInfo> levels { get { return The.progress.campaigns.levels; } }

	public static bool IsCampaignUnlocked(Campaign campaign)
	{
		return levels.ContainsKey(campaign);
	}

	public static bool IsCampaignCompleted(Campaign campaign)
	{
		// lastLevel is zero-based, so with 5 levels a lastLevel of 4 gives 4 + 1 >= 5 and the
		// campaign counts as completed.
		return IsCampaignUnlocked(campaign) && levels[campaign].lastLevel + 1 >= The.campaignSetup.Campaigns[campaign].levelsCount;
	}

	public static bool IsCampaignRequirementsNotMet(Campaign campaign)
	{
		return GetTotalStars() < The.campaignSetup.Campaigns[campaign].requiredStars;
	}

	public static int GetStarsInCampaign(Campaign campaign)
	{
		int stars = 0;
		if (IsCampaignUnlocked(campaign))
		{
			foreach (int levelStars in levels[campaign].stars) stars += levelStars;
		}
		return stars;
	}

	public static int GetTotalStars()
	{
		int stars = 0;
		foreach (Campaign campaign in levels.Keys) stars += GetStarsInCampaign(campaign);
		return stars;
	}

	public static int GetTotalCompletedLevelsCount(Progress progress)
	{
		int count = 0;
		// Reads the given progress, not The.progress; a lastLevel of -1 adds 0.
		foreach (CampaignInfo info in progress.campaigns.levels.Values) count += info.lastLevel + 1;
		return count;
	}

	public static bool HasArtifact(ArtifactKind artifact)
	{
		return The.progress.artifacts.Contains(artifact);
	}

	/// <summary>
	/// The next level to play in the latest open campaign, or its last level when it is completed;
	/// null when no campaign is open.
	/// </summary>
	public static CampaignLevelIndex GetMaxUnlockedLevelAndCampaign()
	{
		if (levels.Count == 0) return null;
		Campaign campaign = The.campaigns.GetMaxCampaignFromListWithLevels(levels);
		int lastLevel = The.campaignSetup.Campaigns[campaign].levelsCount - 1;
		// With 5 levels and lastLevel 4, the sum 4 + 1 = 5 is cut to 4 by Math.Min.
		return new CampaignLevelIndex(campaign, Math.Min(levels[campaign].lastLevel + 1, lastLevel));
	}
}
