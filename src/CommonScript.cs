/*
 * Keeps one persistent component that caps the frame rate at 30, toggles fullscreen on Return,
 * counts frames to show an FPS label when GlobalSetup.showFps is set, and pauses the game when the
 * window loses focus. The instance is either made by CreateInstance or placed in a scene, and
 * Awake drops any second copy by checking the static instance.
 */
using UnityEngine;

public class CommonScript:MonoBehaviour {
	private static CommonScript instance;

	// FPS
	internal string stringFPS;
	private const float UpdateInterval = 1f; // update interval in seconds
	internal float fps;

	private int frames = 0;						// Frame counter
	private float lastUpdate = 0;

	private GUIStyle style;
	
	public static bool CreateInstance ()
	{
		// Returns false without creating anything when an instance already exists.
		if(instance != null) return false;

		GameObject gameObject = new GameObject ("CommonScript");
		instance = gameObject.AddComponent<CommonScript>();
		DontDestroyOnLoad (instance);
		return true;
	}
	
	private void Awake ()
	{
		// Check if we don't have duplicated scripts:
		int found = 0;
		// GetComponentsInChildren also returns components on this game object, so found counts
		// every other MonoBehaviour here or below.
		MonoBehaviour[] components = GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour component in components)
		{
			if(component != this){ // not this!
				++found;
			}
		}
		if(found > 0)
		{
			Debug.LogError("Please remove CommonScript from " + gameObject, gameObject);
		}
		
		if(instance != null) // already there is one!!
		{
			// A duplicate that is alone on its object is destroyed. Otherwise it is only disabled,
			// leaving the object's other scripts running.
			if(found == 0){ // we have to check if we have to destroy ourselves
				Destroy(this);
			}
			else {
				enabled = false;
			}
			return;
		}
		instance = this;
		// A shared game object is not made persistent, since that would carry its other scripts
		// across scene loads too.
		if(found == 0){
			// Sets this to not be destroyed when reloading scene
			DontDestroyOnLoad(instance);
		}

		Debug.Log ("Current application.targetFrameRate = " + Application.targetFrameRate);
		Application.targetFrameRate = 30;
		Debug.Log ("Modified Application.targetFrameRate = " + Application.targetFrameRate);
	}

	private void Start ()
	{
		lastUpdate = Time.realtimeSinceStartup;

		frames = 0;
		// fps stays at -1 and stringFPS stays null until the first interval has passed.
		fps = -1;
		
		style = new GUIStyle();
		style.fontSize = 40;
	}

	private void Update()
	{
		if (Utils.GetKeyDown (KeyCode.Return, false, true))
		{
			Utils.ToggleFullscreen();
		}
		UpdateFPS ();
	}

	private void UpdateFPS ()
	{
		float timeNow = Time.realtimeSinceStartup;
		float timeSampled = timeNow - lastUpdate;

		if (timeSampled > UpdateInterval)
		{
			// For example, 45 frames over 1.5 seconds gives 30 FPS. The frame that closes an
			// interval is counted into the next one.
			fps = frames / timeSampled;
			stringFPS = string.Format("FPS: {0}", Mathf.RoundToInt(fps));
			lastUpdate = Time.realtimeSinceStartup;
			frames = 0;
		}

		++frames;
	}
	
	private void OnGUI()
	{
		if (GlobalSetup.showFps)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label(stringFPS, style);
			GUILayout.EndHorizontal();
		}
	}
	
	private void OnEnable ()
	{
		Logger.RegisterCustomLogHandler();
	}

	private static bool automaticLoseFocus = false;
	
	public void OnApplicationFocus(bool focusStatus) {
		if(The.setup.pauseOnLostFocus)
		{
			if(focusStatus == false && ! ConfigPanel.instance.optionPanelShown)
			{
				if(! GlobalSetup.bot)
				{
					// Remembers that the pause came from losing focus, so regaining focus unpauses
					// and toggles the panel only in that case, not after a pause the user opened.
					automaticLoseFocus = true;
					GlobalLogic.Pause();
					ConfigPanel.instance.ToggleSecondLevel();
				}
			}
			else
				if(focusStatus == true && automaticLoseFocus && ConfigPanel.instance.optionPanelShown)
			{
				automaticLoseFocus = false;
				GlobalLogic.Unpause();
				ConfigPanel.instance.ToggleSecondLevel();
			}
		}
	}
}
