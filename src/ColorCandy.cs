using UnityEngine;

/// <summary>
/// A candy of one colour on a board cell.
/// </summary>
public abstract class ColorCandy : MonoBehaviour
{
	public Cell cell;
	public ColorKind color;

	public void ManualStart(Cell cell, ColorKind color)
	{
		this.cell = cell;
		this.color = color;
	}

	public abstract ItemKind GetKind();

	public abstract bool ReplaceOnShuffle();

	public abstract int GetEstimatedScore();

	public abstract int GetScore();
}
