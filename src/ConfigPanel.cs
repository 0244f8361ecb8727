using UnityEngine;

/// <summary>
/// The options panel. Only the first one registered stays.
/// </summary>
public class ConfigPanel : SingletonScript
{
	public static ConfigPanel instance;

	public GameObject secondLevel;
	public bool optionPanelShown;

	void Awake()
	{
		if (RegisterSingleton())
			instance = this;
	}

	public void ToggleSecondLevel()
	{
		optionPanelShown = !optionPanelShown;
		NGUITools.SetActive(secondLevel, optionPanelShown);
	}
}
