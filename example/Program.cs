// The start: does what the engine and the scene file would do. It makes the scene's objects, runs
// a few seconds of frames, presses Alt+Return, loses and regains the focus, clicks the technical
// help button, and prints what is on the screen: the GUI labels, with the log that Reporter draws,
// and the active UILabels.
using System;
using UnityEngine;

/// <summary>
/// Wires up the scene by hand and then drives it through PlayerLoop, Input and SendMessage.
/// </summary>
static class Program
{
	static void Main()
	{
		GlobalSetup.showFps = true;
		CommonScript.CreateInstance();

		GameObject panel = new GameObject("ConfigPanel");
		GameObject secondLevel = new GameObject("SecondLevel");
		// ToggleSecondLevel shows secondLevel only while optionPanelShown is true, so an inactive
		// start matches the panel's closed state.
		secondLevel.SetActive(false);
		// ConfigPanel.instance, read after the focus changes below, is set only by this
		// component's Awake, and only when it registers first.
		panel.AddComponent<ConfigPanel>().secondLevel = secondLevel;

		GameObject mainCamera = new GameObject("Main Camera");
		// Unity's Camera.main looks for this tag.
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.transform.position = new Vector3(0, 0, -10);
		GameObject guiCamera = new GameObject("GUI Camera");
		guiCamera.AddComponent<Camera>().orthographicSize = 1;
		// GuiBase.Awake takes this object's Camera, so the Camera has to be added before it, or
		// GuiCamera stays null.
		guiCamera.AddComponent<GuiBase>();

		GameObject candy = new GameObject("Candy");
		candy.transform.position = new Vector3(2, 1, 0);
		candy.AddComponent<Rotate>();
		GameObject candyLabel = new GameObject("CandyLabel");
		// The label object follows the candy, and its position is logged after the help click.
		candyLabel.AddComponent<FollowWorldTarget>().target = candy.transform;
		GameObject candyText = new GameObject("CandyText");
		candyText.transform.parent = candyLabel.transform;
		candyText.AddComponent<UILabel>().text = "Candy";

		Comix comix = new GameObject("Comix").AddComponent<Comix>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject page = new GameObject("Page" + i);
			page.AddComponent<UILabel>().text = "Comix page " + i;
			page.SetActive(false);
			comix.Pages.Add(page);
		}

		GameObject quality = new GameObject("QualitySlider");
		// The object stays inactive while its fields are filled in, so the slider's start-up code
		// sees slider, AutoDetectCheckbox and QualityLabel already set once it is activated.
		quality.SetActive(false);
		QualitySlider slider = quality.AddComponent<QualitySlider>();
		slider.slider = quality.AddComponent<UIProgressBar>();
		slider.AutoDetectCheckbox = quality.AddComponent<UIToggle>();
		slider.QualityLabel = quality.AddComponent<UILabel>();
		quality.SetActive(true);

		GameObject help = new GameObject("TechnicalHelpButton");
		help.AddComponent<TechnicalHelpButton>();

		GameObject effect = new GameObject("CandyEffect");
		effect.AddComponent<ParticleSystem>().duration = 1;
		effect.AddComponent<CandyEffect>().ManualStart(() => Debug.Log("Candy effect finished"));

		GameObject reporter = new GameObject("Reporter");
		reporter.AddComponent<Reporter>();
		reporter.AddComponent<ReporterGUI>();

		PlayerLoop.Run(3);
		// The next frame lets the scripts read the press; Utils.GetKeyDown accepts either Alt key.
		Input.Press(KeyCode.LeftAlt, KeyCode.Return);
		PlayerLoop.Frame();
		Debug.Log("Full screen: " + Screen.fullScreen);
		// GameSetup answers true for pauseOnLostFocus and GlobalSetup.bot is left false, so the
		// logs show what losing and regaining focus do to Time.timeScale: GlobalLogic.Pause sets 0
		// and Unpause sets 1.
		PlayerLoop.Focus(false);
		PlayerLoop.Frame();
		Debug.Log("Lost focus: time scale " + Time.timeScale + ", options shown " + ConfigPanel.instance.optionPanelShown);
		PlayerLoop.Focus(true);
		PlayerLoop.Frame();
		Debug.Log("Regained focus: time scale " + Time.timeScale + ", options shown " + ConfigPanel.instance.optionPanelShown);
		// SimpleButton clicks arrive as the OnClick message, so this stands in for a click.
		help.SendMessage("OnClick");
		Debug.Log("Candy label at " + candyLabel.transform.position);
		PlayerLoop.Frame();

		Console.WriteLine();
		Console.WriteLine("== Screen ==");
		foreach (string label in GUILayout.labels) Console.WriteLine(label);
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) Console.WriteLine("[" + label.name + "] " + label.text);
	}
}
