/// <summary>
/// One cell's start colour, which LevelConfig parses by name.
/// </summary>
public class CellConfig
{
	public ColorKind startColor;
}
