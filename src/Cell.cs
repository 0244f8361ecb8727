using UnityEngine;

/// <summary>
/// A board cell and the jelly that covers it.
/// </summary>
public class Cell : MonoBehaviour
{
	public AbstractJelly jelly;

	public void AddJelly(int layers)
	{
		Jelly newJelly = new GameObject("Jelly").AddComponent<Jelly>();
		newJelly.ManualStart(this, layers);
	}
}
