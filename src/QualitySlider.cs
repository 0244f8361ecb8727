/*
 * Lets the player pick a graphics quality level on an NGUI slider and switch auto-detection on or
 * off. Awake builds lookup tables from the allowed quality levels, sizes the slider to them and
 * shows the current state. Moving the slider only updates a pending level and its label. The
 * pending level is passed to QualityDetection.SetQuality when the component is disabled or
 * destroyed, and only if it differs from the current level.
 */
using UnityEngine;

public class QualitySlider : MonoBehaviour
{
	public UIProgressBar slider;
	public UIToggle AutoDetectCheckbox;
	public UILabel QualityLabel;
	/// <summary>
	/// Pending choice; it starts at the current level, so nothing is applied unless the slider is
	/// moved.
	/// </summary>
	int selectedQualityLevel = 0;

	/// <summary>
	/// Three tables: level number to localized name, slider position to level number, and Quality
	/// to slider position. Positions count from zero in the order of the allowed levels.
	/// </summary>
	DictionaryFixed<int, string> qualityNames = new DictionaryFixed<int, string>();
	DictionaryFixed<int, int> qualityNamesNumbToQualityMap = new DictionaryFixed<int, int>();
	DictionaryFixed<Quality, int> qualityNamesQualityToNumbMap = new DictionaryFixed<Quality, int>();

	void Awake()
	{
		selectedQualityLevel = QualityDetection.GetLevel();

		if(slider == null)
			slider = GetComponent<UIProgressBar>();

		if(slider == null)
		{
			Debug.LogError("No slider found!");

			return;
		}

		//Set names for quality levels.
		int i = 0;
		foreach(var item in QualityDetection.GetAllowedQualityLevels())
		{
			qualityNames.Add((int)item, QualityDetection.Localize(item));
			qualityNamesNumbToQualityMap.Add(i, (int)item);
			qualityNamesQualityToNumbMap.Add(item, i);
			i++;
		}

		slider.numberOfSteps = qualityNames.Count;

		QualityLabel.text = string.Format(Localization.Get("QualityName"), qualityNames [QualityDetection.GetLevel()] );

		EventDelegate.Set(slider.onChange, OnQualityChange);
		EventDelegate.Set(AutoDetectCheckbox.onChange, ToggleAutoDetect);

		SetAutoddetectQualityValue();
		SetQualityValue();
	}

	private void OnDisable()
	{
		Debug.Log ("On destroy");
		ApplyQualityLevel();
	}

	private void OnDestroy()
	{
		Debug.Log ("On destroy");
		ApplyQualityLevel();
	}

	void SetQualityValue()
	{
		slider.value = ConvertQualityIntoToSliderValue(QualityDetection.GetQualityLevel());
	}

	void SetAutoddetectQualityValue()
	{
		bool autotuneOn = QualityDetection.IsAutotuneQuality();
		AutoDetectCheckbox.value = autotuneOn;
	}

	public void ToggleAutoDetect()
	{
		QualityDetection.SetAutotuneQuality(UIToggle.current.value);
	}

	public void OnQualityChange()
	{
		selectedQualityLevel = ConvertSliderValueToQualityInt(UIProgressBar.current.value);
		UpdateQualityLevelName();
	}

	private int ConvertSliderValueToQualityInt(float value)
	{
		int max = qualityNames.Count - 1;

		// For example, with four allowed levels max is 3, and a value of 0.66 rounds 1.98 to
		// position 2.
		int intPosition = Mathf.RoundToInt(max * value);

		return qualityNamesNumbToQualityMap[intPosition];
	}

	private float ConvertQualityIntoToSliderValue(Quality value)
	{
		int max = qualityNames.Count - 1;

		int position = qualityNamesQualityToNumbMap[value];

		return position * 1.0f / max;
	}

	private void UpdateQualityLevelName()
	{
		QualityLabel.text = string.Format(Localization.Get("QualityName"), qualityNames[selectedQualityLevel]);
	}

	private void ApplyQualityLevel()
	{
		//If nothing is changed - do not do anything.
		int current = QualityDetection.GetLevel();
		if(current != selectedQualityLevel)
		{
			QualityDetection.SetQuality(selectedQualityLevel, false, true);
		}
	}
}
