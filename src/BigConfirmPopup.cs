using UnityEngine;

/// <summary>
/// Shows a text in a label.
/// </summary>
public class BigConfirmPopup : IngamePopup
{
	public static void ShowPopup(string text)
	{
		GameObject go = new GameObject("BigConfirmPopup");
		go.AddComponent<BigConfirmPopup>();
		go.AddComponent<UILabel>().text = text;
	}
}
