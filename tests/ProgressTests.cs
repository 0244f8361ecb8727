/*
 * Tests of the player's progress: reading a saved progress from JSON, level numbering across
 * campaigns, campaign unlocking by stars, per-account prefs and the technical help popups. Each
 * test starts from the default save that GameTest sets up, and some replace it with the Played
 * fixture. Technical help is reached only through its button, so those tests check the popup texts
 * it leaves in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	/// <summary>
	/// Played has 120 rubies and the unlocker artifact, CandyTown through level 4 with stars
	/// 3+3+2+3+2 = 13, and JellyLake at level 0 with 1 star, which gives 14 stars and 6 completed
	/// levels in all.
	/// </summary>
	const string Played = "{\"rubies\":120,\"artifacts\":[\"UnlockerRuby\"],\"campaigns\":{\"levels\":{"
		+ "\"CandyTown\":{\"lastLevel\":4,\"stars\":[3,3,2,3,2]},\"JellyLake\":{\"lastLevel\":0,\"stars\":[1]}}}}";

	/// <summary>
	/// Creates the help button, sends it the OnClick message and returns the label text of every
	/// BigConfirmPopup that this left in the scene.
	/// </summary>
	static string[] ClickTechnicalHelp()
	{
		new GameObject("TechnicalHelpButton").AddComponent<TechnicalHelpButton>().gameObject.SendMessage("OnClick");
		return Object.FindObjectsOfType<BigConfirmPopup>().Select(popup => popup.GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void TechnicalHelpSummarisesTheProgressAndShowsAPopupPerFriend()
	{
		The.progress = (Progress)The.setup.DeserializeProgress(Played);
		GameServer.uid = "me";
		GameServer.partner = PartnerKind.Facebook;
		GameServer.friends.Add(new FriendInfo("f1", "Ann", "Lee"));
		GameServer.friends.Add(new FriendInfo("f2", "Bob", "Ray"));
		// Only f1 has server progress, so Bob's popup ends with a null response. Ann's CandyTown
		// stops at level 4, so her next level is JellyLake 0, which has total index 6.
		GameServer.progress["f1"] = "{\"rubies\":0,\"artifacts\":[],\"campaigns\":{\"levels\":{\"CandyTown\":{\"lastLevel\":4,\"stars\":[1,1,1,1,1]}}}}";
		string[] popups = ClickTechnicalHelp();
		Assert.Equal(3, popups.Length);
		Assert.StartsWith("Ann Lee", popups[0]);
		Assert.EndsWith("next total index = 6", popups[0]);
		Assert.StartsWith("Bob Ray", popups[1]);
		Assert.EndsWith("response = null", popups[1]);
		// The partner line ends with a bare newline and every later line ends with a CRLF.
		// ChocolateHills stays locked because its star requirement is unmet, and each friend is
		// followed by ", ", including the last one.
		Assert.Equal("Partner:Facebook\n"
			+ "CandyTown=UNlocked,Completed,Available,Stars=13\r\n"
			+ "JellyLake=UNlocked,NotCompleted,Available,Stars=1\r\n"
			+ "ChocolateHills=locked,NotCompleted,NotMetRequirements,Stars=0\r\n"
			+ "Stars total: 14\r\nTotal completed levels: 6\r\nFriends: 2\r\n"
			+ "Ann Lee=f1, Bob Ray=f2, \r\nHas unlocker: True\r\n", popups[2]);
	}

	[Fact]
	public void TechnicalHelpForANewPlayerNotSignedIn()
	{
		// With no friends there is no friend popup, so the summary is the only popup.
		string summary = ClickTechnicalHelp().Single();
		Assert.StartsWith("Partner:None\nCandyTown=UNlocked,NotCompleted,Available,Stars=0\r\n", summary);
		Assert.Contains("Friends: 0\r\n", summary);
		Assert.EndsWith("Has unlocker: False\r\n", summary);
	}

	[Fact]
	public void PrefsAreReadBackAfterARestartAndPerAccountPrefsKeepAccountsApart()
	{
		Prefs.SetInt(PrefsKind.Quality, 3);
		Prefs.SetString(PrefsKind.AutotuneQuality, "text");
		// Written while no account is signed in, so this value is kept apart from the account
		// values set below.
		new PrefsString("name", "").SetValue("nobody");
		GameServer.uid = "u1";
		new PrefsInt("coins", 0).SetValue(10);
		new PrefsString("name", "").SetValue("first");
		// Saved before the restart, so the reads that follow come from storage and not from
		// memory.
		Prefs.Save();
		PlayerLoop.Restart();
		Assert.Equal(3, Prefs.GetInt(PrefsKind.Quality));
		Assert.Equal("text", Prefs.GetString(PrefsKind.AutotuneQuality));
		Assert.Equal(10, (int)new PrefsInt("coins", 0));
		Assert.Equal("first", (string)new PrefsString("name", ""));
		// Another uid sees only the defaults, and clearing the uid brings back the value written
		// with no account.
		GameServer.uid = "u2";
		Assert.Equal(0, (int)new PrefsInt("coins", 0));
		Assert.Equal("", (string)new PrefsString("name", ""));
		GameServer.uid = null;
		Assert.Equal("nobody", (string)new PrefsString("name", ""));
	}

	[Fact]
	public void LevelIndicesCountAcrossCampaignsAndEndAfterTheLastCampaign()
	{
		// Total indices count from 1 across the campaigns in order. ChocolateHills 1 giving 12
		// means ChocolateHills 0 is 11, so CandyTown and JellyLake have ten levels between them,
		// five each given the next-level checks below.
		Assert.Equal(1, new CampaignLevelIndex(Campaign.CandyTown, 0).GetTotalIndex());
		Assert.Equal(12, new CampaignLevelIndex(Campaign.ChocolateHills, 1).GetTotalIndex());
		CampaignLevelIndex next = CampaignLevelIndex.GetNextLevelConfig(Campaign.CandyTown, 3);
		Assert.Equal(new object[] { Campaign.CandyTown, 4 }, new object[] { next.campaign, next.level });
		next = CampaignLevelIndex.GetNextLevelConfig(Campaign.CandyTown, 4);
		Assert.Equal(new object[] { Campaign.JellyLake, 0 }, new object[] { next.campaign, next.level });
		// Level 4 is the last level of ChocolateHills, and no campaign follows it.
		Assert.Null(CampaignLevelIndex.GetNextLevelConfig(Campaign.ChocolateHills, 4));
	}

	[Theory]
	[InlineData(9, true)]
	[InlineData(10, false)]
	public void ACampaignIsAvailableFromTheStarsItRequires(int stars, bool notMet)
	{
		// The default save has no CandyTown stars, so this one entry is the whole count: 9 stars
		// leave JellyLake's requirement unmet and 10 stars meet it.
		The.progress.campaigns.levels[Campaign.CandyTown].stars.Add(stars);
		Assert.Equal(notMet, ProgressLogic.IsCampaignRequirementsNotMet(Campaign.JellyLake));
	}

	[Fact]
	public void TheMaxUnlockedLevelIsTheNextToPlayAndNoneWithoutAnOpenCampaign()
	{
		The.progress = (Progress)The.setup.DeserializeProgress(Played);
		// JellyLake's last level is 0, so the next level to play, JellyLake 1, counts as the
		// maximum unlocked level; a progress with no campaign entries gives null.
		CampaignLevelIndex max = ProgressLogic.GetMaxUnlockedLevelAndCampaign();
		Assert.Equal(new object[] { Campaign.JellyLake, 1 }, new object[] { max.campaign, max.level });
		The.progress = new Progress();
		Assert.Null(ProgressLogic.GetMaxUnlockedLevelAndCampaign());
	}

	[Fact]
	public void DeserializeProgressReadsRubiesArtifactsAndCampaigns()
	{
		Progress progress = (Progress)The.setup.DeserializeProgress(Played);
		Assert.Equal(120, progress.rubies);
		Assert.Equal(new[] { ArtifactKind.UnlockerRuby }, progress.artifacts);
		// The campaign keys come back in the order they appear in the JSON.
		Assert.Equal(new[] { Campaign.CandyTown, Campaign.JellyLake }, progress.campaigns.levels.Keys);
		Assert.Equal(4, progress.campaigns.levels[Campaign.CandyTown].lastLevel);
		Assert.Equal(new[] { 3, 3, 2, 3, 2 }, progress.campaigns.levels[Campaign.CandyTown].stars);
	}
}
