using System;
using UnityEngine;
using Boomlagoon.JSON;

/// <summary>
/// Base of the statistics records. A record takes the shared session fields when it is made.
/// </summary>
public abstract class GameStat {
	public string evnt;
	public string levelName;
	public float time;
	public string date;
	public float sceneTime;
	public string platform;
	public int rubies;

	public GameStat() {
		date = DateTime.UtcNow.ToString("u");
		time = Time.realtimeSinceStartup;
		sceneTime = Time.timeSinceLevelLoad;
		platform = Application.platform.ToString();
		if (The.levelAbstract != null) {
			levelName = The.levelAbstract.Name;
		}
		if (The.progress != null) {
			rubies = The.progress.rubies;
		}
	}

	public GameStat(string evnt) : this() {
		this.evnt = evnt;
	}

	public abstract string Serialize();

	public abstract JsonObject SerializeJson();
}
