/*
 * Tests of the statistic records, which reach GameServer.statistics as JSON objects whose "_t"
 * field names the record type. Some record types go to the server as soon as they are reported.
 * Others are gated by the setup's statisticEnabled and levelOfStatistic, and are queued until
 * StatisticCollector.Flush. The queue survives a restart, and zero or null fields are left out of
 * the serialized record.
 */
using System;
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

public class StatisticsTests : GameTest
{
	static JsonObject[] Received()
	{
		// Parses every record the server has received, in the order they arrived.
		return GameServer.statistics.Select(record => JsonObject.Parse(record)).ToArray();
	}

	static string[] ReceivedTypes()
	{
		return Received().Select(record => record.GetString("_t")).ToArray();
	}

	/// <summary>
	/// Makes a LevelConfig with the given name the current level, and the records then report that
	/// name.
	/// </summary>
	void PlayLevel(string name)
	{
		LevelConfig level = new GameObject("Level").AddComponent<LevelConfig>();
		level.Name = name;
		The.levelAbstract = level;
	}

	[Fact]
	public void EveryAlwaysSentRecordReachesTheServerAtOnceWithTheSessionFields()
	{
		PlayLevel("Level 3");
		The.progress.rubies = 42;
		The.progress.campaigns.levels[Campaign.CandyTown].lastLevel = 1;
		// Half a second of game time, so time and sceneTime both read 0.5 in every record.
		PlayerLoop.Run(0.5);
		ActivateBooster.CollectBoosterStat(4, "Joker", 1, 2, 300, 50, -10, 40);
		InviteFriendStat.ReportFriendInvited("friend", 5, 6);
		LevelStat.CollectLevelStat(4, 300, 3, null, true, true, 1, 50, 5, 55);
		PassGateStat.ReportPassGateStat("gate", 50, -20, 30);
		PurchaseEventStat.PurchaseStat("rubies", "order", "$1", 4, 10, 100, 110);
		PurchaseItemStat.ReportPurchaseItem("lives", 4, 1, 2, 50, -5, 45);
		StartLevelStat.ReportLevelStart(4, 5, -1, 100, -10, 90);
		UnregisterStat.ReportUnregisterStat(4, 90);
		VideoAdRewardStat.Report(VideoAdsPlace.Shop, RewardType.RUBIES, 5, "video");
		Assert.Equal(new[] { "ActivateBooster", "InviteFriendStat", "LevelStat", "PassGateStat", "PurchaseEventStat",
			"PurchaseItemStat", "StartLevelStat", "UnregisterStat", "VideoAdRewardStat" }, ReceivedTypes());
		JsonObject[] records = Received();
		foreach (JsonObject record in records)
		{
			Assert.Equal("Level 3", record.GetString("levelName"));
			Assert.Equal(42, record.GetLong("rubies"));
			Assert.Equal("LinuxPlayer", record.GetString("platform"));
			Assert.True(DateTime.UtcNow - DateTime.Parse(record.GetString("date")).ToUniversalTime() < TimeSpan.FromMinutes(1));
			Assert.Contains("\"time\":0.5", record.ToString());
			Assert.Contains("\"sceneTime\":0.5", record.ToString());
		}
		Assert.Equal("Joker", records[0].GetString("boosterName"));
		Assert.Equal(-10, records[0].GetLong("deltaRubies"));
		Assert.Equal(3, records[1].GetLong("maxLevel"));
		// raw joins the bundle id, the level name, and the outcome with its value: a win with 3
		// stars gives win3.
		Assert.Equal("com.example.candies/Level 3/win3", records[2].GetString("raw"));
		Assert.Equal("gate", records[3].GetString("gatePassed"));
		Assert.Equal("order", records[4].GetString("orderId"));
		Assert.Equal("lives", records[5].GetString("item"));
		Assert.Equal(3, records[6].GetLong("maxLevel"));
		Assert.Equal(90, records[7].GetLong("goldAmount"));
		Assert.Equal("Shop", records[8].GetString("place"));
	}

