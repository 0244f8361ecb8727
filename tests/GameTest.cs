using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The game is static state: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew: the engine restarted on a fresh data folder, the game's static
/// state and the server and store stand-ins as at start.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerLoop.Restart();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "match3-tests", Guid.NewGuid().ToString("N"));
		The.setup = new GameSetup();
		The.config = new Config();
		The.progress = (Progress)The.setup.CreateDefaultSave();
		The.levelAbstract = null;
		GlobalSetup.showFps = GlobalSetup.bot = false;
		GameServer.uid = null;
		GameServer.partner = PartnerKind.None;
		GameServer.friends.Clear();
		GameServer.progress.Clear();
		GameServer.statistics.Clear();
		Store.AnswerPaid(false);
		Singletons.Clear();
	}

	protected static List<string> CaptureLog()
	{
		List<string> log = new List<string>();
		Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
		return log;
	}

	class Singletons : SingletonScript
	{
		public static void Clear()
		{
			singletons.Clear();
		}
	}
}
