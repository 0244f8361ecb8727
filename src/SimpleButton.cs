using UnityEngine;

/// <summary>
/// A button; its click arrives as the OnClick message.
/// </summary>
public class SimpleButton : MonoBehaviour
{
}
