using UnityEngine;

public static class GlobalLogic
{
	/// <summary>
	/// Stops game time.
	/// </summary>
	public static void Pause()
	{
		Time.timeScale = 0;
	}

	public static void Unpause()
	{
		Time.timeScale = 1;
	}
}
