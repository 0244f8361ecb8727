using UnityEngine;

public class GameLogic
{
	/// <summary>
	/// The cells still covered by jelly, which a jelly level's goal reads.
	/// </summary>
	public int jellyCount;

	public void CheckJelly()
	{
		jellyCount = 0;
		foreach (Cell cell in Object.FindObjectsOfType<Cell>())
		{
			if (cell.jelly != null) jellyCount++;
		}
	}
}
