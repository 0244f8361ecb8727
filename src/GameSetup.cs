using UnityEngine;
using Boomlagoon.JSON;

/// <summary>
/// The game's own setup. It keeps Setup's defaults but for the pause when the focus is lost.
/// </summary>
public class GameSetup : Setup
{
	/// <summary>
	/// Points at this machine.
	/// </summary>
	const string lobbyServerAddress = "http://localhost:8080/";

	public override string LobbyServerAddress { get { return lobbyServerAddress; } }

	public override bool pauseOnLostFocus { get { return true; } }

	/// <summary>
	/// A new player has the first campaign open and nothing completed.
	/// </summary>
	public override ProgressAbstract CreateDefaultSave()
	{
		Progress progress = new Progress();
		progress.campaigns.levels.Add(default(Campaign), new CampaignInfo());
		return progress;
	}

	public override ProgressAbstract DeserializeProgress(string json)
	{
		return Progress.Deserialize(json);
	}

	/// <summary>
	/// The level is added to the given object.
	/// </summary>
	public override LevelConfigAbstract DeserializeLevelConfig(string json, GameObject go, out LevelConfigAbstract result)
	{
		LevelConfig level = go.AddComponent<LevelConfig>();
		level.DeserializeJson(JsonObject.Parse(json));
		result = level;
		return level;
	}
}