	[Theory]
	[InlineData(true, true, null, "com.example.candies/Level 1/win2")]
	[InlineData(false, false, "timeout", "Unknown/Level 1/losetimeout")]
	public void LevelStatRawIsBundleLevelAndOutcome(bool configSet, bool win, string comment, string raw)
	{
		PlayLevel("Level 1");
		// Without a config the bundle part is Unknown, and a loss appends its comment, here giving
		// losetimeout.
		if (!configSet) The.config = null;
		LevelStat.CollectLevelStat(1, 100, 2, comment, win, false, 0, 0, 0, 0);
		Assert.Equal(raw, Received().Single().GetString("raw"));
	}

	[Theory]
	[InlineData(true, 0, new string[0])]
	[InlineData(true, 1, new[] { "SaveInfo", "SignatureWrong" })]
	[InlineData(true, 2, new[] { "SaveInfo", "SignatureWrong", "TransactionReport" })]
	[InlineData(false, 2, new string[0])]
	public void GatedRecordsAreQueuedOnlyFromTheirStatisticLevel(bool enabled, int level, string[] sent)
	{
		The.setup.statisticEnabled = enabled;
		The.setup.levelOfStatistic = level;
		// Level 1 admits SaveInfo and SignatureWrong, and level 2 also admits TransactionReport.
		// When statistics are disabled, nothing is queued at any level.
		SaveInfo.CollectSaveInfo("local", "known", "server", "sync", "load");
		SignatureWrong.SendSignatureWrong("sig", "http://localhost/", "text", "00ff", "header");
		TransactionReport.ReportConsume(WealthType.Rubies, -5, 10, TransactionType.Booster);
		// Nothing gated reaches the server before Flush.
		Assert.Empty(GameServer.statistics);
		StatisticCollector.Flush();
		Assert.Equal(sent, ReceivedTypes());
	}

	[Fact]
	public void AnAppliedRecordIsKeptThroughARestartAndSentOnceWithTheNextFlush()
	{
		The.setup.levelOfStatistic = 2;
		TransactionReport.ReportConsume(WealthType.Gold, 20, 120, TransactionType.Purchase);
		PlayerLoop.Restart();
		UnregisterStat.ReportUnregisterStat(4, 90);
		StatisticCollector.Flush();
		// The record queued before the restart arrives once, ahead of the one reported after the
		// restart.
		Assert.Equal(new[] { "TransactionReport", "UnregisterStat" }, ReceivedTypes());
		Assert.Equal("Purchase", Received()[0].GetString("txDesc"));
	}

	[Theory]
	[InlineData("ActivateBooster")]
	[InlineData("InviteFriendStat")]
	[InlineData("LevelStat")]
	[InlineData("PassGateStat")]
	[InlineData("PurchaseEventStat")]
	[InlineData("PurchaseItemStat")]
	[InlineData("SaveInfo")]
	[InlineData("SignatureWrong")]
	[InlineData("StartLevelStat")]
	[InlineData("TransactionReport")]
	[InlineData("UnregisterStat")]
	[InlineData("VideoAdRewardStat")]
	public void ZeroAndNullValuesAreLeftOut(string type)
	{
		// Creates each record type by its name from GameStat's assembly. date and platform are
		// cleared because they are filled in otherwise, which leaves only "_t" to serialize.
		GameStat stat = (GameStat)Activator.CreateInstance(typeof(GameStat).Assembly.GetType(type));
		stat.date = null;
		stat.platform = null;
		Assert.Equal("{\"_t\":\"" + type + "\"}", stat.Serialize());
	}

	[Fact]
	public void ServerLevelInfoWritesEachRateUnderItsLevelNumberAsAString()
	{
		ServerLevelInfo info = new ServerLevelInfo();
		info.levelWinLoseRate.Add(3, 0.5f);
		info.levelWinLoseRate.Add(7, 2f);
		JsonObject rates = JsonObject.Parse(info.Serialize()).GetObject("levelWinLoseRate");
		// The level numbers become string keys, and each rate is written as text through float
		// ToString, so 2f is written as "2".
		Assert.Equal(0.5f.ToString(), rates.GetString("3"));
		Assert.Equal("2", rates.GetString("7"));
	}
}
