using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues the records' JSON. Apply keeps the queue in PlayerPrefs until the next Flush, which sends
/// everything to the game's server.
/// </summary>
public static class StatisticCollector {
	const string PREFS_QUEUE = "StatisticQueue";

	static List<string> queue = new List<string>();

	public static void Add(GameStat stat) {
		queue.Add(stat.Serialize());
	}

	public static void Apply() {
		List<string> records = Stored();
		records.AddRange(queue);
		queue.Clear();
		PlayerPrefs.SetString(PREFS_QUEUE, string.Join("\n", records.ToArray()));
		PlayerPrefs.Save();
	}

	public static void Flush() {
		List<string> records = Stored();
		records.AddRange(queue);
		foreach (StatisticsKind kind in The.setup.statisticsKind) {
			if (kind == StatisticsKind.PHP) {
				GameServer.statistics.AddRange(records);
			}
		}
		queue.Clear();
		PlayerPrefs.DeleteKey(PREFS_QUEUE);
		PlayerPrefs.Save();
	}

	static List<string> Stored() {
		string stored = PlayerPrefs.GetString(PREFS_QUEUE);
		return stored == string.Empty ? new List<string>() : new List<string>(stored.Split('\n'));
	}
}
