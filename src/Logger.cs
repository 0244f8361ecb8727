using System.IO;
using UnityEngine;

/// <summary>
/// Writes every log message, with its type, to the game's log file.
/// </summary>
public static class Logger
{
	const string LogFile = "game.log";

	/// <summary>
	/// Hooks the handler in once, however often it is called.
	/// </summary>
	public static void RegisterCustomLogHandler()
	{
		Application.logMessageReceived -= HandleLog;
		Application.logMessageReceived += HandleLog;
	}

	static void HandleLog(string condition, string stackTrace, LogType type)
	{
		File.AppendAllText(Path.Combine(Application.persistentDataPath, LogFile), type + ": " + condition + "\n");
	}
}
