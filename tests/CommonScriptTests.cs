using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CommonScriptTests : GameTest
{
	static ConfigPanel MakeConfigPanel()
	{
		GameObject secondLevel = new GameObject("SecondLevel");
		secondLevel.SetActive(false);
		ConfigPanel panel = new GameObject("ConfigPanel").AddComponent<ConfigPanel>();
		panel.secondLevel = secondLevel;
		return panel;
	}

	[Fact]
	public void CommonScriptIsMadeOnceSetsThirtyFramesAndShowsTheFrameRate()
	{
		GlobalSetup.showFps = true;
		// Only the first call makes the script and returns true.
		Assert.True(CommonScript.CreateInstance());
		Assert.False(CommonScript.CreateInstance());
		Assert.Single(Object.FindObjectsOfType<CommonScript>());
		Assert.Equal(30, Application.targetFrameRate);
		// Just over a second of frames at the 30-per-second target gives one FPS reading of 30.
		PlayerLoop.Run(1.1);
		Assert.Equal(new[] { "FPS: 30" }, GUILayout.labels);
	}

	[Fact]
	public void AltWithReturnTogglesFullScreenAndReturnAloneDoesNot()
	{
		CommonScript.CreateInstance();
		// Return alone must not toggle, while either Alt with Return does, each time it is
		// pressed.
		Input.Press(KeyCode.Return);
		PlayerLoop.Frame();
		Assert.False(Screen.fullScreen);
		Input.Press(KeyCode.LeftAlt, KeyCode.Return);
		PlayerLoop.Frame();
		Assert.True(Screen.fullScreen);
		Input.Press(KeyCode.RightAlt, KeyCode.Return);
		PlayerLoop.Frame();
		Assert.False(Screen.fullScreen);
	}

	[Theory]
	[InlineData(false, false, new KeyCode[] { KeyCode.Return }, true)]
	[InlineData(true, false, new KeyCode[] { KeyCode.Return }, false)]
	[InlineData(true, false, new KeyCode[] { KeyCode.RightControl, KeyCode.Return }, true)]
	[InlineData(false, true, new KeyCode[] { KeyCode.LeftControl, KeyCode.Return }, false)]
	[InlineData(false, true, new KeyCode[] { KeyCode.LeftAlt }, false)]
	public void GetKeyDownWantsTheKeyAndEachAskedModifier(bool ctrl, bool alt, KeyCode[] pressed, bool down)
	{
		Input.Press(pressed);
		PlayerLoop.Frame();
		Assert.Equal(down, Utils.GetKeyDown(KeyCode.Return, ctrl, alt));
	}

	[Fact]
	public void LosingTheFocusPausesAndOpensTheOptionsAndRegainingItUndoesThat()
	{
		ConfigPanel panel = MakeConfigPanel();
		CommonScript.CreateInstance();
		PlayerLoop.Focus(false);
		Assert.Equal(0, Time.timeScale);
		Assert.True(panel.optionPanelShown && panel.secondLevel.activeSelf);
		PlayerLoop.Focus(true);
		Assert.Equal(1, Time.timeScale);
		Assert.False(panel.optionPanelShown || panel.secondLevel.activeSelf);
		// Opened by the player: losing the focus leaves it.
		panel.ToggleSecondLevel();
		PlayerLoop.Focus(false);
		PlayerLoop.Focus(true);
		Assert.Equal(1, Time.timeScale);
		Assert.True(panel.optionPanelShown);
		panel.ToggleSecondLevel();
		// A bot neither pauses nor opens the options when the focus goes.
		GlobalSetup.bot = true;
		PlayerLoop.Focus(false);
		Assert.Equal(1, Time.timeScale);
		Assert.False(panel.optionPanelShown);
	}

	class NoPauseSetup : GameSetup
	{
		public override bool pauseOnLostFocus { get { return false; } }
	}

	[Fact]
	public void WithoutPauseOnLostFocusTheFocusChangesNothing()
	{
		// When the setup turns off the pause, losing the focus leaves the time scale and the panel
		// alone.
		The.setup = new NoPauseSetup();
		ConfigPanel panel = MakeConfigPanel();
		CommonScript.CreateInstance();
		PlayerLoop.Focus(false);
		Assert.Equal(1, Time.timeScale);
		Assert.False(panel.optionPanelShown);
	}

	[Fact]
	public void ASecondConfigPanelIsDestroyedAndTheFirstStaysTheInstance()
	{
		ConfigPanel first = MakeConfigPanel();
		ConfigPanel second = MakeConfigPanel();
		// The second panel is destroyed by the end of the frame and then compares equal to null.
		PlayerLoop.Frame();
		Assert.Same(first, ConfigPanel.instance);
		Assert.True(first != null);
		Assert.True(second == null);
	}

	static QualitySlider MakeQualitySlider()
	{
		GameObject panel = new GameObject("QualityPanel");
		panel.SetActive(false);
		QualitySlider slider = panel.AddComponent<QualitySlider>();
		panel.AddComponent<UIProgressBar>();
		slider.AutoDetectCheckbox = panel.AddComponent<UIToggle>();
		slider.QualityLabel = panel.AddComponent<UILabel>();
		// The object is activated only after the toggle and label are set, so the slider finds
		// them.
		panel.SetActive(true);
		return slider;
	}

	[Fact]
	public void TheChosenQualityIsAppliedWhenTheSliderCloses()
	{
		QualitySlider slider = MakeQualitySlider();
		UIProgressBar bar = slider.GetComponent<UIProgressBar>();
		Assert.Equal("Quality: Low", slider.QualityLabel.text);
		// Four steps give 0, 1/3, 2/3 and 1. A value of 0.6 rounds to step 2, which is High.
		Assert.Equal(4, bar.numberOfSteps);
		bar.value = 0.6f;
		Assert.Equal("Quality: High", slider.QualityLabel.text);
		slider.AutoDetectCheckbox.value = true;
		Assert.True(QualityDetection.IsAutotuneQuality());
		// The quality is applied and saved only when the slider closes, so both checks come after
		// the destroy and a frame.
		slider.gameObject.SetActive(false);
		Object.Destroy(slider.gameObject);
		PlayerLoop.Frame();
		Assert.Equal(Quality.High, QualityDetection.GetQualityLevel());
		Assert.Equal(2, Prefs.GetInt(PrefsKind.Quality));
	}

	[Fact]
	public void ASliderWithoutItsBarKeepsThePlayersQuality()
	{
		// Level 2 is saved first, to show that a slider without a bar does not overwrite it.
		QualityDetection.SetQuality(2, false, true);
		List<string> log = CaptureLog();
		GameObject panel = new GameObject("QualityPanel");
		panel.AddComponent<QualitySlider>();
		panel.SetActive(false);
		Object.Destroy(panel);
		PlayerLoop.Frame();
		Assert.Contains("No slider found!", log);
		Assert.Equal(Quality.High, QualityDetection.GetQualityLevel());
		Assert.Equal(2, Prefs.GetInt(PrefsKind.Quality));
	}

	[Theory]
	[InlineData(0.1f, "Low")]
	[InlineData(0.9f, "Best")]
	public void TheSliderRoundsToTheNearestStepAtBothEnds(float value, string name)
	{
		QualitySlider slider = MakeQualitySlider();
		slider.GetComponent<UIProgressBar>().value = 0.5f;
		slider.GetComponent<UIProgressBar>().value = value;
		Assert.Equal("Quality: " + name, slider.QualityLabel.text);
	}

	[Fact]
	public void EachLogMessageLandsInTheLogFileOnce()
	{
		CommonScript.CreateInstance();
		CommonScript script = Object.FindObjectsOfType<CommonScript>().Single();
		// Re-enabling must not hook the log twice, so each message appears in the file once.
		script.enabled = false;
		script.enabled = true;
		Debug.Log("one message");
		Debug.LogError("an error");
		string[] lines = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "game.log"));
		Assert.Single(lines, "Log: one message");
		Assert.Single(lines, "Error: an error");
	}
}
