// Stand-in for the NGUI UI kit: the members this project's scripts call, written from those
// callers. Setting a value that changes it raises onChange with current set.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		foreach (Transform child in go.transform.children) child.gameObject.SetActive(state);
	}
}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate item in list.ToArray()) item.callback();
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float barValue;

	/// <summary>
	/// From 0 to 1.
	/// </summary>
	public float value
	{
		get { return barValue; }
		set
		{
			float clamped = Math.Max(0f, Math.Min(1f, value));
			if (clamped == barValue) return;
			barValue = clamped;
			UIProgressBar previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool isChecked;

	public bool value
	{
		get { return isChecked; }
		set
		{
			if (value == isChecked) return;
			isChecked = value;
			UIToggle previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>
/// Reads Localization.csv (key,text rows) beside the assembly; a missing key comes back as the key.
/// </summary>
public static class Localization
{
	static Dictionary<string, string> texts;

	public static string Get(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv")))
			{
				int comma = line.IndexOf(',');
				if (comma > 0) texts[line.Substring(0, comma)] = line.Substring(comma + 1);
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
