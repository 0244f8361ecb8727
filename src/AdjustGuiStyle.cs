/*
 * Declares an empty component that also runs in edit mode, allowed once per GameObject.
 */
using UnityEngine;

[DisallowMultipleComponent]
[ExecuteInEditMode]
public class AdjustGuiStyle : MonoBehaviour
{
}
