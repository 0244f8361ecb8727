// Stand-in for the Reporter log viewer: keeps the log messages it receives while enabled, and
// OnGUIDraw draws them.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	readonly List<string> messages = new List<string>();

	void OnEnable()
	{
		Application.logMessageReceived += Received;
	}

	void OnDisable()
	{
		Application.logMessageReceived -= Received;
	}

	void Received(string condition, string stackTrace, LogType type)
	{
		messages.Add(type + ": " + condition);
	}

	public void OnGUIDraw()
	{
		foreach (string message in messages) GUILayout.Label(message);
	}
}
