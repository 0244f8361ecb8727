/*
 * Layered jelly tile: a candy kill clears it, and each clear kills this jelly and adds one with
 * one fewer layer to the same cell, then rechecks jelly in game logic.
 */
using UnityEngine;

public class Jelly : AbstractJelly {
	private int layers;
	
	// Use this for initialization
	public virtual void ManualStart(Cell cell, int layers) {
		this.layers = layers;
		base.ManualStart(cell);
	}
	
	public override void OnCandyKilled()
	{
		ClearContent();
	}

	public override void ClearContent()
	{
		Kill();
		// Example: three layers leave a two-layer jelly behind, while one layer leaves none.
		if (layers > 1) {
			cell.AddJelly(layers - 1);
		}
		The.gameLogic.CheckJelly();
	}

	public override int GetEstimatedScore() {
		return 200;
	}

	public override int GetNeighbourEstimatedScore() {
		return 0;
	}

	public override bool CanMove()
	{
		return true;
	}

	public override void OnNeighbourKilled(int comboId)
	{

	}
}
