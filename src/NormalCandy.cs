/// <summary>
/// Plain color candy scored by ScoresSetup.normalCandyKill, with an estimate of 10. It is replaced
/// on shuffle when it has no initial config or when that config's start color is Random.
/// </summary>
public class NormalCandy : ColorCandy
{
	CellConfig initialConfig;

	public NormalCandy() {}

	public void ManualStart(Cell cell, ColorKind color, CellConfig initialConfig)
	{
		this.initialConfig = initialConfig;
		ManualStart(cell, color);
	}

	public override ItemKind GetKind()
	{
		return ItemKind.Normal;
	}
	
	public override bool ReplaceOnShuffle()
	{
		return initialConfig == null || initialConfig.startColor == ColorKind.Random;
	}
	
	public override int GetEstimatedScore()
	{
		return 10;
	}
	
	public override int GetScore()
	{
		return ScoresSetup.normalCandyKill;
	}
}
