using UnityEngine;

/// <summary>
/// Sits on the GUI camera's object and registers that camera when it wakes.
/// </summary>
public class GuiBase : MonoBehaviour
{
	public static Camera GuiCamera;

	void Awake()
	{
		GuiCamera = GetComponent<Camera>();
	}
}
