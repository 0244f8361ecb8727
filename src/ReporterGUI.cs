/*
 * Forwards Unity's OnGUI calls to the Reporter on this object.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
    Reporter reporter;
    void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }
    void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
