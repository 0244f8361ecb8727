using UnityEngine;

/// <summary>
/// A cover on a board cell.
/// </summary>
public abstract class AbstractJelly : MonoBehaviour
{
	public Cell cell;

	public void ManualStart(Cell cell)
	{
		this.cell = cell;
		cell.jelly = this;
	}

	/// <summary>
	/// Takes the jelly off its cell and destroys its object.
	/// </summary>
	public void Kill()
	{
		cell.jelly = null;
		Destroy(gameObject);
	}

	public abstract void OnCandyKilled();

	public abstract void ClearContent();

	public abstract int GetEstimatedScore();

	public abstract int GetNeighbourEstimatedScore();

	public abstract bool CanMove();

	public abstract void OnNeighbourKilled(int comboId);
}
